/*
 * The FTUE finger that shows the player where to scroll: while active with a target it swipes
 * from its resting place toward the target, over and over.
 */
using UnityEngine;

public class StarFTUEScrollHand : MonoBehaviour
{
    public float swipeSeconds = 1f;

    private GameObject target;
    private Vector3 restPosition;

    void Awake()
    {
        restPosition = transform.position;
    }

    void Update()
    {
        if (target != null)
        {
            float progress = (Time.time % swipeSeconds) / swipeSeconds;
            transform.position = Vector3.Lerp(restPosition, target.transform.position, progress);
        }
    }

    public void Activate()
    {
        gameObject.SetActive(true);
    }

    public void Deactivate()
    {
        target = null;
        transform.position = restPosition;
        gameObject.SetActive(false);
    }

    public void SetTarget(GameObject targetObj)
    {
        target = targetObj;
    }
}
