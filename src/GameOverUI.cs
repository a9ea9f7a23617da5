/*
 * Game-over buttons. Restart loads build scene 1 and resets time scale, round and score. Exit
 * resumes play and loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverUI : MonoBehaviour
{
    public void Restart()
    {
        SceneManager.LoadScene(1);
        
        Time.timeScale = 1.0f;
        GameManager.Instance.Round = 1;
        GameManager.Instance.Score = 0;
        
    }

    public void Exit()
    {
        GameManager.Instance.PlayGame();
        SceneManager.LoadScene(0);
    }
}
