/*
 * A singleton that steps through a serialized list of round objects. Start places the enumerator
 * on the first entry. Each RoundClearEvent, raised by Item.UseItem, advances it and activates the
 * next round object, and does nothing once the list is exhausted.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoundManager : MonoBehaviour
{
    static RoundManager iRoundManager;

    [SerializeField]
    List<GameObject> RoundList;
    /// <summary>
    /// List enumerators are structs. Keeping this one in a field lets each MoveNext advance the
    /// stored position.
    /// </summary>
    List<GameObject>.Enumerator iter;

    public static RoundManager instance => iRoundManager;
    public System.Action RoundClearEvent;

    private void Awake()
    {
        if (iRoundManager)
        {
            // A second RoundManager removes only its own component and leaves instance pointing at
            // the first one.
            Destroy(this);
        }
        else
        {
            iRoundManager = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if (RoundList != null)
        {
            iter = RoundList.GetEnumerator();
            // Moves onto the first entry without activating it. MoveNextRound activates entries
            // from the second one onward.
            iter.MoveNext();
        }
        RoundClearEvent -= MoveNextRound;
        RoundClearEvent += MoveNextRound;
    }

    public void MoveNextRound()
    {
        if(iter.MoveNext())
        {
            Debug.Log("name" + iter.Current.name);
            iter.Current.SetActive(true);
        }
    }
}
