/*
 * Pause-menu buttons. Restart loads build scene 1 and Main Menu loads scene 0. Both call PlayGame
 * to release the pause this menu was opened under.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuUI : MonoBehaviour
{
    public void RestartButtonClick()
    {
        SceneManager.LoadScene(1);
        GameManager.Instance.PlayGame();
    }

    public void MainMenuButtonClick()
    {
        SceneManager.LoadScene(0);
        GameManager.Instance.PlayGame();
    }
}
