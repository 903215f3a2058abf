/*
 * Builds a world-space HUD canvas under this object at startup and places a copy of normalButton
 * on it. On touch-up, m_EventItem is parsed into quest events, and each one is sent to
 * StarQuestEventHandler.QuestEvent in order.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo.UI;
using pellaNo;
using pellaNo.Manager;

public class StarEventButton : MonoBehaviour 
{
	private gtCanvas m_ButtonCanvas;
	public gtButton normalButton;

	/// <summary>
	/// Entries are separated by ';' and each entry is "type:param:param...". An empty string makes
	/// the click do nothing.
	/// </summary>
	public string m_EventItem=string.Empty;

	// Use this for initialization
	void Start () 
	{
		// The canvas is created in world space, then parented here with zero local offset and unit
		// scale so it follows this object.
		if(m_ButtonCanvas == null){
			m_ButtonCanvas = gtCanvas.CreateUICanvas("button_canvas",RenderMode.WorldSpace);
		}

		m_ButtonCanvas.Start();

		m_ButtonCanvas.transform.SetParent(transform);
		m_ButtonCanvas.transform.localPosition = Vector3.zero;
		m_ButtonCanvas.transform.localScale = Vector3.one;

		// overrideSorting lets the button draw on the "Hud" sorting layer whatever the parent
		// canvas uses.
		m_ButtonCanvas.canvas.overrideSorting = true;
		m_ButtonCanvas.canvas.sortingLayerName = "Hud";
		m_ButtonCanvas.canvas.sortingOrder = 0;

		gtButton button = gtButton.CreateUIButton(normalButton);
		button.transform.SetParent(m_ButtonCanvas.transform);
		button.transform.localPosition = Vector3.zero;
		button.AddCallback(ETouchEvent_Type.Up, OnClick);
	}

	// Update is called once per frame
	void Update () 
	{
	}

	private void OnClick(gtEvent pEvent)
	{
		if(!m_EventItem.Equals(string.Empty))
		{
			string[] eventListItem = m_EventItem.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

			for (int i = 0; i < eventListItem.Length; ++i){
				// Entries without a colon are skipped, so "t:p1;x" yields a single event.
				if(!eventListItem[i].Contains(":")) continue;

				QuestEventData questEvent = new QuestEventData();
				questEvent.eventParams = new List<string>();

				// Empty pieces are dropped, so "t::p" gives type "t" with params ["p"], and ":p"
				// gives type "p" with no params.
				string[] eventItem = eventListItem[i].Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
				for(int j=0; j< eventItem.Length; ++j){
					if(j == 0){
						questEvent.eventType = eventItem[j];
					}
					else {
						questEvent.eventParams.Add(eventItem[j]);
					}
				}

				StarQuestEventHandler.QuestEvent(questEvent);
			}
		}
	}
}
