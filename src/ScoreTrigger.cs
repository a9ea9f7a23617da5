/*
 * Awards iScore (100 by default) through AddScore whenever an object carrying Player leaves this
 * trigger.
 */
using UnityEngine;

public class ScoreTrigger : MonoBehaviour
{
    [SerializeField]
    int iScore = 100;

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Player>() != null)
        {
            GameManager.Instance.AddScore(iScore);
        }
    }
}
