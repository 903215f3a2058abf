using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace pellaNo.UI
{
	//######################################################################
	// CLASS - TaskUIObject

	//!	Base Class for task ui objects
	/*!	
		TaskUIObject is a base class for other gtUIObject that derives from it. It wraps the functionality of
		gtUIObject with the gameobject model, so that the gameObject can be reference directly.

	*/
	[Serializable]
	public abstract class TaskUIObject : gtUIObject
	{

		public static T CreateObject<T>(UnityEngine.Object taskObj, string name = "task_object") where T: TaskUIObject
		{
			T so = GameObject.Instantiate(taskObj) as T;
			so.name = name;
			so.Start();
			return so;
		}

		public abstract IEnumerator HideTask ();

		public abstract void ShowTask ();
		


		public virtual void SetTaskReference(pellaNo.GameSystems.Task new_task)
		{
			task = new_task;
		}

		public override void OnDestroy ()
		{
			task = null;
			base.OnDestroy ();
		}

		protected pellaNo.GameSystems.Task task;
	}
}//namespace pellaNo
