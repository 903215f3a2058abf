/*
 * One row of the travel list: either a city, which has no parent, or a neighborhood nested under a
 * city's holder object. The window creates it and calls SetParent, SetText, SetImage, SetLocked
 * and SetCost in that order. Each of these picks a child of the background, icon or text groups
 * and stores it as the current one, so later calls can swap or hide it. Cities expand and collapse
 * their neighborhoods with tweens, moving rows by whole row heights computed from entryNumber and
 * childNumber. isTweening stays set while the right-icon tween runs, and that tween's callback
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;

using pellaNo;
using pellaNo.UI;

public class StarTravelListEntry : gtUIObject {
    [HideInInspector]
    public int numberOfChildren = 0;
    /// <summary>
    /// Zero-based position among the parent's neighborhoods, or -1 for a city; it sets the row
    /// offset on expand and picks the alternating background.
    /// </summary>
    [HideInInspector]
    public int childNumber = -1;
    [HideInInspector]
    public string locationName = string.Empty;
    /// <summary>
    /// Row index in the travel list; a neighborhood shares its city's value, which is also that
    /// city's child index under the list.
    /// </summary>
    [HideInInspector]
    public int entryNumber = -1;

    [HideInInspector]
    public bool isLocked = false;


    [HideInInspector]
    public int cost = -1;

    [HideInInspector]
    public StarTravelListEntry parent = null;

    public GameObject backgrounds = null;
    public GameObject currentBackground = null;
    public GameObject leftIcons = null;
    public GameObject currentLeftIcon = null;
    public GameObject rightIcons = null;
    public GameObject currentRightIcon = null;
    public GameObject text = null;
    public GameObject currentText = null;
    public GameObject costObject= null;
    public Image costIcon = null;
    public Text costText = null;
    public GameObject holder = null;

    //animation stuff
    public bool isTweening = false;
    [HideInInspector]
    public RectTransform travelListRectTransform = null;
    [HideInInspector]
    public bool isExpanded = false;

    [HideInInspector]
    public bool isPlayerCity = false;

    [HideInInspector]
    public StarTravelWindow window = null;

    public void SetIsPlayerCity(bool isCurrentCity) {
        isPlayerCity = isCurrentCity;
    }

    public void SetLocationName(string newName) {
        locationName = newName;
    }

    public void SetText(string displayName) {
        if (parent != null) {
            // Neighborhoods use text child 2 and cities use text child 0; SetLocked later swaps
            // these to child 3 or child 1.
            currentText = text.transform.GetChild(2).gameObject;
            currentText.SetActive(true);
        } else  if (parent == null) {
            currentText = text.transform.GetChild(0).gameObject;
            currentText.SetActive(true);
        }
        currentText.GetComponent<Text>().text = displayName;
    }

    public void SetParent(StarTravelListEntry newParent) {
        parent = newParent;

        // Without a holder, the parent is still recorded but the entry stays where it is, visible
        // and with childNumber -1.
        if (parent.holder == null) {
            return;
        }


        transform.SetParent(parent.holder.transform);
        transform.localScale = new Vector2(1.0f, 1.0f);
        rectTransform.anchoredPosition = new Vector2(0.0f, 0.0f);

        // Neighborhoods start hidden until their city expands.
        gameObject.SetActive(false);

        // The count is taken after reparenting, so the parent's numberOfChildren grows with each
        // neighborhood; the third one added gets childNumber 2.
        int numChild = newParent.numberOfChildren = this.parent.holder.transform.childCount;
        childNumber = numChild - 1;
    }

    public void SetCostValue(int value) {
        cost = value;
    }
    public bool OwnsCarForCity() {
        if (parent == null) {
            return false;
        }
        // Reads 'owns_car_' plus the city's location name and counts only a value of exactly 1.
        return gtVariableTable.GetValue("owns_car_" + this.parent.locationName) == 1;
    }
    public bool OwnsPlane() {
        return false;
    }

    public void SetCost() {
        bool ownsPlane = OwnsPlane();
        bool ownsCar = OwnsCarForCity();
        // This local holds the parent city's flag, while this.isPlayerCity below is the entry's
        // own; a city counts as the player's when the loaded scene is one of its neighborhoods.
        bool isPlayerCity = (parent != null ? parent.isPlayerCity : false);

        //if locked say later and leave
        if (this.isLocked) {
            // A locked entry keeps the 'Locked' text that SetLocked already put in the cost field.
            return;
        }

        if (parent == null) {
            costObject.SetActive(false);
            return;
        }
        
        costObject.SetActive(true);
        costIcon.gameObject.SetActive(true);
        if (currentRightIcon != null) { //technically this shouldn't happen since it should be null when each list entry is first made, but just in case
            currentRightIcon.SetActive(false);
        }
        
        //hide both for your home neighborhood
        if (this.isPlayerCity) {
            costIcon.gameObject.SetActive(false);
            costText.gameObject.SetActive(false);
            currentRightIcon = rightIcons.transform.GetChild(2).gameObject;
            currentRightIcon.SetActive(true);
            return;
        }
        
        //plane and car owned
        if (ownsPlane && ownsCar) {
            costIcon.gameObject.SetActive(false);
            costText.text = "Free!";
            return;
        }

        //plane owned, no car
        if (!isPlayerCity && ownsPlane && !ownsCar) {
            costText.text = "" + cost;
            return;
        }
        //nothing owned for a city
        if (!isPlayerCity && !ownsPlane && !ownsCar) {
            // With nothing owned, the neighborhood fee and the city fee add up: cost 50 under a
            // city costing 200 shows 250.
            costText.text = "" + (cost + parent.cost);
            return;
        }

        //car owned in another city
        if (!isPlayerCity && ownsCar) {
            // A car waives only the neighborhood fee, so only the city fee is shown, the same
            // amount OnNeighborhoodSelected charges.
            costText.text = "" + (parent.cost);
            return;
        }

        //car owned in your city
        if (isPlayerCity && ownsCar) {
            costIcon.gameObject.SetActive(false);
            costText.text = "Free";
            return;
        }
        //doesnt own a car
        if (isPlayerCity && !ownsCar) {
            // In the player's own city the city fee is not charged, so only the neighborhood's own
            // cost is shown.
            costText.text = "" + cost;
            return;
        }

    }

    public void SetImage() {
        

        if (this.parent != null) {
            this.leftIcons.SetActive(false);
            this.currentLeftIcon = null;
            this.currentRightIcon = null;

            // Even and odd childNumber alternate between background children 1 and 2; the player's
            // current neighborhood overrides both with child 3.
            if (this.childNumber % 2 == 0) {
                this.currentBackground = backgrounds.transform.GetChild(1).gameObject;
            }
            else if (this.childNumber % 2 != 0) {
                this.currentBackground = backgrounds.transform.GetChild(2).gameObject;
            }
            if (this.isPlayerCity) this.currentBackground = backgrounds.transform.GetChild(3).gameObject;
        }

        else {
            // Cities use background, left icon and right icon child 0; this right icon is the one
            // Expand and Collapse rotate.
            this.currentBackground = backgrounds.transform.GetChild(0).gameObject;
            this.currentLeftIcon = leftIcons.transform.GetChild(0).gameObject;
            this.currentLeftIcon.SetActive(true);
            this.currentRightIcon = rightIcons.transform.GetChild(0).gameObject;
            this.currentRightIcon.SetActive(true);
        }
        this.currentBackground.SetActive(true);

    }

    public void SetLocked(int levelReq, bool lockedOverride) {
        //do can you afford it and leveled up stuff
        this.isLocked = levelReq > StarPlayerInfo.Instance.m_CurLevel || lockedOverride;
        if (this.isLocked && parent != null) {//if it's locked and not a city
            costIcon.gameObject.SetActive(false);
            currentText.gameObject.SetActive(false);

            // The name is copied onto the locked text variant, child 3, and the cost field shows
            // 'Locked' in grey.
            GameObject temp = text.transform.GetChild(3).gameObject;
            temp.GetComponent<Text>().text = currentText.GetComponent<Text>().text;
            currentText = temp;
            currentText.SetActive(true);

            costObject.SetActive(true);
            costText.gameObject.SetActive(true);
            costText.text = "Locked";
            costText.color = new Color(0.70588235294f, 0.70588235294f, 0.70588235294f);
            return;
        }
        else if (this.isLocked && (this.parent == null)) {
            // Needs the current icons that SetImage set; the city's left icon, right icon and text
            // all switch to their child 1 variants.
            this.currentLeftIcon.SetActive(false);
            this.currentLeftIcon = this.leftIcons.transform.GetChild(1).gameObject;
            this.currentLeftIcon.SetActive(true);

            this.currentRightIcon.SetActive(false);
            this.currentRightIcon = this.rightIcons.transform.GetChild(1).gameObject;
            this.currentRightIcon.SetActive(true);

            currentText.gameObject.SetActive(false);

            GameObject temp = text.transform.GetChild(1).gameObject;
            temp.GetComponent<Text>().text = currentText.GetComponent<Text>().text;
            currentText = temp;
            currentText.SetActive(true);
        }

    }

    //when city expands down
    public void Expand() {
        // Only cities expand.
        if (this.parent != null) {
            return;
        }


        isExpanded = true;
        isTweening = true;

        // The right-icon tween's callback clears isTweening, which OnCitySelected checks so that
        // taps during the animation are ignored.
        gtTweener.AddTween(this.currentRightIcon.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, false).TweenZRotate(0.0f).WithCallback(FinishExpand);

        for (int i = 0; i < holder.transform.childCount; i++) {
            GameObject child = holder.transform.GetChild(i).gameObject;
            child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, child.GetComponent<RectTransform>().anchoredPosition.y);
            // Neighborhood k slides to -(k+1) row heights; with 100-unit rows the first lands at
            // -100 and the third at -300.
            gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(((-1) * (child.GetComponent<StarTravelListEntry>().childNumber + 1) * rectTransform.sizeDelta.y));

            child.SetActive(true);
        }

        // The list grows by one row per neighborhood so the scroll area covers them.
        travelListRectTransform.sizeDelta = new Vector2(travelListRectTransform.sizeDelta.x, travelListRectTransform.sizeDelta.y + (numberOfChildren * rectTransform.sizeDelta.y));

        
        //move rest of the senders down
        int offset = numberOfChildren;
        for (int i = entryNumber + 1; i < travelListRectTransform.childCount; i++) {
            GameObject child = travelListRectTransform.GetChild(i).gameObject;
            child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, child.GetComponent<RectTransform>().anchoredPosition.y);
            // Later cities are placed by absolute position from entryNumber, so the math assumes
            // no other city is expanded; with 3 neighborhoods and 100-unit rows, city 2 moves to
            // -(2+3)*100 = -500.
            gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(((-1) * (child.GetComponent<StarTravelListEntry>().entryNumber + offset) * rectTransform.sizeDelta.y));
        }
        
        
        

    }

    //when city collapsing back up
    public void Collapse() {
        if (this.parent != null) {
            return;
        }

        isExpanded = false;
        isTweening = true;


        // Rotating the right icon to 90 reverses Expand's rotation to 0.
        gtTweener.AddTween(this.currentRightIcon.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, false).TweenZRotate(90.0f).WithCallback(FinishCollapse);

        for (int i = 0; i < holder.transform.childCount; i++) {
            GameObject child = holder.transform.GetChild(i).gameObject;
            child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, child.GetComponent<RectTransform>().anchoredPosition.y);
            // Each neighborhood slides back to 0 and is deactivated by ChildFinishCollapse once
            // its own tween ends.
            gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(0.0f).WithCallback(ChildFinishCollapse, child);
        }

        travelListRectTransform.sizeDelta = new Vector2(travelListRectTransform.sizeDelta.x, travelListRectTransform.sizeDelta.y - (numberOfChildren * rectTransform.sizeDelta.y));

        // With offset 0, each later city returns to -entryNumber row heights, the position
        // AddEntry gave it.
        int offset = 0;
        for (int i = entryNumber + 1; i < travelListRectTransform.childCount; i++) {
            GameObject child = travelListRectTransform.GetChild(i).gameObject;
            child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, child.GetComponent<RectTransform>().anchoredPosition.y);
            gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(((-1) * (child.GetComponent<StarTravelListEntry>().entryNumber + offset) * rectTransform.sizeDelta.y));
        }

    }
    private void FinishExpand(gtEvent e) {
        isTweening = false;
    }

    private void FinishCollapse(gtEvent e) {
        isTweening = false;
    }

    private void ChildFinishCollapse(gtEvent e) {
        // UserData carries the child GameObject that Collapse passed to WithCallback.
        GameObject child = (GameObject)(e.UserData);
        child.SetActive(false);
    }

    protected override void Init() {
        base.Init();
    }

    void Update() {
    }

    
}
