/*
 * Displays "score : n" using GameManager.Score. The text is set at start and refreshed through
 * ScoreChangeAction, which AddScore fires for kills and score triggers.
 */
using TMPro;
using UnityEngine;

public class GameScoreUI : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        ScoreText.GetComponent<TextMeshProUGUI>().text = "score : " + GameManager.Instance.Score;
        // Removing first keeps exactly one subscription of this handler, even if Start runs again.
        GameManager.Instance.ScoreChangeAction -= ApplyScoreText;
        GameManager.Instance.ScoreChangeAction += ApplyScoreText;
    }
    [SerializeField]
    GameObject ScoreText;
    public void ApplyScoreText()
    {
        ScoreText.GetComponent<TextMeshProUGUI>().text = "score : " + GameManager.Instance.Score;
    }
}
