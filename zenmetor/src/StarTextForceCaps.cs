using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>



/// Forces the text that is assigned to a text component to show up as caps 



/// </summary>



[RequireComponent(typeof(Text))]



public class StarTextForceCaps : MonoBehaviour
{	
	private Text text;
	
	private void Awake()
	{
		text = GetComponent<Text>();
		text.RegisterDirtyLayoutCallback(OnTextChanged);
	}
		
	private void OnTextChanged()
	{
		text.text = text.text.ToUpper();
	}
}
