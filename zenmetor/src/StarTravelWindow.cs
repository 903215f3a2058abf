/*
 * Builds and runs the travel screen: a scrolling list of cities, each with neighborhoods that
 * slide out beneath it, from which the player picks a scene. Opening the screen reads location
 * names into LocationDefinition records. Update then adds chunkSize rows per frame through
 * AddLocations, AddLocation and AddEntry, and after the last chunk it expands the city holding the
 * current scene. Selecting a city collapses the previous selection and expands the new one, while
 * selecting a neighborhood charges cash before a scene transition. ClearEntries shrinks the window
 * to zero scale and destroys the rows, and Refresh clears and rebuilds it in place.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

using pellaNo.UI;
using pellaNo.GameSystems;
using pellaNo.Objects;
using pellaNo.Manager;


public class StarTravelWindow : gtUIObject {
    /// <summary>
    /// Number of rows added per frame while the list is being built.
    /// </summary>
    private const int chunkSize = 8;

    //just for making something show up, easier to debug in editor with how unity has it's ordering
    public GameObject travelListMask = null;
    //outlets into UI
    public StarTravelListEntry locationPrefab = null;
    public GameObject travelList = null;

    //references to interesting objects
    private RectTransform travelListRectTransform = null;
    /// <summary>
    /// The last city row added; the neighborhoods that follow it in the list attach to it.
    /// </summary>
    private StarTravelListEntry currentCity = null; //keep track of parent for each neighborhood to add to its child list

    //classes for information
    public class LocationDefinition {//this may be something you want to add to an list with all the data for you.
        /// <summary>
        /// Null for a city; for a neighborhood, the city listed before it.
        /// </summary>
        public LocationDefinition parent = null;
        public string displayName = "Location";
        public string name = "PlaceholderTest";
        public int cost = -1;
        public bool manuallyLocked = true;
        public string varLock = string.Empty;
        public string varVisible = string.Empty;
        public int levelReq = -1;
    }

    //settings
    private bool open = false;
    /// <summary>
    /// Rows that take up list height, counting cities only, since AddLocation cancels the increment
    /// for neighborhoods.
    /// </summary>
    private int numberOfEntries = 0;
    private bool createList = false;
    /// <summary>
    /// Start of the next chunk of locationList to add.
    /// </summary>
    private int listCreationIndex = 0;
    private List<LocationDefinition> locationList = new List<LocationDefinition>();
    public static void Refresh()
    {
        // Found by its scene path, so Refresh does nothing if the travel screen isn't in the
        // scene.
        GameObject go = GameObject.Find("/SceneHudCanvas/TravelScreen");
        {
            if (go != null)
            {
                StarTravelWindow starTravel = go.GetComponent<StarTravelWindow>();
                if (starTravel != null)
                {
                    starTravel.ClearEntries();
                    starTravel.CreateTravelList();
                }
            }
        }
    }
    private bool finishedCreating = false;
    public void ClearEntries()
    {
        if (travelListRectTransform == null) {
            travelListRectTransform = travelList.GetComponent<RectTransform>();
        }
        locationList.Clear();
        listCreationIndex = 0;
        // Destroy is deferred until the end of the frame, so childCount stays fixed while this
        // loop runs; neighborhoods go with their city's row.
        for (int i = 0; i < travelListRectTransform.childCount; i++)
        {
            GameObject.Destroy(travelListRectTransform.GetChild(i).gameObject);
        }

        SceneCamera.Instance.isHudCamera = false;

        // Zero scale hides the window without deactivating it, so Update keeps running.
        this.GetComponent<RectTransform>().transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        travelListMask.GetComponent<ScrollRect>().enabled = false;
        travelListMask.GetComponent<ScrollRect>().velocity = new Vector2(0.0f, 0.0f);
        travelListRectTransform.anchoredPosition = new Vector2(travelListRectTransform.anchoredPosition.x, 0.0f);
        travelListRectTransform.sizeDelta = new Vector2(0.0f, 0.0f);
        numberOfEntries = 0;
        selectedEntry = -1;
        open = false;
    }

    public void CreateTravelWindow() {
        // Repeated calls while the screen is open are ignored until ClearEntries resets the flag.
        if (open) {
            return;
        }

        open = true;
        CreateTravelList();
    }

    private void CreateTravelList() {
        if (travelListRectTransform == null) {
            travelListRectTransform = travelList.GetComponent<RectTransform>(); //for now
        }

        // Update picks this flag up on the next frame and builds the rows in chunks.
        this.createList = true;
        this.GetComponent<RectTransform>().transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        travelListMask.GetComponent<ScrollRect>().enabled = true;
        travelListMask.GetComponent<ScrollRect>().velocity = new Vector2(0.0f, 0.0f);
        travelListRectTransform.anchoredPosition = new Vector2(travelListRectTransform.anchoredPosition.x, 0.0f);

        GetLocationList();
        
    }

    private void GetLocationList() {
        // Each item is either 'city:<scene>', which opens a new city, or a neighborhood scene name
        // that belongs to the last city read; ['city:a', 'b', 'c', 'city:d'] gives city a with
        // neighborhoods b and c, then city d.
        SList locationNameList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("travel_screen:name"));

        LocationDefinition tempCity = null;

        //make the big cites and such 
        for (int cityListLoop = 0; cityListLoop < locationNameList.numItems; cityListLoop++) {
            string[] splitCityArray = locationNameList[cityListLoop].Split(':');
            if (splitCityArray[0] == "city") { //which i guess could be all of them
                tempCity = new LocationDefinition();
                tempCity.name = splitCityArray[1];
                LocationData newLocationData = gtGameManager.GetLocationDataFromSceneName(tempCity.name);
                tempCity.displayName = newLocationData.LocationName;
                // A city's price is the first of its entrance costs.
                tempCity.cost = newLocationData.locationEntranceCosts[0].amount;
                tempCity.varLock = newLocationData.varLock;
                tempCity.varVisible = newLocationData.varVisible;
                tempCity.parent = null;
                tempCity.levelReq = newLocationData.levelReq;
                tempCity.manuallyLocked = newLocationData.locked;
                locationList.Add(tempCity);
            }
            else {
                LocationDefinition tempLocation = new LocationDefinition();
                tempLocation.name = splitCityArray[0];
                LocationData newLocationData = gtGameManager.GetLocationDataFromSceneName(tempLocation.name);
                tempLocation.displayName = newLocationData.LocationName;
                tempLocation.cost = newLocationData.locationEntranceCosts[0].amount;
                tempLocation.varLock = newLocationData.varLock;
                tempLocation.varVisible = newLocationData.varVisible;
                // A neighborhood listed before any city gets a null parent and is then treated as
                // a city.
                tempLocation.parent = tempCity;
                tempLocation.levelReq = newLocationData.levelReq;
                tempLocation.manuallyLocked = newLocationData.locked;
                locationList.Add(tempLocation);
            }
        }
    }

    //adds a section of the location list of a set size, chunkSize entries at a time
    private void AddLocations(int begin, int end) {
        // The final chunk is clamped to the list's end and stops the build; with 20 locations,
        // successive frames add 0-7, 8-15, then 16-19.
        if (end >= locationList.Count) {
            end = locationList.Count;
            createList = false;
        }

        for (int cityListLoop = begin; cityListLoop < end; cityListLoop++) {
            bool isPlayerCity = false;
            if (locationList[cityListLoop].parent == null) {
                // A city is the player's when the loaded scene is one of the neighborhoods between
                // it and the next city.
                for (int cityCheckLoop = cityListLoop + 1; cityCheckLoop < locationList.Count; cityCheckLoop++) {
                    if (locationList[cityCheckLoop].parent == null) { //reached the end of that city
                        break;
                    }

                    if (locationList[cityCheckLoop].name == Application.loadedLevelName) { //its your current city
                        isPlayerCity = true;
                        break;
                    }
                }
            }
            else {
                // A neighborhood is the player's when it is the loaded scene itself.
                if (locationList[cityListLoop].name == Application.loadedLevelName) { //its your current neighboorhood.
                    isPlayerCity = true;
                }
            }
            AddLocation(locationList[cityListLoop], isPlayerCity);
        }
        begin += chunkSize;
        if (createList) {
            listCreationIndex = begin;
        }
        else {
            // Tells Update to select the player's city on the next frame, and clears the
            // definitions.
            finishedCreating = true;
            listCreationIndex = 0;
            locationList.Clear();
        }
    }
    
    /// <summary>
    /// Rows stack downward by their own height: the third row with height 100 sits at y -200, and
    /// the list grows to 300.
    /// </summary>
    private T AddEntry<T>( T prefab ) where T : gtUIObject{
        T newEntry = GameObject.Instantiate<T>(prefab);
        // Start is called directly instead of being left for Unity to call before the entry's
        // first Update.
        newEntry.Start();

        newEntry.rectTransform.SetParent(travelListRectTransform);
        newEntry.rectTransform.anchoredPosition = Vector2.zero;

        numberOfEntries++;

        if (numberOfEntries > 0) {
            newEntry.rectTransform.anchoredPosition = new Vector2(0.0f, (-1) * (numberOfEntries - 1) * newEntry.rectTransform.sizeDelta.y);
            newEntry.transform.localPosition = new Vector3(newEntry.transform.localPosition.x, newEntry.transform.localPosition.y, 0.0f);
        }

        travelListRectTransform.sizeDelta = new Vector2(travelListRectTransform.sizeDelta.x, numberOfEntries * newEntry.rectTransform.sizeDelta.y);

        newEntry.rectTransform.localScale = new Vector2(1.0f, 1.0f);

        return newEntry;
    }

    private StarTravelListEntry AddLocation(LocationDefinition location, bool isPlayerCity) {
        // A row is hidden when its visibility variable is exactly 0; a neighborhood is also hidden
        // when its city's variable is 0, so neighborhoods of a hidden city never appear.
        if (pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(location.varVisible)) == 0 ||
            (location.parent != null && pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(location.parent.varVisible)) == 0)) { //explicitly checking if it is 0, a value of something must be whatever they want in the file
            return null;
        }

        //hide if level is below
        if ((location.parent == null && location.levelReq > StarPlayerInfo.Instance.m_CurLevel) ||
            (location.parent != null && location.parent.levelReq > StarPlayerInfo.Instance.m_CurLevel)) {
            // Hiding by level uses the city's requirement for both kinds of row; a neighborhood's
            // own levelReq only locks it, in SetLocked.
            return null;
        }

        
        
        // The row is shown but locked when it or its city is manually locked or has its lock
        // variable at 0.
        bool lockedOverride = false;
        if (location.manuallyLocked || pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(location.varLock)) == 0
            ||(
                location.parent != null && 
                (
                    location.parent.manuallyLocked || 
                    pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(location.parent.varLock)) == 0
                )
            )) {
            lockedOverride = true;
        }
        
        // Neighborhoods take no row of their own, so this decrement cancels AddEntry's increment
        // and leaves the list height and entryNumber at the city's values.
        if (location.parent != null)
            numberOfEntries--;
        StarTravelListEntry newEntry = AddEntry<StarTravelListEntry>(locationPrefab);

        newEntry.travelListRectTransform = this.travelListRectTransform;


        newEntry.gameObject.name = location.name;
        if (location.parent == null) {
            currentCity = newEntry;
        }

        newEntry.window = this;

        newEntry.SetIsPlayerCity(isPlayerCity);
        newEntry.SetLocationName(location.name);

        if (location.parent != null) {
            // SetParent must come first, because SetText, SetImage and SetCost branch on the
            // parent and SetImage uses childNumber.
            newEntry.SetParent(currentCity);
        }

        newEntry.SetText(location.displayName);
        newEntry.SetCostValue(location.cost);

        //entry number each city increments one at a time, but neighborhoods increment by the number of chillen, so they dont overlap when expanding
        //no children could either be beacause its a neighborhood or not a city with neighborhoods
        newEntry.entryNumber = numberOfEntries - 1;

        // SetLocked relies on the text and icons that SetText and SetImage chose, and SetCost,
        // called last, leaves a locked row's text alone.
        newEntry.SetImage();


        
        //find an isLocked somewhere
        newEntry.SetLocked(location.levelReq, lockedOverride);



        //get button from travel entry to add listener where needed
        if (location.parent != null) {
            // The entry's last child holds its button, and the listener captures this row.
            newEntry.transform.GetChild(newEntry.transform.childCount - 1).GetComponent<Button>().onClick.AddListener(() => { OnNeighborhoodSelected(newEntry); });
        }
        else {
            newEntry.transform.GetChild(newEntry.transform.childCount - 1).GetComponent<Button>().onClick.AddListener(() => { OnCitySelected(newEntry); });
        }
        newEntry.SetCost();
        return newEntry;
    }

    /// <summary>
    /// Travel-list child index of the city last expanded, or -1; it equals that city's entryNumber
    /// because only cities sit directly under the list.
    /// </summary>
    private int selectedEntry = -1;
    //called when a city is pressed
    public void OnCitySelected(StarTravelListEntry entry) {
        // Taps during an expand or collapse animation are ignored.
        if (entry.isTweening) {
            return;
        }

        //dont do anything when its locked
        if (entry.isLocked) {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnBuildingTransition,"locked");
            return;
        }

        // Read before collapsing, because collapsing this same city clears the flag and the tap
        // would otherwise reopen it.
        bool alreadyExpanded = entry.isExpanded;

        if (selectedEntry != -1) { //if something has been selected, collapse that stuff
            StarTravelListEntry selectedEntryObject = travelListRectTransform.GetChild(selectedEntry).GetComponent<StarTravelListEntry>();;
            if (selectedEntryObject.isExpanded==true) {
                selectedEntryObject.Collapse();
                // Tapping the open city only closes it, since alreadyExpanded keeps the expand
                // below from running.
                if (entry.entryNumber == selectedEntry) { //have closed the window without reopening it
                    StarSFXManager.TriggerSFX(sfxTriggerEvent.OnButton, "slide_close");
                }
            }
        }

        if (!alreadyExpanded) { //open the new stuff
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnButton, "slide_open");
            selectedEntry = entry.entryNumber;
            entry.Expand();
        }
        
    }

    public void OnNeighborhoodSelected(StarTravelListEntry entry) {
        // The player's current neighborhood can't be chosen as a destination.
        if (entry.isLocked || entry.isPlayerCity) {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnBuildingTransition, "locked");
            return;
        }
        int entryCost = entry.cost;
        int parentCost = entry.parent.cost;

        //owning a car for the city waives the neighborhood cost
        if (entry.OwnsCarForCity()) {
            entryCost = 0;
        }
        // The city fee is waived in the player's own city; a neighborhood costing 50 in another
        // city costing 200 totals 250 without a car and 200 with one.
        if (entry.OwnsPlane() || entry.parent.isPlayerCity) {
            parentCost = 0;
        }

        int totalCost = entryCost + parentCost;

        if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("cash"), totalCost, false)) {
            // The destination goes in as the callback object, so the scene changes only after the
            // purchase reports success.
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("cash"), totalCost, new RestPurchase.Purchase(onPurchaseCallback), "cash" + totalCost.ToString(), (object)(entry.locationName), false);
        }
        else
        {
            totalCost = 0;
            gtGameManager.StartSceneTransition(entry.locationName);
        }
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnButton, "confirm");
        //analytics
        StarAnalyticsEvents.SinkEvent("cash","travel",entry.locationName,"travel",totalCost,"self");
    }


    void onPurchaseCallback(bool successful, object callbackObject)
    {
        // A failed purchase leaves the player in the current scene.
        if (successful)
        {
            string levelName = callbackObject as string;
            gtGameManager.StartSceneTransition(levelName);
        }
    }

    public void CreateTravelPopup() {
    }

    public void OnConfirmTravelClicked() {
    }



    protected override void Init()
    {
        
    }

    private void Update() {
        
        // Building continues one chunk per frame until AddLocations clears createList.
        if (createList) {
            AddLocations(listCreationIndex,listCreationIndex+chunkSize);
        }
        else if (finishedCreating) {
            // Runs once per build: only the city containing the loaded scene is selected, and
            // selecting it expands it.
            finishedCreating = false;
            foreach (RectTransform tempRectTransform in travelListRectTransform) {
                StarTravelListEntry tempTravelListEntry = tempRectTransform.gameObject.GetComponent<StarTravelListEntry>();
                if (tempTravelListEntry.isPlayerCity && tempTravelListEntry.parent == null) {
                    OnCitySelected(tempTravelListEntry);
                }
            }
        }
    }

    /// <summary>
    /// Ignores its argument and rebuilds the window through Refresh.
    /// </summary>
    public static void refreshTravelWindow(QuestEventData eventData = null) {
        StarTravelWindow.Refresh();
    }
}
