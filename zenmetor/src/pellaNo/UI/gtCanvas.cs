/*
 * Wraps a Unity Canvas so it can be handled as a gtUIObject, and builds preset canvases. Both
 * named factories add Canvas, GraphicRaycaster, CanvasScaler and gtCanvas components, then call
 * Init. Init caches the Canvas and creates an EventSystem if the scene has none. One preset then
 * sets Hud-layer sorting and the other sets screen-size scaling; the properties read and write
 * through the cached Canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.InteropServices;
using UnityEngine.EventSystems;


namespace pellaNo.UI
{
	//######################################################################
	// CLASS - gtCanvas

	//!	Wrapper for the Unity Canvas class.
	/*!	
		gtCanvas wraps the Unity Canvas object so that it can be referenced as gtUIObject. Contains
		initializations to Canvas within our game.
	*/

	public class gtCanvas : gtUIObject
	{
		// PROPERTIES
		public Canvas canvas
		{
			get	{ return unityCanvas; }
		}

		/// <summary>
		/// Reads fall back to ScreenSpaceOverlay when no Canvas is cached, and writes are then
		/// dropped. SortingLayerName and SortingOrder do the same with null and 0.
		/// </summary>
		public RenderMode RenderMode
		{
			get
			{
				if(unityCanvas)
					return unityCanvas.renderMode;
				return RenderMode.ScreenSpaceOverlay;
			}
			set
			{
				if(unityCanvas)
					unityCanvas.renderMode = value;
			}
		}

		public string SortingLayerName
		{
			get
			{
				if(unityCanvas)
					return unityCanvas.sortingLayerName;
				return null;
			}
			set
			{
				if(unityCanvas)
					unityCanvas.sortingLayerName = value;
			}
		}

		public int SortingOrder
		{
			get
			{
				if(unityCanvas)
					return unityCanvas.sortingOrder;
				return 0;
			}
			set
			{
				if(unityCanvas)
					unityCanvas.sortingOrder = value;
			}
		}
		
		// METHODS
		public static gtCanvas CreateUICanvas()
		{
			return CreateUICanvas("Canvas", RenderMode.WorldSpace);
		}
		
		public static gtCanvas CreateScalableUICanvas()
		{
			return CreateScalableUICanvas("Canvas", RenderMode.ScreenSpaceOverlay);
		}

		/// <summary>
		/// Render mode and sorting stay as the prefab has them. obj must clone to a gtCanvas, or
		/// the cast yields null.
		/// </summary>
		public static gtCanvas CreateUICanvas(UnityEngine.Object obj)
		{
			gtCanvas gtCanvas = GameObject.Instantiate(obj) as gtCanvas;
			gtCanvas.Init();
			return gtCanvas;
		}

		public static gtCanvas CreateUICanvas(string name, [Optional, DefaultParameterValue(RenderMode.WorldSpace)] RenderMode canvasRenderMode)
		{
			var rGameObject = new GameObject(name, new [] { typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster), typeof(CanvasScaler), typeof(gtCanvas) });
			var rCanvas = rGameObject.GetComponent<gtCanvas>();
			rCanvas.Init();
			rCanvas.canvas.renderMode = canvasRenderMode;
			rCanvas.AttachToHierarchy();
			// This makes the canvas use its own sorting layer and order even when nested, so the
			// Hud layer takes effect.
			rCanvas.canvas.overrideSorting = true;
			rCanvas.canvas.sortingLayerName = "Hud";
			return rCanvas;
		}

		public static gtCanvas CreateScalableUICanvas(string name, [Optional, DefaultParameterValue(RenderMode.ScreenSpaceOverlay)] RenderMode canvasRenderMode)
		{
			var rGameObject = new GameObject(name, new [] { typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster), typeof(CanvasScaler), typeof(gtCanvas) });
			var rCanvas = rGameObject.GetComponent<gtCanvas>();
			rCanvas.Init();
			var scaler = rGameObject.GetComponent<CanvasScaler>();
			scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
			scaler.referenceResolution = iPadResolution;
			// Scaling is against 1024x768 with width and height weighted equally. On a 2048x768
			// screen the width ratio is 2 and the height ratio is 1, and their log average gives a
			// scale of about 1.41.
			scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
			scaler.matchWidthOrHeight = .5f;
			scaler.referencePixelsPerUnit = 100;
			rCanvas.canvas.renderMode = canvasRenderMode;
			rCanvas.AttachToHierarchy();
			return rCanvas;
		}
		
		protected override void Init()
		{
			base.Init();
			unityCanvas = GetComponent<Canvas>();
			// Because the scene is searched on each Init, the first canvas creates the EventSystem
			// and later canvases find it.
			var eventSystem = GameObject.FindObjectOfType<UnityEngine.EventSystems.EventSystem>();
			if(!eventSystem)
			{
				var eventHolder = new GameObject("Event System", new [] { typeof(UnityEngine.EventSystems.EventSystem), typeof(StandaloneInputModule), typeof(TouchInputModule) });
			}
		}

		private Canvas unityCanvas;

		private static readonly Vector2 iPadResolution = new Vector2(1024, 768);
	}
}//namespace pellaNo
