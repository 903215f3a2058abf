using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.Collections;

[RequireComponent(typeof(Button))]
public class StarFTUEButtonAdapter : MonoBehaviour 
{
    // Use this for initialization
    void Start () 
    {

    }
    
    // Update is called once per frame
    void Update () 
    {
        
    }

    public void OnClick()
    {
        Button btnAttached = GetComponent<Button>();

        btnAttached.onClick.Invoke();
    }
}
