using UnityEngine;
using UnityEngine.UI;

using pellaNo;

/// <summary>
/// Sets a ui text object to say what string that is passed through is
/// </summary>
public class StarTextString : MonoBehaviour 
{   
	public string m_string_var;

	void OnEnable()
	{
		RefreshText();
	}
	
	void RefreshText()
	{
		Text text = this.gameObject.GetComponent<Text> ();
		if (text) 
		{
			text.text = gtVariableTable.FillInString(gtVariableTable.GetString (gtHelpers.Hash (m_string_var)));
		}

	}

}
