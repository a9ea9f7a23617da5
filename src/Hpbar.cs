using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hpbar : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> ListHpIcon = new List<GameObject>();
    [SerializeField]
    private List<GameObject> ListShieldIcon = new List<GameObject>();

    [SerializeField]
    private GameObject prfHpIcon;
    [SerializeField]
    private GameObject prfShieldIcon;
    [SerializeField]
    private GameObject obPlayer;

    // Start is called before the first frame update
    void Start()
    {
        // Rebuilds the icon lists from children whose names contain "HpIcon" or "ShieldIcon", in
        // hierarchy order.
        ListHpIcon.Clear();
        ListShieldIcon.Clear();

        foreach(RectTransform rt in gameObject.GetComponentsInChildren<RectTransform>())
        {
            if(rt.gameObject.name.Contains("HpIcon"))
            {
                ListHpIcon.Add(rt.gameObject);
            }
            if (rt.gameObject.name.Contains("ShieldIcon"))
            {
                ListShieldIcon.Add(rt.gameObject);
            }
        }
        Debug.Log("hpbar start");
        HpInfoChange();

        // event add
        obPlayer.GetComponent<IDamageable>().HpChangeEvent -= HpInfoChange;
        obPlayer.GetComponent<IDamageable>().HpChangeEvent += HpInfoChange;
    }

    // Hp 정보 반영
    public void HpInfoChange()
    {
        // HP must be 3 or less, since each list is expected to hold three icons; a shield above
        // that shows only the icons there are.
        for (int i = 0; i < obPlayer.GetComponent<IDamageable>().HP; ++i)
        {
            ListHpIcon[i].SetActive(true);
        }

        // Hides the icons above the current HP, up to the fixed count of 3.
        for(int i = obPlayer.GetComponent<IDamageable>().HP; i < 3; ++i)
        {
            ListHpIcon[i].SetActive(false);
        }

        for (int i = 0; i < obPlayer.GetComponent<IDamageable>().Shield && i < ListShieldIcon.Count; ++i)
        {
            ListShieldIcon[i].SetActive(true);
        }

        for (int i = obPlayer.GetComponent<IDamageable>().Shield; i < 3; ++i)
        {
            ListShieldIcon[i].SetActive(false);
        }
    }
}
