/*
 * Controls the player. KeyInput, run by GameManager's InputManager, moves the player between an
 * upper height of 1 and a lower height of -2 on Space and attacks on a left click. The Animator
 * bools IsJumpFinish and IsDown track whether a move is running and which way the next one goes.
 * On death it shows the game-over panel and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    [SerializeField]
    private float jumpSpeed = 10.0f;
    private Animator animator;
    private Transform playerTransform;
    [SerializeField]
    private IAttackable Attackable;

    [SerializeField]
    GameObject GameOverUI;

    [SerializeField]
    private AudioSource obAudioSource;
    [SerializeField]
    private AudioClip JumpSound;
    [SerializeField]
    private AudioClip FallingSound;
    [SerializeField]
    private AudioClip AttackSound;


    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        playerTransform = GetComponent<Transform>();
        Attackable = GetComponentInChildren<IAttackable>();
        // InputManager fires keyAction only while a key is held and input is active, so KeyInput
        // does nothing while the game is paused.
        GameManager.Instance.InputMgr.keyAction -= KeyInput;
        GameManager.Instance.InputMgr.keyAction += KeyInput;
        // Removing before adding keeps one subscription of the death handler.
        GetComponent<IDamageable>().DeadAction -= PlayerDead;
        GetComponent<IDamageable>().DeadAction += PlayerDead;
    }

    private void KeyInput()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            // Ignores Space while a move is still running. Jump sets the flag back to true when it
            // ends.
            if (animator.GetBool("IsJumpFinish") == false) return;

            animator.SetBool("IsJumpFinish", false);
            // The coroutine is started by its name, so it is looked up by the string "Jump".
            StartCoroutine("Jump");
        }

        if(Input.GetMouseButtonDown(0))
        {
            // No new attack starts while layer 0 is still playing the attack state.
            if(animator.GetCurrentAnimatorStateInfo(0).IsName("User_Attack") == false)
            {
                Attack();
            }
        }
    }

    private void Attack()
    {
        // Blocked during hit recovery, when IDamageable turns Attackable off.
        if (Attackable.Attackable == false)
            return;

        obAudioSource.clip = AttackSound;
        obAudioSource.Play();
        animator.SetTrigger("IsAttack");
        Attackable.Attack();
    }

    IEnumerator Jump()
    {
        // IsDown true means the player is low and rises to 1; otherwise it falls to -2. At
        // jumpSpeed 10 and 60 fps, each frame moves about 0.17, so the 3-unit move takes about 18
        // frames.
        if (animator.GetBool("IsDown"))
        {
            obAudioSource.clip = JumpSound;
            obAudioSource.Play();
            while (transform.position.y < 1.0f)
            {
                Vector3 tmpPos = transform.position;
                tmpPos.y += jumpSpeed * Time.deltaTime;
                // Clamping stops the move exactly at the target height, with no overshoot.
                if (tmpPos.y >= 1.0f) tmpPos.y = 1.0f;

                transform.position = tmpPos;

                yield return null;
            }
        }
        else
        {
            obAudioSource.clip = FallingSound;
            obAudioSource.Play();
            while (transform.position.y > -2.0f)
            {
                Vector3 tmpPos = transform.position;
                tmpPos.y -= jumpSpeed * Time.deltaTime;
                if (tmpPos.y <= -2.0f) tmpPos.y = -2.0f;

                transform.position = tmpPos;

                yield return null;
            }
        }

        animator.SetBool("IsJumpFinish", true);
        // Flips the direction, so the next Space moves the other way.
        animator.SetBool("IsDown", !animator.GetBool("IsDown"));
    }

    private void PlayerDead()
    {
        GameOverUI.SetActive(true);
        
        // The pause stops time and input until Restart or Exit calls PlayGame.
        GameManager.Instance.PauseGame();
    }

}
