/*
 * Null-safe setters for UI references that a scene may leave unassigned: each does nothing when
 * its target is missing.
 */
using pellaNo.UI;
using UnityEngine;
using UnityEngine.UI;

public static class Safe
{
	public static void SetActive(GameObject obj, bool active)
	{
		if (obj != null)
			obj.SetActive(active);
	}

	public static void SetActive(Component component, bool active)
	{
		if (component != null)
			component.gameObject.SetActive(active);
	}

	public static void SetText(Text text, string str)
	{
		if (text != null)
			text.text = str;
	}

	public static void SetText(gtUIText text, string str)
	{
		if (text != null)
			text.SetText(str);
	}

	public static void SetInteractable(Selectable selectable, bool interactable)
	{
		if (selectable != null)
			selectable.interactable = interactable;
	}

	public static void SetColor(Graphic graphic, Color color)
	{
		if (graphic != null)
			graphic.color = color;
	}

	public static void Start(gtUIObject uiObject)
	{
		if (uiObject != null)
			uiObject.Start();
	}
}
