/*
 * Shows the gtVariableTable.FillInString result for m_StringTag in an InputField and/or Text on
 * the same GameObject, on Start and whenever SetStringTag changes the tag. A null or empty tag
 * leaves both unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;

public class StarStringManagerText : MonoBehaviour {
	
	public string m_StringTag = string.Empty;
	// Use this for initialization
	void Start ()  {
		SetText();
	}
	
	public void SetStringTag(string p_Tag)
	{
		this.m_StringTag = p_Tag;
		SetText();
	}
	
	private void SetText()
	{
		if(m_StringTag == null)
			return;
		
		if(GetComponent<InputField>() && !m_StringTag.Equals(string.Empty))
		{
			GetComponent<InputField>().text = gtVariableTable.FillInString(m_StringTag);
		}
		
		if(GetComponent<Text>() && !m_StringTag.Equals(string.Empty))
		{
			GetComponent<Text>().text = gtVariableTable.FillInString(m_StringTag);	
		}
		
		// A Text on an object named "version" also gets the version code and build tag appended
		// after the filled-in string.
		if(GetComponent<Text>() && !m_StringTag.Equals(string.Empty) && this.gameObject.name.Equals("version"))
		{
			GetComponent<Text>().text += " C" + AJavaTools.GameInfo.GetVersionCode() + " " + AJavaTools.Properties.GetBuildTag();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
