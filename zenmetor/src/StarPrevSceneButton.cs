using UnityEngine;

public class StarPrevSceneButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClick()
    {
        StarGameManager.Instance.LoadPreviousLocation();
    }

}
