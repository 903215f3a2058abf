/*
 * The FTUE arrow. PointAtObject shows it beside a target, pointing in the given direction, and
 * raises the fade blocker when blocking. A click on the target (with two targets, a click on the
 * first moves it to the second) or the target going away ends the pointing: the arrow hides and
 * the FTUE guide is told, so it can run the next queued point-to.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarFTUEPointer : MonoBehaviour
{
    public StarFTUEFadeBlocker blocker;
    public float distance = 100f;

    private bool pointing = false;
    private GameObject target;
    private GameObject nextTarget;
    private string pointDirection;

    public bool isPointing { get { return pointing; } }

    // Targets are only looked for once a scene transition is over.
    public bool isReady { get { return StarGameManager.Instance != null && !StarGameManager.Instance.inTransition(); } }

    public void PointAtObject(GameObject targetObj, string direction, bool blocking)
    {
        PointAtObject(targetObj, null, direction, blocking);
    }

    public void PointAtObject(GameObject targetObj1, GameObject targetObj2, string direction, bool blocking)
    {
        pointing = true;
        nextTarget = targetObj2;
        pointDirection = direction;
        if (blocking && blocker != null)
        {
            blocker.SetupBlocker();
        }
        gameObject.SetActive(true);
        PointAt(targetObj1);
    }

    void Update()
    {
        if (pointing && (target == null || !target.activeInHierarchy))
        {
            FinishPointing();
        }
    }

    // The arrow sits on the side opposite to the way it points.
    private void PointAt(GameObject targetObj)
    {
        target = targetObj;
        Vector3 side = Vector3.zero;
        switch (pointDirection)
        {
            case "up": side = Vector3.down; break;
            case "down": side = Vector3.up; break;
            case "left": side = Vector3.right; break;
            case "right": side = Vector3.left; break;
        }
        transform.position = targetObj.transform.position + side * distance;

        Button button = targetObj.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OnTargetClicked);
        }
    }

    private void OnTargetClicked()
    {
        target.GetComponent<Button>().onClick.RemoveListener(OnTargetClicked);
        if (nextTarget != null)
        {
            GameObject next = nextTarget;
            nextTarget = null;
            PointAt(next);
            return;
        }
        FinishPointing();
    }

    private void FinishPointing()
    {
        pointing = false;
        target = null;
        nextTarget = null;
        if (blocker != null)
        {
            blocker.HideBlocker();
        }
        gameObject.SetActive(false);
        StarGameManager.Instance.GetComponent<StarFTUEGuide>().OnPointToComplete();
    }
}
