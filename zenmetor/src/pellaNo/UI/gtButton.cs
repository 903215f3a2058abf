/*
 * Builds UI buttons and turns Unity Button clicks into touch-up events. Each factory calls Init,
 * which caches the Button and subscribes OnButtonTouchUp to onClick; that method raises an Up
 * touch event, which reaches callbacks added with AddTouchUpListener.
 */
using UnityEngine;
using System;
using pellaNo.Objects;
using UnityEngine.UI;

namespace pellaNo.UI
{
	//######################################################################
	// CLASS - gtButton

	//!	Quads used for function as a button
	/*!	
		gtButton class wraps the Unity Button class so that it can be treated as gtUIObject. Provides basic
		initialization for buttons.
	*/

	public class gtButton : gtImage
	{
		public Button button
		{
			get { return unityButton; }
		}

	
		#region Public Methods
		public static gtButton CreateUIButton()
		{
			return CreateUIButton("Button");
		}
		public static gtButton CreateLocalizeUIButton()
		{
			return CreateLocalizeUIButton("Button");
		}

		/// <summary>
		/// obj must clone to a gtButton, or the cast gives null and Init throws; size and hierarchy
		/// are left as the prefab has them.
		/// </summary>
		public static gtButton CreateUIButton(UnityEngine.Object obj)
		{
			gtButton gtbutton = GameObject.Instantiate(obj) as gtButton;
			gtbutton.Init();
			return gtbutton;
		}

		public static gtButton CreateUIButton(string name)
		{
			var rGameObject = new GameObject(name, new Type[] { typeof(RectTransform), typeof(CanvasRenderer), typeof(Image), typeof(Button), typeof(gtButton) });
			var rButton = rGameObject.GetComponent<gtButton>();
			// Init must run first, because rectTransform is only cached by the base Init.
			rButton.Init();
			rButton.rectTransform.sizeDelta = new Vector2(100, 50);
			rButton.AttachToHierarchy();

			return rButton;
		}

		public static gtButton CreateLocalizeUIButton(string name)
		{
			// Unlike CreateUIButton, this adds no Image, so the Alpha and Colour setters inherited
			// from gtImage do nothing.
			var rGameObject = new GameObject(name, new Type[] { typeof(RectTransform), typeof(CanvasRenderer), typeof(Button), typeof(gtButton) });
			var rButton = rGameObject.GetComponent<gtButton>();
			rButton.Init();
			rButton.rectTransform.sizeDelta = new Vector2(100, 50);
			rButton.AttachToHierarchy();

			return rButton;
		}

		public void AddTouchUpListener(gtEventHandler.CallbackFunction callback, object userData = null)
		{
			AddCallback(ETouchEvent_Type.Up, callback, userData);
		}

		public void OnButtonTouchUp()
		{
			gtTouchEvent pEvent = new gtTouchEvent(ETouchEvent_Type.Up, Vector3.zero, gameObject);
			Raise(pEvent);
		}
		#endregion

		#region Protected Methods
		
		/// <summary>
		/// Each Init call adds another onClick listener. Start skips Init once rectTransform is
		/// cached, so one factory call gives one event per click.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			unityButton = GetComponent<Button>();
			
			if(unityButton)
			{
				unityButton.onClick.AddListener(OnButtonTouchUp);
			}
		}
		#endregion

		private Button unityButton;
	}
}//namespace pellaNo
