/*
 * A selectable reward card shown after a round is cleared. Start puts the sprite into the child
 * image named "ItemImage" and the name and description into the child text. UseItem applies the
 * reward to the Player by type, resumes play, advances the round, triggers the next round through
 * RoundManager and hides the clear panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

enum ItemType
{
    HEALING,
    SHIELD,
    ATKUP
}

public class Item : MonoBehaviour
{
    [SerializeField]
    Sprite ItemTexture;
    [SerializeField]
    Image itemImage;
    [SerializeField]
    TextMeshProUGUI TextMesh;
    [SerializeField]
    string itemName;
    [SerializeField]
    string itemContext;
    [SerializeField]
    int itemEffect;
    [SerializeField]
    ItemType itemType;
    [SerializeField]
    GameObject UIClear;

    // Start is called before the first frame update
    void Start()
    {
        foreach (Image img in gameObject.GetComponentsInChildren<Image>())
        {
            if (img.gameObject.name == "ItemImage")
            {
                itemImage = img;
            }
        }
        // Without its image the card cannot be shown, so it logs and asks the application to quit.
        if (itemImage == null)
        {
            Debug.Log("이미지 찾기 실패!");
            Application.Quit();
        }
        itemImage.sprite = ItemTexture;

        TextMesh = gameObject.GetComponentInChildren<TextMeshProUGUI>();
        if (TextMesh == null)
        {
            Debug.Log("텍스트 찾기 실패");
            Application.Quit();
        }

        TextMesh.text = itemName + "\n" + itemContext;
    }

    public void UseItem()
    {
        switch(itemType)
        {
            case ItemType.HEALING:
                Healing();
                break;
            case ItemType.SHIELD:
                Shield();
                break;
            case ItemType.ATKUP:
                AtkUp();
                break;
        }

        // PlayGame releases the pause that RoundClearTrigger took when it opened the clear panel.
        GameManager.Instance.PlayGame();
        // Raises RoundChangeAction, so the round display updates before the next round object
        // activates.
        GameManager.Instance.NextRound();
        // RoundManager.MoveNextRound is the subscriber, and it activates the next round object.
        RoundManager.instance.RoundClearEvent();
        UIClear.SetActive(false);
    }

    private void Healing()
    {
        // FindObjectOfType returns one active Player. Healed clamps the result to max HP.
        FindObjectOfType<Player>().gameObject.GetComponent<IDamageable>().Healed(itemEffect);
    }

    private void Shield()
    {
        FindObjectOfType<Player>().gameObject.GetComponent<IDamageable>().AddShield(itemEffect);
    }

    private void AtkUp()
    {
        GameObject tmpPlayer = FindObjectOfType<Player>().gameObject;
        if(tmpPlayer != null)
        {
            tmpPlayer.GetComponentInChildren<IAttackable>().Atk += itemEffect;
            // AtkChangeAction must have a subscriber, such as GameATKUI, because it is invoked
            // without a null check.
            GameManager.Instance.AtkChangeAction();
        }
    }
}
