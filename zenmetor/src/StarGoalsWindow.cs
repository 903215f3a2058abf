/*
 * Drives a goals panel's Animator through the "openGoals" and "closeGoals" triggers, and keeps a
 * flag so that the close trigger only fires while the panel is open.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;

public class StarGoalsWindow :  MonoBehaviour
{
	private Animator m_animator;
	private bool m_tabopen;

	void Start ()
	{
		m_tabopen = false;
		m_animator = gameObject.GetComponent<Animator>();
	}
	
	void Update ()
	{

	}

	public void GoalWindowOpen()
	{
		if( m_tabopen )
		{
			m_animator.SetTrigger("closeGoals");
		}
		m_animator.SetTrigger("openGoals");
		m_tabopen = true;
	}

	public void GoalWindowClose()
	{
		if( m_tabopen )
		{
			m_animator.SetTrigger("closeGoals");
		}
		m_tabopen = false;
	}
}
