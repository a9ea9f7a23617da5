using TMPro;
using UnityEngine;

public class GameATKUI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This starting text has a leading space; ApplyATKText writes it without one.
        ScoreText.GetComponent<TextMeshProUGUI>().text = " ATK : " + Player.GetComponent<IAttackable>().Atk;

        GameManager.Instance.AtkChangeAction -= ApplyATKText;
        GameManager.Instance.AtkChangeAction += ApplyATKText;
    }
    [SerializeField]
    GameObject ScoreText;
    [SerializeField]
    GameObject Player;
    public void ApplyATKText()
    {
        // Reads Atk from the IAttackable on the Player object itself, not on a child.
        ScoreText.GetComponent<TextMeshProUGUI>().text = "ATK : " + Player.GetComponent<IAttackable>().Atk;
    }
}
