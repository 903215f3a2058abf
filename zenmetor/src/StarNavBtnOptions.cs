/*
 * Builds and shows the pop-up list for a navigation button. Each target location gets one coloured
 * door row per active or finished project, a plain row for the location itself, and a closing
 * Cancel row. SetupLocationChoices rebuilds the hidden scroll view and its rows from navButton's
 * targets. OpenLocationChoices stacks the rows, locks scene input and tweens the view open, and
 * CloseLocationChoices restores input and tweens it shut. Rows stay in locationOptions in display
 * order, and the static colour table shared with ChatOption is rebuilt whenever a row is made.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;

public class StarNavBtnOptions : pellaNo.GameSystems.NavButtonOptions {
	/// <summary>
	/// Root of the pop-up: a masked, vertical-only ScrollRect whose List child holds every row.
	/// Each setup call replaces it.
	/// </summary>
	GameObject scroll;
	/// <summary>
	/// Prefab component, loaded once and cloned for every row.
	/// </summary>
	StarNavLocationOption locationObject;
	/// <summary>
	/// Every live row including Cancel, in top-down stacking order; each setup clears it and
	/// destroys its rows.
	/// </summary>
	List<ChatOption> locationOptions = new List<ChatOption>();
	
	/// <summary>
	/// One colour per ChatOptionType in enum order. It is null until CreateOption first runs, and
	/// ChatOption.Lock and Unlock read it.
	/// </summary>
	public static Color[] chatOptionColours;
	
	/// <summary>
	/// Must run before OpenLocationChoices, which only positions and shows the rows made here.
	/// Calling it again discards the old rows and scroll view.
	/// </summary>
	public override void SetupLocationChoices()
	{
		isShowingOptions = false;
		
		if(locationObject == null){
			GameObject tempObj = Resources.Load<GameObject>("Prefabs/Markers/location_option");
			locationObject = tempObj.GetComponent<StarNavLocationOption>();
		}
		
		// Destroys the previous rows' GameObjects so repeated setups do not pile up buttons.
		for(int i = 0; i < locationOptions.Count; i++) {
			if(locationOptions[i] != null) {
				locationOptions[i].Cleanup();
			}
		}
		locationOptions.Clear();
		
		gtCanvas gtCanv = null;
		
		// The pop-up hangs under the first child that carries a gtCanvas.
		for(int locationChoices = 0; locationChoices < transform.childCount; locationChoices++) {
			gtCanvas gtCanvCheck = transform.GetChild(locationChoices).gameObject.GetComponent<gtCanvas>();
			if(gtCanvCheck != null){
				gtCanv = gtCanvCheck;
				break;
			}
		}
		
		
		if(scroll != null) {
			GameObject.Destroy(scroll);
			scroll = null;
		}
		scroll = new GameObject();
		scroll.transform.SetParent(gtCanv.transform);
		scroll.AddComponent<gtImage>();
		
		RectTransform rectTransCompOne = scroll.AddComponent<RectTransform>();
		// Starts at zero scale so it stays invisible until OpenLocationChoices tweens it to full
		// size.
		rectTransCompOne.localScale = Vector2.zero;
		rectTransCompOne.anchoredPosition = new Vector2(-250, 0);
		ScrollRect scrollRect = scroll.AddComponent<ScrollRect>();
		scrollRect.horizontal = false;
		
		UnityEngine.UI.Image eyyone = scroll.AddComponent<UnityEngine.UI.Image>();
		eyyone.color = Color.black;
		// The Image and Mask clip rows to the viewport, and the ScrollRect stays disabled while
		// the pop-up is closed.
		scroll.AddComponent<Mask>();
		scrollRect.enabled = false;
		
		scroll.name = "Scroll";
		
		// a second child where the real scroll bar information can be stored
		GameObject scrollChild = new GameObject();
		scrollChild.transform.SetParent(scroll.transform);
		RectTransform rectTransCompTwo = scrollChild.AddComponent<RectTransform>();
		rectTransCompTwo.localScale = Vector2.one;
		rectTransCompTwo.anchoredPosition = new Vector2(0, 0);
		// A top-centre pivot makes the content grow downward from the top of the viewport, which
		// matches the negative y values rows get on open.
		rectTransCompTwo.pivot = new Vector2(.5f, 1);
		scrollChild.name = "List";
		
		scrollRect.content = scrollChild.GetComponent<RectTransform>();

		// projectIDs must hold one list per target name, in the same order, since both are indexed
		// by i. Example: a target with two projects and allowNonProjectEntry true gives two door
		// rows plus one plain row.
		string[] targetLocationNames = navButton.targetLocationNames;
		// Passed into each row's creation call and raised by 10 for each row actually added; the
		// Cancel row receives what is left.
		int index = 1;
		List<List<int>> projectIDs = navButton.GetProjectIDs();
		for(int i = 0; i < targetLocationNames.Length; i++) {
			if(projectIDs[i].Count > 0) {
				for(int k=0; k < projectIDs[i].Count; k++) {
					CreateOption(scrollChild, targetLocationNames, projectIDs, i, k, ref index);
				}
				if(navButton.allowNonProjectEntry[i]){
					CreateOption(scrollChild, targetLocationNames, projectIDs, i, -1, ref index);
				}
			}
			else {
				CreateOption(scrollChild, targetLocationNames, projectIDs, i, -1, ref index);
			}
		}

		ChatOption cancelOption = null;

		// Built like any other row, but its click closes the pop-up instead of travelling, and it
		// is always last.
		cancelOption = CreateOption("Cancel", 350.0f, ChatOption.ChatOptionType.kChatOption_Cobalt, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, 0, "Hud");
		
		cancelOption.option.gameObject.transform.SetParent(scrollChild.transform);
		cancelOption.option.transform.localScale = Vector3.one;
		cancelOption.option.GetComponent<RectTransform>().anchoredPosition = new Vector2(cancelOption.option.gameObject.GetComponent<RectTransform>().sizeDelta.x/2, 0);
		cancelOption.option.GetComponent<RectTransform>().anchorMin = new Vector2(.5f, 1);
		cancelOption.option.GetComponent<RectTransform>().anchorMax = new Vector2(.5f, 1);
		cancelOption.option.AddCallback(ETouchEvent_Type.Click, CloseLocationChoices);
		locationOptions.Add(cancelOption);

		// Each row counts as its height plus 5; the viewport shows at most 3.2 rows and the
		// content fits them all. Example: with 60-high rows and five entries, a 208 viewport sits
		// over 325 of content; with two entries both are 130 and nothing scrolls.
		scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(cancelOption.option.gameObject.GetComponent<RectTransform>().sizeDelta.x + 10, (cancelOption.option.GetComponent<RectTransform>().sizeDelta.y + 5)*Mathf.Min(locationOptions.Count, 3.2f));
		scrollChild.GetComponent<RectTransform>().sizeDelta = new Vector2(cancelOption.option.gameObject.GetComponent<RectTransform>().sizeDelta.x + 10, (cancelOption.option.GetComponent<RectTransform>().sizeDelta.y + 5)*locationOptions.Count);
	}
	
	/// <summary>
	/// Adds one row for target i, where k indexes a project in ids[i] or is -1 for the plain
	/// location entry with projectID 0. A skipped row leaves index unchanged.
	/// </summary>
	void CreateOption(GameObject canvas, string[] targetLocationNames, List<List<int>> ids, int i, int k, ref int index){
		LocationData location = gtGameManager.GetLocationDataFromSceneName(targetLocationNames[i]);

		NavOptionsData nodeData = new NavOptionsData();
		nodeData.location = location;
		if(k != -1){
			nodeData.projectID = ids[i][k];
		}
		else{
			nodeData.projectID = 0;
		}

		// Unless the button always lists everything, locked locations and those above the player's
		// level get no row.
		if(!navButton.alwaysShowLocationList){
			if(location.locked||(location.levelReq > StarGameManager.Instance.m_Player.m_CurLevel)){
				return;
			}
		}

		int price = 0;
		for(int j = 0; j < location.locationEntranceCosts.Length; j++){
			if(location.locationEntranceCosts[j].costType == "cash"){
				price = location.locationEntranceCosts[j].amount;
				break;
			}
		}

		string name;

		name = location.LocationName;
		if(k != -1){
			name = GetLocationProjectName(nodeData.projectID);
		}

		ChatOption option;

		// The platform picks the door colour and which of doorIcons' first three children shows:
		// date is red with child 2, hangout green with child 1, any other project blue with child
		// 0. An unknown ID returns the error text and takes the blue branch, and plain rows stay
		// cobalt.
		string platform = GetLocationProjectPlatform(nodeData.projectID);
		if(k != -1 && platform == "date"){
			option = CreateOption(name, 350.0f, ChatOption.ChatOptionType.kChatOption_DoorRed, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, location.levelReq, "Hud");
			option.option.doorIcons.transform.GetChild(2).gameObject.SetActive(true);
			// Door rows swap the main label for the shorter one that leaves room for the icon.
			Safe.SetActive(option.option.shortOptionTextWithIcon, true);
			Safe.SetActive(option.option.optionText, false);
		}
		else if(k != -1 && platform == "hangout"){
			option = CreateOption(name, 350.0f, ChatOption.ChatOptionType.kChatOption_DoorGreen, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, location.levelReq, "Hud");
			option.option.doorIcons.transform.GetChild(1).gameObject.SetActive(true);
			Safe.SetActive(option.option.shortOptionTextWithIcon, true);
			Safe.SetActive(option.option.optionText, false);
		}
		else if(k != -1) {
			option = CreateOption(name, 350.0f, ChatOption.ChatOptionType.kChatOption_DoorBlue, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, location.levelReq, "Hud");
			option.option.doorIcons.transform.GetChild(0).gameObject.SetActive(true);
			Safe.SetActive(option.option.shortOptionTextWithIcon, true);
			Safe.SetActive(option.option.optionText, false);
		}
		else {
			option = CreateOption(name, 350.0f, ChatOption.ChatOptionType.kChatOption_Cobalt, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, location.levelReq, "Hud");
		}
		
		option.option.gameObject.transform.SetParent(canvas.transform);
		option.option.transform.localScale = Vector3.one;
		// Anchored at the list's top centre; x is set here, and y is set on every open.
		option.option.GetComponent<RectTransform>().anchoredPosition = new Vector2(option.option.gameObject.GetComponent<RectTransform>().sizeDelta.x/2, 0);
		option.option.GetComponent<RectTransform>().anchorMin = new Vector2(.5f, 1);
		option.option.GetComponent<RectTransform>().anchorMax = new Vector2(.5f, 1);
		// nodeData travels with the click so the nav button knows which location and project were
		// picked.
		option.option.AddCallback(ETouchEvent_Type.Click, navButton.OnOptionButtonClick, nodeData);
		locationOptions.Add(option);
		
		index += 10;
	}

	/// <summary>
	/// Does nothing while already open or while the scene camera is zoomed.
	/// </summary>
	public override void OpenLocationChoices()
	{
		if(isShowingOptions)
			return;

		SceneCamera pSceneCamera = Camera.main.GetComponent<SceneCamera>();
		if(pSceneCamera.GetZoom() != 0.0f)
			return;
		
		isShowingOptions = true;

		// Scene scrolling and buttons stay off until CloseLocationChoices turns them back on.
		StarGameManager.Instance.GetComponent<StarInputHandler>().DisableScrolling();
		StarGameManager.Instance.GetComponent<StarInputHandler>().DisableButtons();
		GameObject.Find("SceneHudCanvas").GetComponent<StarChatCamera>().PanCameraToParallaxObj(gameObject, 1);

		int index = 0;
		
		float yMult = 0;
		// Stacks rows top-down: row n gets y = -h*n - h - 4 for row height h. Example: h = 60
		// gives -64, -124, -184.
		foreach(ChatOption opt in locationOptions) {
			yMult = -opt.option.gameObject.GetComponent<RectTransform>().sizeDelta.y - 4;
			opt.option.GetComponent<RectTransform>().anchoredPosition = new Vector2(opt.option.GetComponent<RectTransform>().anchoredPosition.x, -opt.option.gameObject.GetComponent<RectTransform>().sizeDelta.y * index + yMult);
			opt.option.gameObject.SetActive(true);
			index++;
		}
		
		// Figure out which direction these things should be decomposing in...
		Bounds sceneBounds = gtGameManager.currentLocation.GetSceneBounds();
		
		Vector3 scrollStartPos = new Vector3(250.0f, 0.0f, 0.0f);
		int height = -200;
		int weehawYee = -90;

		// hahahhahaaaaa ".Right is my Left" and getting bitten by it
		bool isLocatedLeft = true;
		// The test reduces to the button's local x being positive; then the view opens at -250
		// instead of 250.
		if((sceneBounds.max.x + transform.localPosition.x) > sceneBounds.max.x) {
			isLocatedLeft = false;
			scrollStartPos = new Vector3(-250, 0, 0);
			height = 200;
			weehawYee = 90;
		}

		// Resetting the List child to y 129 puts the list back at the same scroll position on
		// every open.
		GameObject sc = scroll.transform.GetChild(0).gameObject;
		sc.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 129);
		scroll.GetComponent<ScrollRect>().enabled = true;
		scroll.GetComponent<RectTransform>().anchoredPosition = new Vector2(scrollStartPos.x, scrollStartPos.y);
		// Scales the view from zero to full size with ease-out and a duration argument of 150.
		pellaNo.gtTweenObject tween = pellaNo.gtTweener.AddTween(scroll.GetComponent<gtImage>(), 150, gtTweener.EProgressStyle.EaseOut);
		tween.TweenScaleX(1.0f).TweenScaleY(1.0f);
	}

	/// <summary>
	/// Returns one list per target name, in the same order. Each list holds the nameHash of every
	/// ACTIVE or COMPLETE project whose working stage's first scene matches that location's hashed
	/// name, skipping projects marked for deletion. Returns null without a nav button, a target or
	/// a ProjectManager.
	/// </summary>
	public override List<List<int>> CheckLocationForProject() {
		if(navButton == null || navButton.targetLocationNames.Length < 1 || !gtStaticComponent<ProjectManager>.Exists())
			return null;

		List<List<int>> projIds = new List<List<int>>();
		for(int i = 0;  i < navButton.targetLocationNames.Length; i++) {
			projIds.Add(new List<int>());
			foreach(ProjectInstance inst in gtStaticComponent<ProjectManager>.Instance.ProjectInstanceList) {
				if(inst.projectDef != null && inst.projectDef.workingStage.scenes[0].hashName == gtHelpers.Hash(navButton.targetLocationNames[i])
					&& (inst.basicData.stage == (int)EProjectStage.Working || inst.basicData.stage == (int)EProjectStage.WaitForWorkingFinished)) {
						if(!inst.markedForDeletion)
							projIds[i].Add(inst.projectDef.nameHash);
					}
			}
		}

		return projIds;
	}

	/// <summary>
	/// Linear search by nameHash; the first match's nameDesc goes through
	/// gtVariableTable.FillInString. A missing ID yields the error text, which then appears as the
	/// row label.
	/// </summary>
	public string GetLocationProjectName(int id)
	{
		foreach(ProjectInstance inst in gtStaticComponent<ProjectManager>.Instance.ProjectInstanceList) {
			if(inst.projectDef != null)
			{
				if(inst.projectDef.nameHash == id)
				{
					return gtVariableTable.FillInString(inst.projectDef.nameDesc);
				}
			}
		}
		return "ERROR: PROJECT ID NOT FOUND!";
	}
	/// <summary>
	/// Same search as GetLocationProjectName, but it returns the raw platform string that picks a
	/// row's door style.
	/// </summary>
	public string GetLocationProjectPlatform(int id)
	{
		foreach(ProjectInstance inst in gtStaticComponent<ProjectManager>.Instance.ProjectInstanceList) {
			if(inst.projectDef != null)
			{
				if(inst.projectDef.nameHash == id)
				{
					return inst.projectDef.platform;
				}
			}
		}
		return "ERROR: PROJECT ID NOT FOUND!";
	}
	
	/// <summary>
	/// Ignored when already closed or while the camera is zoomed. The flag is cleared at once, not
	/// when the tween ends, so a new open can start during the shrink.
	/// </summary>
	public override void CloseLocationChoices(gtEvent pEvent)
	{
		if(!isShowingOptions) 
			return;
		
		SceneCamera[] data = Camera.main.GetComponents<SceneCamera>();
		SceneCamera pSceneCamera = data[0];

		if(pSceneCamera.GetZoom() != 0.0f)
			return;

		StarGameManager.Instance.GetComponent<StarInputHandler>().EnableScrolling();
		StarGameManager.Instance.GetComponent<StarInputHandler>().EnableButtons();

		// Figure out which direction these things should be decomposing in...
		Bounds sceneBounds = gtGameManager.currentLocation.GetSceneBounds();
		
		Vector3 scrollEndPos = new Vector3(270f, 0.0f, 0.0f);
		
		// hahahhahaaaaa ".Right is my Left" and getting bitten by it (again...)
		bool isLocatedLeft = true;
		// Here the side is read from local x directly, and a positive x sends the closing view to
		// -270.
		if(transform.localPosition.x > 0) {
			scrollEndPos = new Vector3(-270, 0, 0);
			isLocatedLeft = false;
		}
		
		
		scroll.GetComponent<ScrollRect>().enabled = false;
		scroll.GetComponent<RectTransform>().anchoredPosition = new Vector2(scrollEndPos.x, scrollEndPos.y);
		pellaNo.gtTweenObject tween = pellaNo.gtTweener.AddTween(scroll.GetComponent<gtImage>(), 150, gtTweener.EProgressStyle.EaseOut);
		tween.TweenScaleX(0f).TweenScaleY(0f);
		
		isShowingOptions = false; 
	}
	
	/// <summary>
	/// Hides the tween's target object; does nothing if the event has none.
	/// </summary>
	public override void RemoveOptionButton(gtTweenEvent pEvent) {
		if(pEvent.Target != null) {
			pEvent.Target.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns a new, inactive row. The caller must parent and position it, and OpenLocationChoices
	/// activates it.
	/// </summary>
	public ChatOption CreateOption(string text, float width, ChatOption.ChatOptionType type = ChatOption.ChatOptionType.kChatOption_Cobalt, ChatOption.ChatOptionBouns bonus = ChatOption.ChatOptionBouns.kChatBonus_None, int value = 0, int sortingLayer = 1, int level = 0, string soryingLayerName = "Foreground", int valueType = 0){
		
		// Rebuilding the table on every call guarantees it is filled before the first row's colour
		// is read.
		InitializeOptionsPatches();
		
		StarNavLocationOption option = (StarNavLocationOption)GameObject.Instantiate(locationObject);
		option.Start();
		
		option.SetOptionText(text);
		
		// Cobalt rows keep the prefab's look; every other type shows the overlay tinted from the
		// table at the type's index.
		if(type != ChatOption.ChatOptionType.kChatOption_Cobalt) {
			option.overlay.gameObject.SetActive(true);
			option.overlay.image.color = chatOptionColours[(int)type];
		}
		
		option.lockText.text.text = ("lvl " + level.ToString());
		
		ChatOption result = new ChatOption();
		result.option = option;
		result.level = level;
		result.value = value;
		result.type = type;
		result.option.gameObject.SetActive(false);
		
		return result;
	}
	
	/// <summary>
	/// Order must match ChatOptionType: entry n colours type n, and the fourteen entries cover
	/// every type before kChatOption_Count.
	/// </summary>
	void InitializeOptionsPatches() {
		chatOptionColours = new Color[] {
			new Color(1f, 0.7019608f, 0.40784314f),
			new Color(0.6039216f, 0.9490196f, 0.5372549f),
			new Color(0.47843137f, 0.6509804f, 1f),
			new Color(1f, 0.38431373f, 0.40784314f),
			
			new Color(0.7529412f, 0.4745098f, 0.9372549f),
			new Color(0.85882354f, 0.7372549f, 0.3254902f),
			
			new Color(0.50980395f, 0.91764706f, 0.98039216f),
			new Color(0.9882353f, 0.5803922f, 0.8f),
			
			new Color(0.654902f, 0.6901961f, 0.7137255f),
			new Color(0.9490196f, 0.9137255f, 0.60784316f),
			new Color(0.8666667f, 0.96862745f, 0.99607843f),
			
			new Color(0.9490196f, 0.16078432f, 0.3254902f),
			new Color(0.019607844f, 0.84705883f, 0.4509804f),
			new Color(0f, 0.8f, 1f)
		};
	}
}
