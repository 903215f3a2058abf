/*
 * Base for selectable album decorations: selecting one asks the album menu controller, if it
 * exists, to load the menu named by selectedMenuKey with selectedMenuSetupString, and subclasses
 * override the key methods, which here return empty strings.
 */
using UnityEngine;

public class StarAlbumDecoration : StarSelectableObj
{
	protected string selectedMenuSetupString;
	public virtual string finalMenuKey() { return string.Empty; }
	public virtual string selectedMenuKey() { return string.Empty; }

	protected override void Awake()
	{
		base.Awake ();
	}
	
	protected override void Start()
	{
		base.Start ();
	}
	
	protected override void Update()
	{
		base.Update ();
	}

	public override void OnSelect()
	{
		if (StarAlbumMenuController.Exists())
		{
			StarAlbumMenuController.Instance.LoadMenu (selectedMenuKey(), selectedMenuSetupString);
		}
	}

	public override void OnDeselect()
	{
	}

	public override void OnDestroy()
	{
		base.OnDestroy ();
	}

	public void EditorDelete()
	{
		// Resets the album menu to its default before the decoration is deleted; unlike OnSelect,
		// this does not check that the controller exists.
		StarAlbumMenuController.Instance.LoadDefaultMenu (null);
		Delete();
	}
	
	protected override StarSelectionContext CreateContext ()
	{
		return null;
	}

	// Puts a saved placement back on this decoration; a scaleX of 0 (unset) shows it unflipped.
	protected void ImportRect(float x, float y, float width, float height, float rotationZ, float scaleX)
	{
		RectTransform rt = GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(x, y);
		rt.sizeDelta = new Vector2(width, height);
		rt.localRotation = Quaternion.Euler(0f, 0f, rotationZ);
		rt.localScale = new Vector3(scaleX == 0f ? 1f : scaleX, 1f, 1f);
	}
}
