using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using pellaNo.Rendering;
using pellaNo.UI;

// Used for all on-screen objects

namespace pellaNo.Objects
{
	/**
	 * The gtSceneObject is a version of the gtObject used to represent and store data about
	 * the on screen representations. This is all file references, position, scale, etc.
	 */
	public class gtSceneObject : gtBehaviour
	{
		public static readonly Color kTouchAreaColour = Color.red;
		public static readonly Color kScrollAreaColour = Color.green;
		public static readonly Color kNinePatchColour = Color.magenta;
		public static readonly Color kThreePatchColour = Color.blue;
		public static readonly Color kSpriteColour = Color.cyan;
		public static readonly Color kButtonColour = Color.yellow;
		public static readonly Color kTextColour = Color.grey;
		
		public int UniqueId { get { return uniqueId; } }

		public bool ActiveInHierarchy
		{
			get { return gameObject.activeInHierarchy; }
		}

		public Vector2 BoundsAdjustments { get { return boundsAdjustments; } }

		public Vector2 BoundsOffset { get { return boundsOffset;  } }

		public virtual Vector3 Position
		{
			get { return gameObject != null ? gameObject.transform.position : Vector3.zero; }
		}

		[SerializeField]
		private string sortingLayerName = "Default";

		[SerializeField]
		private bool sceneFlipY;

		[SerializeField]
		private bool sceneFlipX;

		[SerializeField]
		private int sortingLayer;

		[SerializeField]
		private int layerSortingOrder;

		[SerializeField]
		private bool isTouchable;

		[SerializeField]
		private Vector2 boundsAdjustments = Vector2.zero;

		[SerializeField]
		private Vector2 boundsOffset = Vector2.zero;

		protected Renderer meshRenderer;

		private Rect bounds;

		private Camera sceneCamera;

		protected Rect touchArea = new Rect();

		private ERenderStyle_Type renderStyle;

		protected Marker onMarker = null;

		private int uniqueId;

		private int lastActiveTabIndex = -1;

		private bool isObjectHudElement;

		public ERenderStyle_Type RenderStyle
		{
			get { return renderStyle; }
			protected set { renderStyle = value; }
		}

		public virtual string SortingLayerName
		{
			get { return sortingLayerName; }
			set { sortingLayerName = value; }
		}

		public virtual Rect Bounds { get { return bounds; } set { bounds = value; } }

		public virtual bool SceneFlipY
		{
			get { return sceneFlipY; }
			set { sceneFlipY = value; }
		}

		public virtual bool SceneFlipX
		{
			get { return sceneFlipX; }
			set { sceneFlipX = value; }
		}

		public virtual bool IsHudElement
		{
			get { return isObjectHudElement; }
			set { isObjectHudElement = value; }
		}

		public virtual int SortingLayer
		{
			get { return sortingLayer; }
			set { sortingLayer = value; }
		}

		public virtual int LayerSortingOrder
		{
			get { return layerSortingOrder; }
			set { layerSortingOrder = value; }
		}

		public Camera GameSceneCamera
		{
			get
			{
				return sceneCamera;
			}
			protected set
			{
				sceneCamera = value;
			}
		}

		public bool IsTouchable
		{
			get { return isTouchable; }
			set { isTouchable = value; }
		}

		private bool isVisible = true;
		public bool IsVisible
		{
			get { return isVisible; }
			set { SetVisible(value); }
		}

		// DONT Return const TouchArea. Calculate it
		public virtual Rect TouchArea
		{
			get
			{
				touchArea = gtHelpers.RectCopy(touchArea, Bounds);
				touchArea.x += Position.x + boundsOffset.x;
				touchArea.y += Position.y + boundsOffset.y;
				// Calculate how much to move the touch area by.
				touchArea.xMin -= boundsAdjustments.x;
				touchArea.xMax += boundsAdjustments.x;
				touchArea.yMin -= boundsAdjustments.y;
				touchArea.yMax += boundsAdjustments.y;
				return touchArea;
			}
		}

