using UnityEngine;
using pellaNo.Objects;

namespace pellaNo.UI
{
	//######################################################################
	// CLASS - gtUIObject

	//!	Base Class for all ui ojbects
	/*!	
		gtUIObject is a base class for other gtUIObject that derives from it. It wraps the functionality of
		gtBehaviour and can be used to used to reference and store UI elements that can be rendered on the
		camera.
	*/
	
    public class gtUIObject : gtBehaviour
	{
		// PROPERTIES

		public RectTransform rectTransform
		{
			get { return unityRectTransform;}
			set { unityRectTransform = value; }
		}

		public override Vector2 Dimensions
		{
			get
			{
				if(unityRectTransform)
					return unityRectTransform.sizeDelta;
				return Vector2.zero;
			}
			set
			{
				unityRectTransform.sizeDelta = value;
			}
		}

		[HideInInspector]
		public bool keepOnSceneChange;
		// METHODS
		
		public virtual void Start()
		{
			if(!unityRectTransform)
				Init();
			if(keepOnSceneChange)
			{
				DontDestroyOnLoad(gameObject);
			}
		}
		
		public void AttachToHierarchy()
		{
		}

		protected virtual void Init()
		{
			unityRectTransform = GetComponent<RectTransform>();
		}

		// ATTRIBUTES
		protected RectTransform unityRectTransform;
    }
}//namespace pellaNo
