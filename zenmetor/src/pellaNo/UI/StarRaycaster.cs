/*
 * Extends GraphicRaycaster with a public integer priority, zeroed in the constructor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace pellaNo.UI
{
	public class StarRaycaster : GraphicRaycaster
	{
		public int m_NewPriority;

		protected StarRaycaster()
		{
			m_NewPriority = 0;
		}
	}
}
