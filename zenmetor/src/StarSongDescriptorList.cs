/*
 * Runs a vertical, endlessly wrapping reel of descriptor entries that can be dragged, flicked or
 * spun at random. Start fills the reel from a named list, cloning the template entry one gap
 * apart. MoveEntries shifts every entry, wraps those past half the reel length, and records the
 * centred entry's tag as m_Selected. Update applies mouse or first-touch dragging, decays fling or
 * spin velocity until it stops, and at rest eases the reel so entries settle on gap multiples. A
 * drag only begins once ClickList has been called, and ClickList is ignored during a random spin.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class StarSongDescriptorList : MonoBehaviour 
{
	public RectTransform m_List	= null;
	public GameObject m_Entry	= null;
	/// <summary>
	/// When set, RandomEntry negates the random velocity.
	/// </summary>
	public bool m_RandomSpinUpwards = false;
	
	/// <summary>
	/// Name of the list whose hash selects the entries.
	/// </summary>
	public string m_ColumnList = string.Empty;

	private List<GameObject> m_descriptors = new List<GameObject>();
	private Vector3 m_Velocity = Vector3.zero;
	/// <summary>
	/// Entry count times the gap, e.g. 8 entries give 400, so entries wrap at plus or minus 200.
	/// </summary>
	private float m_ListLength = 0;
	private bool m_Dragging = false;
	private Vector3 m_lastMouse = Vector3.zero;
	private bool m_RandomSpin = false;
	private int m_EntryGap = 50;
	/// <summary>
	/// Sums vertical movement; each time its size passes one gap a tick sound plays and only the
	/// remainder is kept.
	/// </summary>
	private float click_progress = 0.0f;
    public bool should_click_on_rand = true;

    public string m_Selected { get; private set; }
	
	void Start()
	{
		m_Selected = string.Empty;
		AddDescriptorEntries();
	}
	
	void Update()
	{
		// Desktop platforms use the mouse; the listed mobile platforms use the first touch.
		if( Application.platform != RuntimePlatform.Android 
		 && Application.platform != RuntimePlatform.IPhonePlayer
		 && Application.platform != RuntimePlatform.BlackBerryPlayer
		 && Application.platform != RuntimePlatform.WP8Player ) 
		{
            
			// Returning while dragging skips velocity decay and snapping for that frame.
			if( Input.GetMouseButton(0) && m_Dragging )
			{
				Drag(Input.mousePosition);
				return;
			}
			else if( Input.GetMouseButtonUp(0) && m_Dragging )
			{
				EndDrag(Input.mousePosition);
				m_Dragging = false;
				return;
			}
        }
        else {
			if( Input.touchCount > 0 )
			{
				Touch touch = Input.GetTouch(0);
				if( touch.phase == TouchPhase.Moved && m_Dragging )
				{
					Drag(touch.position);
					return;
				}
				else if( touch.phase == TouchPhase.Ended && m_Dragging)
				{
					EndDrag(touch.position);
					m_Dragging = false;
					return;
				}
			}
		}
		
		// Velocity shrinks toward zero by a step scaled by frame time; below 5 units it is
		// cleared, the spin flag drops and the stop sound plays.
		if( m_Velocity != Vector3.zero ) 
		{
			if( m_RandomSpin )
				m_Velocity = Vector3.Slerp(m_Velocity,Vector3.zero, Time.deltaTime*5.0f);
			else
				m_Velocity = Vector3.Slerp(m_Velocity,Vector3.zero, Time.deltaTime*5.0f);
			MoveEntries( m_Velocity );
			
			if( Mathf.Abs( m_Velocity.magnitude ) < 5.0f )
			{
                m_RandomSpin = false;
                m_Velocity = Vector3.zero;
                StarSFXManager.TriggerSFX( sfxTriggerEvent.OnGenreWheel, "stop" );
            }
		}
		else if( Mathf.Abs((int)m_Entry.transform.localPosition.y%m_EntryGap) > 1  && Input.touchCount == 0)
		{
			Vector3 target = m_Entry.transform.localPosition;
			int posMod50 = (int)m_Entry.transform.localPosition.y % m_EntryGap;
			// C# remainder keeps the sign, so y = -137 gives -37, corrected to 13; 13 is at most
			// 25, so the target is -150. At y = -120 the remainder is 30, so the target is -100.
			if (posMod50 < 0) posMod50 += m_EntryGap; 

			if (posMod50 > m_EntryGap / 2) 
			{ 
				target.y += m_EntryGap - posMod50; 
			}
			else
			{
				target.y -= posMod50;
			}

			// Only the Slerp step's offset is applied, so the reel eases over several frames
			// instead of jumping.
			Vector3 temp = Vector3.Slerp(m_Entry.transform.localPosition, target, Time.deltaTime*10.0f);
			temp -= m_Entry.transform.localPosition;
			MoveEntries(temp);
		}
	}
    
	/// <summary>
	/// A spinning reel cannot be grabbed; otherwise the drag starts, any fling stops, and the
	/// pointer start is recorded.
	/// </summary>
	public void ClickList()
	{
		if( m_RandomSpin )
			return;
			
		m_Dragging = true;
		m_Velocity = Vector3.zero;
		if( Application.platform != RuntimePlatform.Android 
		 && Application.platform != RuntimePlatform.IPhonePlayer
		 && Application.platform != RuntimePlatform.BlackBerryPlayer
		 && Application.platform != RuntimePlatform.WP8Player ) 
		{
			m_lastMouse = Input.mousePosition;
		}
		else
		{
			if(Input.touchCount > 0 )
			{
				Touch touch = Input.GetTouch(0);
				m_lastMouse = touch.position;
			}
		}
	}

	/// <summary>
	/// Only the vertical pointer change since the last frame moves the reel.
	/// </summary>
	private void Drag(Vector3 p_Position)
	{
		Vector3 direction = p_Position - m_lastMouse;
		m_lastMouse = p_Position;
		direction.x = 0;
        direction.z = 0;
		
		MoveEntries(direction);
	}

	/// <summary>
	/// The final vertical delta becomes the fling velocity only if it exceeds the current one,
	/// which ClickList set to zero.
	/// </summary>
	private void EndDrag(Vector3 p_Position)
	{
		Vector3 direction = p_Position - m_lastMouse;
		direction.x = 0;
        direction.z = 0;
		
		MoveEntries(direction);
		
		if(direction.magnitude > m_Velocity.magnitude)
			m_Velocity = direction;
	}
	
	/// <summary>
	/// The template itself becomes entry 0; each clone is parented to the list and placed one gap
	/// lower, so entry i sits 50 times i below it.
	/// </summary>
	private void AddDescriptorEntries()
	{
        int numItems = pellaNo.gtVariableTable.ListManager.GetListSize( gtHelpers.Hash( m_ColumnList ) );
		
		Vector2 position = Vector2.zero;
		for(int i=0;i<numItems;i++)
		{
            string entry = pellaNo.gtVariableTable.ListManager.GetItemAtIndex( gtHelpers.Hash( m_ColumnList ), i );
			if(i==0)
			{
				m_Entry.transform.GetChild(1).GetComponent<StarStringManagerText>().SetStringTag( entry );
				m_descriptors.Add(m_Entry);
				
				// Odd entries swap which child of the first child is shown; child 1 holds the
				// text.
				if(i%2==1)
				{
					m_Entry.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
					m_Entry.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
				}
			}
			else
			{
				GameObject t_Entry = GameObject.Instantiate(m_Entry) as GameObject;
				t_Entry.transform.SetParent(m_List.transform);
				t_Entry.transform.localScale = Vector2.one;
				t_Entry.transform.localPosition = m_Entry.transform.localPosition + new Vector3(position.x,position.y,0);
                t_Entry.transform.GetChild(1).GetComponent<StarStringManagerText>().SetStringTag( entry );
				m_descriptors.Add(t_Entry);
				
				if(i%2==1)
				{
					t_Entry.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
					t_Entry.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
				}
			}
			position.y -= m_EntryGap;
		}
		
		// The reel length is the entry count times the gap; moving by zero then wraps the lower
		// half above the centre and sets the first selection.
		m_ListLength = -position.y;
		MoveEntries(Vector3.zero);
	}

	private void MoveEntries(Vector3 t_Pos)
	{
		click_progress += t_Pos.y;
		if(Mathf.Abs(click_progress) > m_EntryGap) 
		{
			// During a random spin the tick plays only when should_click_on_rand is set.
			if(!m_RandomSpin || (m_RandomSpin && should_click_on_rand))
                StarSFXManager.TriggerSFX( sfxTriggerEvent.OnGenreWheel, null );
            click_progress %= m_EntryGap;
		}

		for(int i=0;i<m_descriptors.Count;i++)
		{
			m_descriptors[i].transform.localPosition += t_Pos;
			// Wrapping keeps every entry within half the reel length of 0: with a length of 400,
			// an entry at 210 moves to -190.
			if(m_descriptors[i].transform.localPosition.y > (m_ListLength/2.0f))
			{
				Vector3 t_Pos2 = Vector3.zero;
				t_Pos2.y = m_ListLength;
				m_descriptors[i].transform.localPosition -= t_Pos2;
			}
			else if(m_descriptors[i].transform.localPosition.y < (-m_ListLength/2.0f))
			{
				Vector3 t_Pos2 = Vector3.zero;
				t_Pos2.y = m_ListLength;
				m_descriptors[i].transform.localPosition += t_Pos2;
			}
			
			// The integer half gap is 25, so an entry within 25 units of the centre becomes the
			// selection.
			if(Mathf.Abs(m_descriptors[i].transform.localPosition.y) < (m_EntryGap/2))
			{
				m_Selected = m_descriptors[i].transform.GetChild(1).GetComponent<StarStringManagerText>().m_StringTag;
			}
		}
	}

	/// <summary>
	/// The velocity is a random int from minRange up to maxRange - 1; the spin flag blocks
	/// ClickList until Update stops the reel.
	/// </summary>
	public void RandomEntry(int minRange, int maxRange)
	{
		m_Velocity.y = UnityEngine.Random.Range(minRange,maxRange);
		if(m_RandomSpinUpwards)
			m_Velocity.y = -m_Velocity.y;
		
		m_RandomSpin = true;
	}
}
