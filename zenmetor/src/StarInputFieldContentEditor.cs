/*
 * Upper-cases an input field's text on every edit while forceCapitalize is on, using a listener
 * that Start attaches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StarInputFieldContentEditor : MonoBehaviour
{
    public InputField inputField;
    public bool forceCapitalize = true;

    // Use this for initialization
    void Start()
    {
        // With no field assigned, no listener is attached and the text is never capitalized.
        if (inputField != null)
        {
            inputField.onValueChange.AddListener(delegate { OnValueChange(); });
        }
    }

    void OnValueChange()
    {
        if (forceCapitalize)
        {
            inputField.text = inputField.text.ToUpper();
        }
    }
}
