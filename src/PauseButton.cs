/*
 * Toggles pause on each click. The first click pauses the game and shows the pause menu, the next
 * resumes play and hides it, and so on.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseButton : MonoBehaviour
{
    [SerializeField]
    bool bButtonState = false;
    [SerializeField]
    GameObject PauseMenuUI;

    public void ButtonClick()
    {
        bButtonState = !bButtonState;
        if (bButtonState)
        {
            GameManager.Instance.PauseGame();
            PauseMenuUI.SetActive(true);
        }
        else
        {
            // PlayGame resumes only if no other pause, such as a round clear, is still pending.
            GameManager.Instance.PlayGame();
            PauseMenuUI.SetActive(false);
        }
    }
}
