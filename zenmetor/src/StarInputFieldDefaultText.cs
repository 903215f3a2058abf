/*
 * Shows a grey placeholder string in an input field while it is empty and unfocused, and clears it
 * to black text once the field gains focus. The placeholder is resolved once in Start from the
 * string tag of the StarStringManagerText on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarInputFieldDefaultText : MonoBehaviour {
    //输入窗
    public InputField t_input;
    //默认提示信息
	private string defaultText = string.Empty;

    void Start () 
	{
        defaultText = pellaNo.gtVariableTable.FillInString(gameObject.GetComponent<StarStringManagerText>().m_StringTag);
	}

    void Update()
    {
        if (t_input.isFocused)
        {
            if (t_input.text.Equals(defaultText))
            {
                t_input.text = string.Empty;
                t_input.textComponent.color = Color.black;
            }
        }
        else if (!TouchScreenKeyboard.visible)
        {
            // Empty text is replaced as well, so the placeholder comes back after the user clears
            // the field and leaves it, but not while the on-screen keyboard is visible.
            if (t_input.text.Equals(defaultText) || t_input.text.Equals(string.Empty))
            {
                t_input.text = defaultText;
                t_input.textComponent.color = Color.gray;
            }
        }
    }
}
