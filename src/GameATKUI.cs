/*
 * Shows the player's attack value as "ATK : n". It fills the text once at start and refreshes it
 * whenever GameManager raises AtkChangeAction, which Item fires after an attack upgrade.
 */
using TMPro;
using UnityEngine;

public class GameATKUI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        ScoreText.GetComponent<TextMeshProUGUI>().text = "ATK : " + Player.GetComponentInChildren<IAttackable>().Atk;

        // Removing before adding keeps exactly one subscription if Start runs again.
        GameManager.Instance.AtkChangeAction -= ApplyATKText;
        GameManager.Instance.AtkChangeAction += ApplyATKText;
    }
    [SerializeField]
    GameObject ScoreText;
    [SerializeField]
    GameObject Player;
    public void ApplyATKText()
    {
        ScoreText.GetComponent<TextMeshProUGUI>().text = "ATK : " + Player.GetComponentInChildren<IAttackable>().Atk;
    }
}
