/*
 * Checks game rules against the engine's shared static state. Each test builds a scene through
 * Load, drives components directly and, where timing matters, advances frames with
 * Engine.RunFrame.
 */
using System;
using UnityEngine;
using Xunit;

// The game's static state is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    // Loads a scene built by build and runs its first frame.
    static void Load(Action build)
    {
        // The time scale is reset first because the pause test ends at 0, and static state carries
        // into the next test.
        Time.timeScale = 1.0f;
        Engine.Load(build);
        Engine.RunFrame();
    }

    static IDamageable Target(float x)
    {
        GameObject go = new GameObject("Target");
        go.transform.position = new Vector3(x, 0);
        go.AddComponent<Collider2D>();
        go.AddComponent<Animator>();
        return go.AddComponent<IDamageable>();
    }

    [Fact]
    public void DamageHitsShieldFirstThenHpWithARecoveryWindow()
    {
        IDamageable target = null;
        Load(() => target = Target(0));
        bool bDead = false;
        target.DeadAction += () => bDead = true;
        target.HpChangeEvent += () => { };
        target.Shield = 1;

        // With shield 1, a hit of 2 empties the shield and leaves HP at 2; false means the target
        // survived.
        Assert.False(target.Damaged(2));
        Assert.Equal((0, 2), (target.Shield, target.HP));
        // An immediate second hit changes nothing while the recovery window lasts.
        Assert.False(target.Damaged(1));
        Assert.Equal(2, target.HP);

        // After 13 frames the window has ended, so the next hit lands.
        for (int i = 0; i < 13; ++i) Engine.RunFrame();
        Assert.False(target.Damaged(1));
        Assert.Equal(1, target.HP);
        // Healing 5 from HP 1 stops at 3.
        target.Healed(5);
        Assert.Equal(3, target.HP);

        for (int i = 0; i < 13; ++i) Engine.RunFrame();
        // True marks the killing hit, which also fires DeadAction.
        Assert.True(target.Damaged(3));
        Assert.True(bDead);
        Assert.Equal(0, target.HP);
    }

    [Fact]
    public void OneAttackKillsAtMostOne()
    {
        IAttackable attacker = null;
        IDamageable first = null;
        IDamageable second = null;
        Load(() =>
        {
            attacker = new GameObject("Attacker").AddComponent<IAttackable>();
            attacker.gameObject.AddComponent<Collider2D>();
            first = Target(0.2f);
            second = Target(-0.2f);
        });
        first.DeadAction += () => { };
        second.DeadAction += () => { };
        first.HP = 1;
        second.HP = 1;

        attacker.Attack();
        // Both targets start at HP 1, so a total of 1 means exactly one was hit.
        Assert.Equal(1, first.HP + second.HP);
    }

    [Fact]
    public void PausesCountAndNeverGoBelowZero()
    {
        GameManager manager = null;
        Load(() => manager = new GameObject("GameManager").AddComponent<GameManager>());

        manager.PauseGame();
        manager.PauseGame();
        // Pauses are counted, so two pauses and one play leave the game stopped with input off.
        manager.PlayGame();
        Assert.Equal(0, Time.timeScale);
        Assert.False(manager.InputMgr.SetActiveInput);
        manager.PlayGame();
        Assert.Equal(1, Time.timeScale);
        Assert.True(manager.InputMgr.SetActiveInput);

        // A play at a count of zero doesn't push it negative, so the game pauses again below.
        manager.PlayGame();
        manager.PauseGame();
        manager.PauseGame();
        manager.PlayGame();
        Assert.Equal(0, Time.timeScale);
    }
}
