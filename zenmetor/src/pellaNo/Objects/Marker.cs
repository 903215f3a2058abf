/*
 * Stores a named marker's sorting layer and order and passes changes on to gtSceneObject
 * components on its direct children. It also remembers an original position along with a flag
 * showing whether one was ever set; it runs in edit mode too.
 */
using UnityEngine;

namespace pellaNo.Objects
{
	[ExecuteInEditMode]
	public class Marker : MonoBehaviour
	{
		public string markerName = string.Empty;
		[HideInInspector] public int spriteID = 0;
		public string sortingLayer = "Default";
		public int sortOrder = 0;
		
		private Vector3 originalPosition;
		private bool hasOriginalPosition = false;

		public bool HasOriginalPosition {
			get { return hasOriginalPosition; }
		}

		public Vector3 OriginalPosition {
			get { return originalPosition; }
			set {
				originalPosition = value;
				hasOriginalPosition = true;
			}
		}

		public void SetSortingLayer(string layerName)
		{
			if (layerName == sortingLayer)
			{
				return;
			}

			sortingLayer = layerName;
			// Only immediate children are updated, and the method returns early when the value is
			// unchanged.
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.GetComponent<gtSceneObject>() != null)
				{
					transform.GetChild(i).gameObject.GetComponent<gtSceneObject>().SetSortingLayer(sortingLayer);
				}
			}
		}

		public void SetSortingOrder(int order)
		{
			if (order == sortOrder)
			{
				return;
			}

			sortOrder = order;
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.GetComponent<gtSceneObject>() != null)
				{
					transform.GetChild(i).gameObject.GetComponent<gtSceneObject>().SetSortingOrder(sortOrder);
				}
			}
		}
	}
}
