using System;
using UnityEngine;
using UnityEngine.UI;

namespace pellaNo.UI
{
	//######################################################################
	// CLASS - gtImage

	//!	Wrapper for the Unity Image class.
	/*!	
		gtImage wraps the Unity Image object so that it can be referenced as gtUIObject. Contains
		initializations to Image within our game.
	*/

	public class gtImage : gtUIObject
	{
		
		// PROPERTIES
		public Image image
		{
			get	{ return unityImage;}
		}

		public override float Alpha
		{
			get
			{
				if(unityImage)
					return unityImage.color.a;
				return base.Alpha;
			}
			set
			{
				if(unityImage)
				{
					var color = unityImage.color;
					color.a = value;
					unityImage.color = color;
				}
			}
		}

		public override Color Colour
		{
			get
			{
				if(unityImage)
					return unityImage.color;
				return base.Colour;
			}
			set
			{
				if(unityImage)
					unityImage.color = value;
			}
		}

		// METHODS
		public static gtImage CreateUIImage()
		{
			return CreateUIImage("Image");
		}
		
		public static gtImage CreateUIImage(string name)
		{
			var rGameObject = new GameObject(name, new Type[] { typeof(RectTransform), typeof(CanvasRenderer), typeof(Image), typeof(gtImage) });
			var rImage = rGameObject.GetComponent<gtImage>();
			rImage.Init();
			rImage.AttachToHierarchy();
			return rImage;
		}

		protected override void Init()
		{
			base.Init();
			unityImage = GetComponent<Image>();
		}

		private Image unityImage;
	}
}//namespace pellaNo
