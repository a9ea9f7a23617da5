/*
 * Shows "n Round Clear!" each time this panel is enabled, taking n from GameManager.Round.
 */
using TMPro;
using UnityEngine;

public class ItemSelectUI : MonoBehaviour
{
    TextMeshProUGUI m_ClearText;

    /// <summary>
    /// Finds the child text named "ClearText" once, in Awake, so it is ready before OnEnable runs.
    /// </summary>
    private void Awake()
    {
        foreach (TextMeshProUGUI tmp in gameObject.GetComponentsInChildren<TextMeshProUGUI>())
        {
            if (tmp.gameObject.name == "ClearText")
            {
                m_ClearText = tmp;
                break;
            }
        }
    }

    /// <summary>
    /// Runs on every activation, such as when RoundClearTrigger shows the panel, so the round
    /// number is always current.
    /// </summary>
    private void OnEnable()
    {
        m_ClearText.text = GameManager.Instance.Round.ToString() + " Round Clear!";
    }

}
