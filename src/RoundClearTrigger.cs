/*
 * When the Player enters this trigger, it pauses the game and shows the round-clear panel, where
 * choosing an Item resumes play.
 */
using UnityEngine;

public class RoundClearTrigger : MonoBehaviour
{
    [SerializeField]
    GameObject UIClear;

    private void Awake()
    {
        // Only logs a warning. A missing panel is not replaced here.
        if (UIClear == null)
            Debug.Log("UIClear is empty!!");
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("RoundClearTrigger is active");
        if (collision.gameObject.GetComponent<Player>() != null)
        {
            Debug.Log("RoundClearTrigger collide with Player");
            GameManager.Instance.PauseGame();
            UIClear.SetActive(true);
        }

    }
}
