/*
 * Moves an enemy left each physics step and stops it while its IDamageable is in hit recovery.
 * Unlike the background, it is destroyed once it passes fMinPosX instead of wrapping to the right.
 */
using UnityEngine;

public class MonsterScroll : BackGroundScroll
{
    // Start is called before the first frame update
    void Start()
    {
        cTransform = GetComponent<Transform>();

        // A speed of zero means none was set, so the shared enemy speed from GameManager is used.
        if (fScrollSpeed == 0) { fScrollSpeed = GameManager.Instance.EnemyScrollSpeed; }
    }

    protected override void Scroll()
    {
        // An enemy without an IDamageable is never frozen.
        if(gameObject.GetComponent<IDamageable>() != null &&
            gameObject.GetComponent<IDamageable>().Moveable == false)
        {
            return;
        }
        Vector3 tmpPos = cTransform.position;
        tmpPos.x -= fScrollSpeed * Time.deltaTime;

        if (tmpPos.x < fMinPosX)
        {
            Destroy(gameObject);
            return;
        }

        cTransform.position = tmpPos;
    }
}