		/**
		 * Resource loader, passed a name and a script object type, returns a newly instantiated
		 * instance of the GameObject attached to the gtSceneObject entity
		 */
		public static T CreateSceneObject<T>(string name = "sceneObject", bool addToEventManager = true) where T : gtSceneObject
		{
			var sceneObj = new GameObject(name, typeof(T), typeof(MeshRenderer));
			var com = sceneObj.GetComponent<T>();
			GenerateUniqueID(com);
			com.Init();

			if (addToEventManager)
			{
				gtEventManager.AddSceneObject(com);
			}

			return com;
		}

		public static gtSceneObject CreateEmptySceneObject()
		{
			return CreateSceneObject<gtSceneObject>();
		}

		public static gtSceneObject Instantiate(GameObject gameObject, Vector3 position, Quaternion rotation)
		{
			var sceneObj = ((GameObject) Object.Instantiate(gameObject, position, rotation)).GetComponent<gtSceneObject>();
			GenerateUniqueID(sceneObj);
			sceneObj.Init();
			gtEventManager.AddSceneObject(sceneObj);

			return sceneObj;
		}

		public static gtSceneObject Instantiate(GameObject gameObject)
		{
			gtSceneObject sceneObj = ((GameObject)Object.Instantiate(gameObject)).GetComponent<gtSceneObject>();
			GenerateUniqueID(sceneObj);

			sceneObj.Init();
			gtEventManager.AddSceneObject(sceneObj);

			return sceneObj;
		}

		public static gtSceneObject Instantiate(string path, System.Type type, bool addToEventManager)
		{
			var loadedObj = Resources.Load(path, type);

			if (loadedObj == null)
			{
				return null;
			}

			var obj = ((gtSceneObject)Object.Instantiate(loadedObj));
			
			GenerateUniqueID(obj);

			obj.Init();

			if (addToEventManager)
			{
				gtEventManager.AddSceneObject(obj);
			}

			return obj;
		}

		public static gtSceneObject Instantiate(string path, System.Type type)
		{
			return Instantiate(path, type, true);
		}

		public static void SetSortingLayerRecursive(GameObject go, string layer)
		{
			var sceneObj = go.transform.GetComponent<gtSceneObject>();
			if (sceneObj != null)
			{
				sceneObj.SetSortingLayer(layer);
			}

			for (int i = 0; i < go.transform.childCount; i++)
			{
				if (go.transform.GetChild(i) != null)
				{
					SetSortingLayerRecursive(go.transform.GetChild(i).gameObject, layer);
				}
			}
		}

		public static void SetLayerRecursive(GameObject go, int layer)
		{
			go.layer = layer;
			for (int i = 0; i < go.transform.childCount; i++)
				SetLayerRecursive(go.transform.GetChild(i).gameObject, layer);
		}

		static uint sceneObjectCount = 0;
		
		private static bool GenerateUniqueID(gtSceneObject obj)
		{
			if (obj.uniqueId == 0)
			{
				obj.uniqueId = gtHelpers.Hash(string.Format("{0}_{1}_{2}", obj.gameObject.name, gtHelpers.MillisecondsSince1970(false), sceneObjectCount));
				++sceneObjectCount;
				return true;
			}

			return false;
		}

