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
		StarAlbumMenuController.Instance.LoadDefaultMenu (null);
		Delete();
	}
	
	protected override StarSelectionContext CreateContext ()
	{
		return null;
	}
}
