using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;

namespace pellaNo.UI
{
	//######################################################################
	// CLASS - gtUIText

	//!	Wrapper for the UnityText class
	/*!	
		gtUIText wraps the Unity Text class so that it can be referenced as gtUIObject.
	*/

	public class gtUIText : gtUIObject
	{
		public Text text
		{
			get { return uiText; }
		}

		public override float Alpha
		{
			get
			{
				if(uiText)
					return uiText.color.a;
				return base.Alpha;
			}
			set
			{
				if(uiText)
				{
					var color = uiText.color;
					color.a = value;
					uiText.color = color;
				}
			}
		}

		public override Color Colour
		{
			get
			{
				return uiText.color;
			}
			set
			{
				if(uiText)
					uiText.color = value;
			}
		}

		#region Public Methods
		/**
		* Creates a gtUIText on the UI.
		*/
		public static gtUIText CreateUIText()
		{
			return CreateUIText("Text");
		}
		/**
		* Creates a gtUIText on the UI.
		* @param name	Name on the gameobject
		*/
		public static gtUIText CreateUIText(string name)
		{
			var rGameObject = new GameObject(name, new Type[] { typeof(RectTransform), typeof(CanvasRenderer), typeof(Text), typeof(gtUIText), });
			var rText = rGameObject.GetComponent<gtUIText>();
			rText.Init();
			rText.SetText("New Text");
			rText.Colour = Color.black;
			rText.AttachToHierarchy();
			return rText;
		}
		/**
		* Set the text
		* @param str	Text to be set
		*/
		public void SetText(string str)
		{
			uiText.text = str;
		}

		public void ResetText (bool deleteFontCharacterInfo = false)
		{
		}
		#endregion

		#region Protected Methods
		protected override void Init()
		{
			base.Init();
			uiText = GetComponent<Text>();
			if(gameObject.activeInHierarchy)
				StartCoroutine(ResetTextWithDelay(10));
		}

		private IEnumerator ResetTextWithDelay(int waitForFrames)
		{
			while(waitForFrames > 0)
			{
				yield return new WaitForEndOfFrame();
				--waitForFrames;
			}
			ResetText();
		}

		private void OnLevelWasLoaded(int level)
		{
			if(unityRectTransform)
			{
				if(keepOnSceneChange || (text.canvas && text.canvas.GetComponent<gtCanvas>() && text.canvas.GetComponent<gtCanvas>().keepOnSceneChange))
				{
					if(gameObject.activeInHierarchy)
						StartCoroutine(ResetTextWithDelay(10));
				}
			}
		}
		private void OnEnable()
		{
			if(rectTransform && text)
				StartCoroutine(ResetTextWithDelay(1));
		}

		#endregion

		private Text uiText;
	}
}//namespace pellaNo