		/**
		 * Use to set the base positional data about the object
		 */
		public virtual void SetY(float yPos)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, yPos,
				transform.localPosition.z);
		}

		public virtual void SetX(float xPos)
		{
			transform.localPosition = new Vector3(xPos, transform.localPosition.y,
				transform.localPosition.z);
		}

		public virtual void SetScale(Vector2 scale)
		{
			transform.localScale = scale;
		}		

		/**
		 * Used by the scrollable scene object types, this will check the camera associated with it
		 * to clip the scrollable to a specific area, which is normally much smaller than the scrollable
		 * container itself
		 */
		public virtual void SetClipping(ECamera_Type cameraId, Vector2 normalizedPosition, Vector2 dimensions, int layer, int cameraDepth = 0)
		{
			SetClipping(cameraId, Vector2.zero, normalizedPosition, dimensions, layer, cameraDepth);
		}

		public virtual void SetClipping(ECamera_Type cameraId, Vector2 cameraOffset, Vector2 normalizedPosition, Vector2 dimensions, int layer,
			int cameraDepth = 0)
		{
		}

		public virtual void DisableClipping()
		{
			gtCameraManager.ResetCamera(sceneCamera);
			sceneCamera = null;
		}

		/**
		 * Enables the ability to display objects on specific markers
		 */
		public virtual void AttachToMarker(Marker marker, bool useMarkerSortLayer = false, int sortOrderOffset = 0, bool useMarkerObjectLayer = false)
		{
			if (useMarkerSortLayer && marker != null)
			{
				SetSortingLayer(marker.sortingLayer);
				SetSortingOrder(marker.sortOrder + sortOrderOffset);
				if (useMarkerObjectLayer)
				{
					SetLayerRecursive(gameObject, marker.gameObject.layer);
				}
			}

			if (marker != null 
				&& marker.gameObject != null
				&& marker.gameObject.transform != null)
			{
				onMarker = marker;
				transform.SetParent(marker.gameObject.transform);
				transform.localScale = Vector3.one;
			}
			else
			{
				var markerObject = marker != null ? marker.gameObject : null;
				gtLogger.LogError("SceneObject", "Error attaching to a marker one or more of the followin is null maker: {0}, marker.gameobject: {1}, marker.gameObject.transform {2}\n",
					marker, markerObject, markerObject != null ? markerObject.transform : null);
			}
		}

		public virtual void AttachToParent(Transform parent, bool useParentSortLayer = false, int sortOrderOffset = 0, bool useParentObjectLayer = false)
		{
			if (useParentSortLayer && parent.GetComponent<Renderer>())
			{
				SetSortingLayer(parent.GetComponent<Renderer>().sortingLayerName);
				SetSortingOrder(parent.GetComponent<Renderer>().sortingOrder + sortOrderOffset);
				if (useParentObjectLayer)
				{
					SetLayerRecursive(gameObject, parent.gameObject.layer);
				}
			}
			transform.SetParent(parent);
			transform.localScale = Vector3.one;
		}

		public virtual void DetachFromMarker()
		{
			transform.parent = null;
			onMarker = null;
		}

		public virtual void SetSortingLayer(string layerName)
		{
			
			if (meshRenderer != null)
			{
				meshRenderer.sortingLayerName = layerName;
				sortingLayer = meshRenderer.sortingLayerID;
			}
			else if (GetComponent<Renderer>() != null)
			{
				meshRenderer = GetComponent<Renderer>();
				meshRenderer.sortingLayerName = layerName;
				sortingLayer = meshRenderer.sortingLayerID;
			}

			sortingLayerName = layerName;
		}

		public virtual void SetSortingOrder(int sort)
		{
			if (meshRenderer != null)
			{
				meshRenderer.sortingOrder = sort;
			}
			else if (GetComponent<Renderer>() != null)
			{
				meshRenderer = GetComponent<Renderer>();
				meshRenderer.sortingOrder = sort;
			}

			LayerSortingOrder = sort;
		}

		/**
		 * Used by components which are made of multiple sprites (such as text using a
		 * spritesheet), you can specify which sprite parts are visible, this is most useful
		 * for masqing out characters when typing
		 */
		public virtual void ShowSprite(int spriteName)
		{
		}

		public virtual void HideSprite(int spriteName)
		{
		}

		/**
		 * Used by components which are made of multiple sprites, the index returned
		 * is the specific name of the sprite
		 */
		public virtual string GetSpriteName(int index)
		{
			return null;
		}

		public virtual int GetNumSpriteNames()
		{
			return 0;
		}

		/**
		 * converts a global coordinate, to a 2d touch coordinate on the selected camera
		 */
		public virtual gtSceneObject CheckLocalObjects(Vector3 touchPos)
		{
			return null;
		}

		public override void SceneObjectDestroyed()
		{
			DisableClipping();
			base.SceneObjectDestroyed();
		}

		// Scrollable Methods
		public void AddChild(gtSceneObject sceneObject)
		{
			sceneObject.transform.parent = transform;
		}

		public void AddChild(GameObject gameObject)
		{
			gameObject.transform.parent = transform;
		}

		public bool HasActiveTab()
		{
			return lastActiveTabIndex >= 0;
		}

		// Methods to adjust the bounds of the object.
		public void AdjustBounds(Vector2 bounds)
		{
			boundsAdjustments = bounds;
		}

		public void AdjustBounds(float x, float y)
		{
			boundsAdjustments.x = x;
			boundsAdjustments.y = y;
		}

		public void OffsetBounds(Vector2 offset)
		{
			boundsOffset = offset;
		}

		public void OffsetBounds(float x, float y)
		{
			boundsOffset.x = x;
			boundsOffset.y = y;
		}

		public void SetVisible(bool enable)
		{
			// Only draw debug info if this is visible. Set active unless the object doesnt have object.
			isVisible = enable;
			if (gameObject != null)
			{
				gameObject.SetActive(enable);
			}
		}

		/**
		 * Can be useful for setting boundaries dimensions from asset inspector
		 */
		public void SetDimensions(Vector2 dims)
		{
			bounds = new Rect(0, 0, dims.x, dims.y);
		}

		/**
		 * Returns the first child of this object as a scene object
		 */
		public gtSceneObject GetFirstChild()
		{
			if (transform.childCount < 1)
			{
				return null;
			}
			return transform.transform.GetChild(0).GetComponent<gtSceneObject>();
		}

		public gtSceneObject GetChild(int index)
		{
			if (index >= transform.childCount || index < 0)
			{
				return null;
			}
			return transform.transform.GetChild(index).GetComponent<gtSceneObject>();
		}

		public int GetIndexOfChild(gtSceneObject obj)
		{
			for (int i = 0; i < transform.childCount; ++i)
			{
				if (obj.gameObject == transform.transform.GetChild(i).gameObject)
				{
					return i;
				}
			}

			return -1;
		}

		public gtSceneObject GetNextSibling()
		{
			if (transform.parent == null)
			{
				return null;
			}

			// Atm parents only can have 1 child scene object.
			for (int i = 0; i < transform.parent.childCount; ++i)
			{
				if (transform.parent.GetChild(i).gameObject == gameObject)
				{
					return i + 1 < transform.parent.childCount ? transform.parent.GetChild(i + 1).gameObject.GetComponent<gtSceneObject>() : null;
				}
			}

			return null;
		}

		public void Start()
		{
			//if this scene object has not finished initialization(check will return true because uniqueID will be 0); 
			//finish setting it up (this is necessary for scene objects attached to another scene object that was instantiated [ex: texts]
			if (GenerateUniqueID(this))
			{
				Init();
				gtEventManager.AddSceneObject(this);
			}
			OnStart();
		}

		public void Update()
		{
			UpdateScene();
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void Init()
		{
		}

		protected virtual void UpdateScene()
		{
		}

		protected virtual void DrawDebug()
		{
			if (!IsVisible)
			{
				return;
			}

			var touchArea = (Rect)TouchArea;
			if (touchArea.xMin == 0 && touchArea.yMin == 0 && touchArea.xMax == 0 && touchArea.yMax == 0)
			{
				return;
			}
			
			Gizmos.color = kTouchAreaColour;
			gtHelpers.DrawDebugRectangle(touchArea);
		}
	}
}
