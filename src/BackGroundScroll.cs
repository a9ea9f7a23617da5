using UnityEngine;

public class BackGroundScroll : MonoBehaviour
{
    #region Manager

    GameManager cGameManager;
    #endregion

    [SerializeField]
    protected float fScrollSpeed;       // 스크롤 속도
    [SerializeField]
    protected Transform cTransform;     // 대상 트랜스폼
    [SerializeField]
    protected float fMaxPosX = 18.0f;   // 최소 도달 시 위치시킬 우측 좌표
    [SerializeField]
    protected float fMinPosX = -18.0f;  // 최대로 왼쪽으로 옮겨가는 좌표

    // Start is called before the first frame update
    void Start()
    {
        cTransform = GetComponent<Transform>();



        // A speed of zero means none was set in the Inspector, so the shared background speed from
        // the GameManager is used instead.
        if (fScrollSpeed == 0) { fScrollSpeed = GameManager.Instance.BackGroundScrollSpeed; }
    }

    void FixedUpdate()
    {
        Scroll();
    }

    protected virtual void Scroll()
    {
        Vector3 tmpPos = cTransform.position;
        // Time.deltaTime is the fixed step inside FixedUpdate, so the distance per second stays
        // the same whatever the frame rate.
        tmpPos.x -= fScrollSpeed * Time.deltaTime;

        // Once the object passes fMinPosX it jumps back to fMaxPosX, so tiles spaced 36 units
        // apart (18 - (-18)) loop without a gap.
        if(tmpPos.x < fMinPosX)
        {
            tmpPos.x = fMaxPosX;
        }

        cTransform.position = tmpPos;
    }
}
