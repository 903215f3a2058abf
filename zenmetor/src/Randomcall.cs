using UnityEngine;

public class Randomcall : MonoBehaviour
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
        StarLevelUpDialog.Instance.SetupLevelUpDialog(2);
    }
}
