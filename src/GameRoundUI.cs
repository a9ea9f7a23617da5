/*
 * Displays " Round n" using GameManager.Round. The text is set once at start and refreshed through
 * RoundChangeAction, which NextRound fires after a round clear.
 */
using TMPro;
using UnityEngine;

public class GameRoundUI : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        ScoreText.GetComponent<TextMeshProUGUI>().text = " Round " + GameManager.Instance.Round;
        // Removing first keeps exactly one subscription of this handler, even if Start runs again.
        GameManager.Instance.RoundChangeAction -= ApplyRoundText;
        GameManager.Instance.RoundChangeAction += ApplyRoundText;
    }

    [SerializeField]
    GameObject ScoreText;
    public void ApplyRoundText()
    {
        ScoreText.GetComponent<TextMeshProUGUI>().text = " Round " + GameManager.Instance.Round;
    }
}
