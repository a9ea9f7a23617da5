/*
 * Tracks the objects currently overlapping this trigger collider. On Attack, it deals Atk damage
 * to those that carry an IDamageable. The Attackable flag gates attacks, and IDamageable turns it
 * off while its owner recovers from a hit.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAttackable : MonoBehaviour
{
    [SerializeField]
    private int iAtk = 1;
    [SerializeField]
    private List<GameObject> colList = new List<GameObject>();
    [SerializeField]
    private bool bAttackable = true;
    public int Atk
    {
        get { return iAtk; }
        set { iAtk = value; }
    }
    public bool Attackable
    {
        get { return bAttackable; }
        set { bAttackable = value; }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Skips objects already listed, so repeated enter events keep one entry per object.
        if (colList.Find(x=>x==collision.gameObject) == null)
        {
            colList.Add(collision.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D collision) {
        colList.Remove(collision.gameObject);
    }

    public void Attack()
    {
        if (bAttackable == false)
            return;

        for(int i = 0; i < colList.Count; ++i)
        {
            if (colList[i].GetComponent<IDamageable>() != null)
            {
                // Stops at the first target whose Damaged returns true, meaning it died from this
                // hit. Targets that survive, or are currently immune, let the loop continue.
                if (colList[i].GetComponent<IDamageable>().Damaged(iAtk))
                    break;
            }
        }
    }
}
