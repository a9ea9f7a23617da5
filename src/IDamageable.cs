/*
 * Gives an object hit points, a shield and a short recovery window after each hit. Damaged drains
 * the shield before HP and raises HpChangeEvent for displays such as the HP bar. At zero HP it
 * raises DeadAction; otherwise it restarts the DelayTime coroutine, which blocks damage, attack
 * and movement for a while. Healed and AddShield also raise HpChangeEvent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class IDamageable : MonoBehaviour
{
    [SerializeField]
    int iHp_Max = 3;

    [SerializeField]
    int iHp;
    [SerializeField]
    int iShield;
    [SerializeField]
    bool bDamageable = true;
    [SerializeField]
    bool bMoveable = true;

    [SerializeField]
    float fDamagedDelayTime = 0.2f;
    [SerializeField]
    float fMoveDelayTime = 0.2f;

    [SerializeField]
    private IAttackable attackable;

    public int HP
    {
        get { return iHp; }
        // The setter caps at iHp_Max. Damaged, Healed and Start write the field directly instead.
        set
        {
            if (value > iHp_Max)
            {
                iHp = iHp_Max;
                return;
            }
            iHp = value;
        }
    }
    public int HP_MAX
    {
        get { return iHp_Max; }
    }
    public int Shield
    {
        get { return iShield; }
        set { iShield = value; }
    }
    public bool Damageable
    {
        get { return bDamageable; }
    }
    public bool Moveable
    {
        get { return bMoveable; }
    }

    public Action DeadAction;
    public Action HpChangeEvent;

    [SerializeField]
    SpriteRenderer comSprite;

    IEnumerator IEDelayTime;

    // Start is called before the first frame update
    void Start()
    {
        // Creates an enumerator up front so the first StopCoroutine in Damaged has a non-null
        // argument.
        IEDelayTime = DelayTime();

        iHp = iHp_Max;
        // This fires only for handlers already subscribed when Start runs.
        if (HpChangeEvent != null) { HpChangeEvent(); }

        attackable = gameObject.GetComponent<IAttackable>();
        if(attackable == null)
            attackable = gameObject.GetComponentInChildren<IAttackable>();

        comSprite = GetComponent<SpriteRenderer>();
    }

    public bool Damaged(int _Damage)
    {
        if (bDamageable == false)
        {
            return false;
        }

        if (attackable != null)
        {
            // Attacks stay disabled until DelayTime turns them back on. On a fatal hit they are
            // not turned back on.
            attackable.Attackable = false;
        }

        iShield -= _Damage;
        if(iShield <= 0)
        {
            // Excess damage spills into HP. For example, shield 1 and damage 3 leave shield at -2,
            // so HP drops by 2 and the shield resets to 0.
            iHp += iShield;
            iShield = 0;
        }
        if (HpChangeEvent != null) { HpChangeEvent(); }
        if (iHp <= 0)
        {
            iHp = 0;
            // DeadAction is invoked without a null check, so the owner (Monster or Player) must
            // subscribe first.
            DeadAction();

            // Returning true tells IAttackable.Attack to stop hitting further targets.
            return true;
        }

        if ( bDamageable )
        {        
            // Execution reaches this point only when bDamageable is true, so the previous delay
            // coroutine is stopped before a fresh one starts.
            StopCoroutine(IEDelayTime);
        }

        IEDelayTime = DelayTime();
        StartCoroutine(IEDelayTime);

        return false;
    }

    public void Healed(int _Heal)
    {
        // Healing clamps to the maximum. For example, HP 2, max 3 and heal 5 give HP 3.
        if(iHp + _Heal > iHp_Max)
        {
            Debug.Log("test heal");
            iHp = iHp_Max;
            HpChangeEvent();
            return;
        }

        iHp += _Heal;
        HpChangeEvent();
    }

    public void AddShield(int _shield)
    {
        iShield += _shield;
        HpChangeEvent();
    }


    /// <summary>
    /// Timeline of a hit. The object is half-transparent and immune for fDamagedDelayTime. It then
    /// turns opaque and can be damaged and attack again, but it cannot move for another
    /// fMoveDelayTime. MonsterScroll reads Moveable to freeze a monster that was hit.
    /// </summary>
    IEnumerator DelayTime()
    {
        // Requires an Animator with a "Damaged" trigger on this object.
        gameObject.GetComponent<Animator>().SetTrigger("Damaged");

        bDamageable = false;
        bMoveable = false;
        if (comSprite != null)
        {
            comSprite.color = new Color(comSprite.color.r, comSprite.color.g, comSprite.color.b, 0.5f);
        }
        yield return new WaitForSeconds(fDamagedDelayTime);

        bDamageable = true;

        if (attackable != null)
        {
            attackable.Attackable = true;
        }

        if (comSprite != null)
        {
            comSprite.color = new Color(comSprite.color.r, comSprite.color.g, comSprite.color.b, 1.0f);
        }

        yield return new WaitForSeconds(fMoveDelayTime);

        bMoveable = true;
    }
}
