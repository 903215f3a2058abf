/*
 * Activates a menu item once, optionally after a delay. It switches on listed objects and cascades
 * to their own activators, switches off others, fires animator triggers, then disables itself.
 * Components start disabled unless StartActive is set, and then wait for Activate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StarMenuItemActivator : MonoBehaviour {

	public bool StartActive;
	public float DelayBeforeActivate;
	public Object[] ObjectsToTurnOn;
	public Object[] ObjectsToTurnOff;
	public AnimatorParam[] AnimatorParamsToTrigger;

	private bool activated;

	// Use this for initialization
	void Awake () 
	{
		// Disabling here also defers Start until Activate enables the component; Start's call then
		// returns early because activated is already set.
		if(!StartActive)
			this.enabled = false;
	}
	
	void Start () 
	{
		if(enabled)
			Activate();
	}
	//Turn on all the objects
	public void Activate()
	{
		if(activated)
			return;

		activated = true;
		this.enabled = true;
		StartCoroutine(Activate_());
	}

	IEnumerator Activate_()
	{
		if(DelayBeforeActivate > 0.0f)
		{
			yield return new WaitForSeconds(DelayBeforeActivate);
		}

		for(int i=0; i<ObjectsToTurnOn.Length; ++i)
		{	
			// Entries that are not GameObjects are skipped.
			GameObject gob = ObjectsToTurnOn[i] as GameObject;
			
			if(gob != null)
			{
				gob.SetActive(true);

				StarMenuItemActivator activator = gob.GetComponent<StarMenuItemActivator>();
				if(activator != null)
				{
					// Chains activation to child activators, each running its own delay.
					activator.Activate();
				}
			}
		}

		for(int i=0; i<ObjectsToTurnOff.Length; ++i)
		{	
			GameObject gob = ObjectsToTurnOff[i] as GameObject;
			
			if(gob == null)
			{	
				continue;
			}

			gob.SetActive(false);
		}

		for(int i=0; i<AnimatorParamsToTrigger.Length; ++i)
		{	
			AnimatorParam aprm = AnimatorParamsToTrigger[i];
			if(aprm == null || aprm.animator == null)
			{	
				continue;
			}

			aprm.animator.SetTrigger(aprm.param);
		}

		// Disabled after one run; activated stays true, so the sequence never repeats.
		this.enabled = false;
	}

	[System.Serializable]
	public class AnimatorParam
	{
		public Animator animator;
		public string param;
	}
}
