using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace pellaNo.UI
{
	//######################################################################
	// CLASS - gtTransitionObject

	//!	Wrapper for TransitionObject
	/*!	
		gtTransitionObject wraps a custom prefab - TransitionObject. Used mainly for
		transitioning between scenes.

		This object contains the image and loading object. It also stores the canvas that it's
		in instead of getting it via getcomponent everytime it needs the canvas.
	*/

	public class gtTransitionObject : gtUIObject
	{
		public override float Alpha
		{
			get
			{
				if(image)
					return image.Alpha;
				return base.Alpha;
			}
			set
			{
				if(image != null)
				{
					image.Alpha = value;	
				}
			}
		}

		public StarTransitionDialog DialogBox;

		[HideInInspector]
		public string[] tipArray{ get; set;}

		public Text hintText;

		public void Awake()
		{
			if(image)
			{
				image.Start();
				image.Alpha = 0;
				image.gameObject.SetActive(false);
			}
			if(canvas)
			{
				canvas.Start();
			}
			tipArray = null;

			// Match width or height
			if(Camera.main.aspect > 1.78f)
			{
				CanvasScaler pCanvasScaler = GetComponent<CanvasScaler>();
				if(pCanvasScaler != null)
				{
					pCanvasScaler.matchWidthOrHeight = 0.8f;
				}
			}
		}

		public void ShowErrorDialog(string title, string main, string btnText,
			StarDialogManager.ButtonClicked btnCallback, object btnCallbackData)
		{
			DialogBox.Title.text = title;
			DialogBox.mainText.text = main;
			DialogBox.BtnText.text = btnText;
	
			DialogBox.BtnCallBack = btnCallback;

			DialogBox.BoxAnimator.SetTrigger("show");
			
			ErrorDialogUp = true;
		}

		public void HideErrorDialog()
		{
			ErrorDialogUp = false;
			DialogBox.BoxAnimator.SetTrigger("hide");
		}

		public bool IsErrorDialogUp()
		{
			return ErrorDialogUp;
		}
	
		public void TurnOffLoad()
		{
			if(loadingObject != null)
			{
				loadingObject.SetActive(false);
			}
		}

		public void TurnOnLoad()
		{
			if(loadingObject != null)
			{
				loadingObject.SetActive(true);
			}
		}

		public IEnumerator SetTips()
		{
			if(tipArray == null || tipArray.Length == 0)
			{
				yield break;
			}
			
			int i = UnityEngine.Random.Range(0, tipArray.Length);
			while(loadingObject.activeSelf)
			{
				if(hintText != null)
				{
					hintText.text = tipArray[i];
				}
				int j = UnityEngine.Random.Range(0, tipArray.Length);
				while(i == j && tipArray.Length != 1)
				{
					j = UnityEngine.Random.Range(0, tipArray.Length);
				}
				i  = j;
				yield return new WaitForSeconds(5.0f);
			}
		}

		// attributes from gtImage
		public gtImage image;

		// holds a reference to the loading object
		public GameObject loadingObject;
		
		// holds a reference to the canvas that the object is in
		public gtCanvas canvas;

		private bool	ErrorDialogUp = false;
	}
}
