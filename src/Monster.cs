/*
 * An enemy that attacks the player on contact. When its IDamageable reports death, it adds iScore
 * to the game score and destroys itself.
 */
using UnityEngine;

public class Monster : MonoBehaviour
{
    [SerializeField]
    private int iScore = 200;

    // Start is called before the first frame update
    void Start()
    {
        if (GetComponent<IDamageable>() != null)
        {
            // Removing before adding keeps one subscription of the death handler.
            GetComponent<IDamageable>().DeadAction -= DeadAction;
            GetComponent<IDamageable>().DeadAction += DeadAction;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only a collider named "User1" triggers the attack. The attack uses this object's own
        // IAttackable, which must exist.
        if (collision.name == "User1")
        {
            gameObject.GetComponent<IAttackable>().Attack();
        }
    }

    private void DeadAction()
    {
        GameManager.Instance.AddScore(iScore);
        Destroy(gameObject);
    }
};
