using UnityEngine;
using System.Collections;
using pellaNo;
using System.Collections.Generic;
using System;
using System.Globalization;
using pellaNo.Manager;
using UnityEngine.UI;
using pellaNo.UI;
using pellaNo.Objects;
using pellaNo.Collections;
using UnityEngine.EventSystems;

public class DailySpinManager : MonoBehaviour 
{
    public GameObject wheel;
    private bool spinning = false;
    private float initialVelocity = 0.0f;
    private float timeToSpinDown = 0.0f;
    private float currentTime = 0, initialDegrees = 0, targetDegrees = 0;
    private int prizeIndex = 0;
    private int spinPrice = 0;
    private int numberOfSpins = 0;
    private int currentWeek = 0;
    private bool isBoy = false;
    private bool isLoaded = false;
    const int sections = 6;
    private List<SpinSlot> slots = new List<SpinSlot>();
    private SpinSlot defaultSlot = new SpinSlot();
    private string currentTemplate = string.Empty;

    //Savedslots
    private static List<SpinSlot> savedSlots = new List<SpinSlot>();
    private static int savedNumberOfSpins = 0;
    private static string savedTemplate = string.Empty;
    private static bool hasSpin = false;
    private static int savedPrizeIndex = -1;

    public int desiredRevolutions = 1;
    public int spinningTime = 1;

    public GameObject playerObject;
    public GameObject popup, spinAgain;
    public Button spinButton;
    public GameObject wheelLights;
    public GameObject popupNumberBack;
    public Text popupNumberBackText;
    public Image popupRewardImage;
    public List<GameObject> sceneSlots = new List<GameObject>();
    public Text spinAgainText;
    public ParticleSystem rewardParticles;
    public GameObject spotlights;
    public ParticleSystem confetti;
    public int delayOnPopup;
    public GameObject popupIcon;

    private class SpinSlot
    {
        public string name;
        public string type;
        public string itemType;
        public float chance;
        public int templateIndex;
        public string thumbnailPath;

        public Sprite thumbnail;
        public Color slotColor;

        public void ReplaceSlot(SpinSlot rhs)
        {
            this.name = rhs.name;
            this.itemType = rhs.itemType;
            this.type = rhs.type;
            this.chance = rhs.chance;
            this.templateIndex = rhs.templateIndex;
            this.thumbnailPath = rhs.thumbnailPath;
            this.thumbnail = rhs.thumbnail;
            this.slotColor = rhs.slotColor;
        }

        public bool Compare(SpinSlot rhs)
        {
            if (this.name == rhs.name && this.type == rhs.type && this.itemType == rhs.itemType)
                return true;
            return false;
        }

        public void UpdateSlot(GameObject sceneSlot)
        {
            sceneSlot.GetComponent<Image>().color = this.slotColor;
            if (thumbnail != null)
                sceneSlot.transform.GetChild(1).GetComponent<Image>().sprite = this.thumbnail;

            if (sceneSlot.GetComponent<Image>().color == Color.white)
                sceneSlot.transform.GetChild(0).gameObject.SetActive(true);
            else
                sceneSlot.transform.GetChild(0).gameObject.SetActive(false);

            int throwAway = -1;
            string[] finalName = this.name.Split(';');
            if (int.TryParse(finalName[0], out throwAway))
            {
                sceneSlot.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                sceneSlot.transform.GetChild(1).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = finalName[0];
            }
            else
                sceneSlot.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
        }

        public string Print()
        {
            string temp = "\nName - " + this.name +
                "\nType - " + this.type +
                "\nItemType - " + this.itemType +
                "\nChance - " + this.chance;

            return temp;
        }
    }

    Color ParseColor(string colorInfo)
    {
        string[] param = colorInfo.Split(';');
        if (param.Length == 3)
        {
            Color temp = new Color(float.Parse(param[0], CultureInfo.InvariantCulture), float.Parse(param[1], CultureInfo.InvariantCulture), float.Parse(param[2], CultureInfo.InvariantCulture));
            return temp;
        }
        else if (param.Length == 1)
        {
            if (param[0] == "special")
                return Color.white;
            return ColorUtil.ConvertColorNameToColor(param[0]);
        }
        return default(Color);
    }

    private void PickRandomWheelSpot(int index)
    {
        targetDegrees = ((float)(-30 + (60 * index))) + desiredRevolutions * 360 + UnityEngine.Random.Range(0.0f, 1.0f) * 60.0f;
        if(testing)
        {
            targetDegrees = TESTTARGET;
        }
    }

    public void SpinDownToTarget(int index)
    {
        savedPrizeIndex = prizeIndex = index;
        PickRandomWheelSpot(index);

        float currentRotationZ = this.wheel.GetComponent<RectTransform>().eulerAngles.z;

        initialDegrees = currentRotationZ;

        if (targetDegrees < currentRotationZ)
            targetDegrees += 360.0f;
    }

    void PickTemplate()
    {
        currentWeek = 0;
        pellaNo.Manager.SList templateList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash((this.isBoy ? "male_" : "female_") + "daily_login:templates"));
        pellaNo.Manager.SList dateList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash((this.isBoy ? "male_" : "female_") + "daily_login:dates"));
        pellaNo.Manager.SList itemList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash((this.isBoy ? "male_" : "female_") + "daily_login:items"));

        for (int i = 0; i < dateList.numItems; i++)
        {
            if (gtHelpers.IsPastStringDate(dateList[i]))
            {
                currentWeek = i;
                break;
            }
        }

        string value = itemList[currentWeek];

        //If player already owns thing, then roll a new reward
        if (CheckIfPrizeIsOwned(value))
        {
            List<int> tempList = new List<int>();
            for (int i = 1; i < itemList.numItems; i++)
            {
                if (CheckIfPrizeIsOwned(itemList[i]))
                    tempList.Add(i);
            }

            currentWeek = ExclusionaryRandom(templateList, tempList);
        }

        if (currentWeek == -1)
            savedTemplate = this.currentTemplate = templateList[0];
        else
            savedTemplate = this.currentTemplate = templateList[currentWeek];
    }

    int GetPrizeFromList(pellaNo.Manager.SList templateTypes, List<int> previousSelections,int templateIndex)
    {
        SList rewardList = gtVariableTable.ListManager.GetList(gtHelpers.Hash((this.isBoy ? "male_" : "female_") +
            "reward_pool_" + templateTypes[templateIndex] +
            ":items"));

        SList typeWeights = gtVariableTable.ListManager.GetList(gtHelpers.Hash((this.isBoy ? "male_" : "female_") +
            "reward_pool_" + templateTypes[templateIndex] +
            ":weights"));

        List<int> prevSelections = new List<int>();
        prevSelections.AddRange(previousSelections);

        //Creates a list of invalid rewards.
        for (int prizeIndex = 0; prizeIndex < rewardList.numItems; prizeIndex++)
        {
            if (CheckIfPrizeIsOwned(rewardList[prizeIndex]))
                prevSelections.Add(prizeIndex);
        }

        int value = ExclusionaryRandom(rewardList, prevSelections, typeWeights);

        return value;
    }

    bool CheckIfPrizeIsOwned(string prizeName)
    {
        string[] prizeInfo = prizeName.Split(';');
        string itemType = prizeInfo[0];

        if (itemType == "cash")
        {
            return false;
        }
        else if(itemType == "clothing")
        {
            if (StarPlayerInfo.Instance.m_OwnedCustomizations.ContainsKey(gtHelpers.Hash(prizeInfo[1])))
            {
                StarPlayerInfo.Customization custToCheck = new StarPlayerInfo.Customization(prizeInfo[2], prizeInfo[1]);
                custToCheck.customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(isBoy ? "boy" : "girl", custToCheck.slotName, custToCheck.customizationName);
                custToCheck.SetColor(ColorUtil.ConvertColorNameToColor(prizeInfo[3]));
                return StarPlayerInfo.Instance.OwnsCustomization(custToCheck); 
            }
            else
            {
                return false;
            }
        }
        else if(itemType == "energy")
        {
            return false;
        }
        else if(itemType == "prem")
        {
            return false;
        }

        return false;
    }

    void PickPrizes()
    {
        SList templateTypes = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(currentTemplate + ":types"));

        gtHashTable<List<int>> previousSelections = new gtHashTable<List<int>>();

        for (int slotsIndex = 0; slotsIndex < templateTypes.numItems - 1; slotsIndex++)
        {
            slots.Add(new SpinSlot());
        }

        this.defaultSlot = new SpinSlot();

        for (int typeIndex = 0; typeIndex < templateTypes.numItems; typeIndex++)
        {   
            //Add to the previous selections
            if (!previousSelections.ContainsKey(gtHelpers.Hash(templateTypes[typeIndex])))
                previousSelections.Add(gtHelpers.Hash(templateTypes[typeIndex]), new List<int>());

            List<int> listToUse = previousSelections[gtHelpers.Hash(templateTypes[typeIndex])];

            if (templateTypes[typeIndex] == "weekly")
            {
                SList weeklyItems = gtVariableTable.ListManager.GetList(gtHelpers.Hash((isBoy ? "male_" : "female_") + "daily_login:items")); ;
                SpinSlot item = new SpinSlot();

                string[] weeklyReward = weeklyItems[this.currentWeek].Split(';');
                string adjustedName = string.Empty;
                for (int i = 1; i < weeklyReward.Length; i++)
                    adjustedName += weeklyReward[i] + ";";

                item.name = adjustedName;
                item.itemType = weeklyReward[0];
                item.type = templateTypes[typeIndex];
                item.templateIndex = typeIndex;

                item.chance = float.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":1_slots"), typeIndex), CultureInfo.InvariantCulture);
                item.slotColor = ParseColor(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":colors"), typeIndex));

                int index = int.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":positions"), typeIndex));
                StartCoroutine(SetupThumbnail(slots[index], sceneSlots[index], item, "Images/StoreThumbnails/" + (gtHelpers.GetIs2xDevice() ? "sprites_2x/" : "sprites/"), gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash((isBoy ? "male_" : "female_") + "daily_login:thumbnails"), currentWeek)));

                slots[index].ReplaceSlot(item);
                item.UpdateSlot(this.sceneSlots[index]);
            }
            else if (templateTypes[typeIndex] == "default")
            {
                int lastValue = GetPrizeFromList(templateTypes, listToUse, typeIndex);

                SList rewardList = gtVariableTable.ListManager.GetList(gtHelpers.Hash((isBoy ? "male_" : "female_") + "reward_pool_" + templateTypes[typeIndex] + ":items"));
                SpinSlot item = new SpinSlot();

                string[] prize = rewardList[lastValue].Split(';');
                string adjustedName = string.Empty;
                for (int i = 1; i < prize.Length; i++)
                    adjustedName += prize[i] + ";";

                item.name = adjustedName;
                item.itemType = prize[0];
                item.type = templateTypes[typeIndex];
                item.templateIndex = typeIndex;

                item.chance = float.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":1_slots"), typeIndex), CultureInfo.InvariantCulture);
                item.slotColor = ParseColor(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":colors"), typeIndex));
                int index = int.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":positions"), typeIndex));

                StartCoroutine(SetupThumbnail(this.defaultSlot, null, item, "Images/StoreThumbnails/" + (gtHelpers.GetIs2xDevice() ? "sprites_2x/" : "sprites/"), gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash((isBoy ? "male_" : "female_") + "reward_pool_" + templateTypes[typeIndex] + ":thumbnails"), lastValue)));

                this.defaultSlot.ReplaceSlot(item);
            }
            else
            {
                int lastValue = GetPrizeFromList(templateTypes, listToUse, typeIndex);

                int templateIndex = 0;

                while (lastValue == -1 && (templateIndex + typeIndex + 1) < templateTypes.numItems)
                {
                    templateIndex++;
                    if (!previousSelections.ContainsKey(gtHelpers.Hash(templateTypes[typeIndex + templateIndex])))
                        previousSelections.Add(gtHelpers.Hash(templateTypes[typeIndex + templateIndex]), new List<int>());
                    listToUse = previousSelections[gtHelpers.Hash(templateTypes[typeIndex + templateIndex])];
                    lastValue = GetPrizeFromList(templateTypes, listToUse, typeIndex + templateIndex);
                }

                //Every pool is used up: the last one tried gives a prize again, as a similar slot
                if (lastValue == -1)
                    lastValue = GetPrizeFromList(templateTypes, new List<int>(), templateIndex + typeIndex);

                if (lastValue == -1)
                    return;

                SList rewardList = gtVariableTable.ListManager.GetList(gtHelpers.Hash((isBoy ? "male_" : "female_") + "reward_pool_" + templateTypes[templateIndex + typeIndex] + ":items"));
                SpinSlot item = new SpinSlot();

                string[] prize = rewardList[lastValue].Split(';');
                string adjustedName = string.Empty;
                for (int i = 1; i < prize.Length; i++)
                    adjustedName += prize[i] + ";";

                item.name = adjustedName;
                item.itemType = prize[0];
                item.type = templateTypes[templateIndex + typeIndex];
                item.templateIndex = templateIndex + typeIndex;

                item.chance = float.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":1_slots"), templateIndex + typeIndex), CultureInfo.InvariantCulture);
                item.slotColor = ParseColor(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":colors"), templateIndex + typeIndex));
                int index = int.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":positions"), templateIndex + typeIndex));

                StartCoroutine(SetupThumbnail(slots[index], sceneSlots[index], item, "Images/StoreThumbnails/" + (gtHelpers.GetIs2xDevice() ? "sprites_2x/" : "sprites/"), gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash((isBoy ? "male_" : "female_") + "reward_pool_" + templateTypes[templateIndex + typeIndex] + ":thumbnails"), lastValue)));

                slots[index].ReplaceSlot(item);
                item.UpdateSlot(this.sceneSlots[index]);

                //Add to the previous selections
                
                previousSelections[gtHelpers.Hash(templateTypes[templateIndex + typeIndex])].Add(lastValue);
            }
        }
    }

    IEnumerator SetupThumbnail(SpinSlot spinSlot, GameObject sceneSlot, SpinSlot slot, string path, string iconName)
    {
        string bundleName = iconName + "_icon" + (gtHelpers.GetIs2xDevice() ? ".2x" : ".1x");

        StarAssetBundleManager.Instance.unloadAssetBundle(bundleName, true);
        slot.thumbnail = (Sprite)Resources.Load("Images/StoreThumbnailsInBuild/" + (gtHelpers.GetIs2xDevice() ? "sprites_2x/" : "sprites/") + "storeLoadIcon"
                        , typeof(Sprite));
        yield return StarGameManager.Instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(bundleName, false));

        bool thumbnailSet = false;
    
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(bundleName))
        {
            Sprite icon = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(bundleName, iconName);
            if (icon != null)
            {
                thumbnailSet = true;
                slot.thumbnail = icon;

                if(spinSlot != null)
                    spinSlot.ReplaceSlot(slot);

                if(slot != null && sceneSlot != null)
                    slot.UpdateSlot(sceneSlot);
            }
        }

        if (thumbnailSet == false)
        {
            slot.thumbnailPath = path + iconName;
            slot.thumbnail = (Sprite)Resources.Load(slot.thumbnailPath, typeof(Sprite));

            if (slot.thumbnail != null && spinSlot != null)
                spinSlot.ReplaceSlot(slot);

            if (slot.thumbnail != null && sceneSlot != null)
                sceneSlot.transform.GetChild(1).GetComponent<Image>().sprite = slot.thumbnail;
        }
    }

    float GetTotalWeightForRandom(pellaNo.Manager.SList weights)
    {
        float result = 0.0f;

        for (int i = 0; i < weights.numItems; i++)
            result += float.Parse(weights[i], CultureInfo.InvariantCulture);

        return result;
    }

    public bool testing = false;

    int ExclusionaryRandom(pellaNo.Manager.SList rewardList, List<int> excludeList, pellaNo.Manager.SList weights = null)
    {
        if (excludeList.Count >= rewardList.numItems)
            return -1;

        excludeList.Sort();

#if UNITY_EDITOR
        if (testing)
        {
            UnityEngine.Debug.Log("List start :");

            string toPrint = string.Empty;
            for (int i = 0; i < rewardList.numItems; i++)
            {
                toPrint += rewardList[i] + " ";
            }
            UnityEngine.Debug.Log(toPrint);
            UnityEngine.Debug.Log("");
            toPrint = string.Empty;

            UnityEngine.Debug.Log("Exclusion list start :");

            for (int i = 0; i < excludeList.Count; i++)
            {
                toPrint += excludeList[i] + " ";
            }

            UnityEngine.Debug.Log(toPrint);
            UnityEngine.Debug.Log("List end :");
            UnityEngine.Debug.Log("");
        }
#endif

        if (weights == null)
        {
            int rand = UnityEngine.Random.Range(0, rewardList.numItems - excludeList.Count);

            int temp = 0;
            for (int index = 0; index < excludeList.Count; index++)
            {
                if (rand + temp >= excludeList[index])
                    temp++;
            }

            return rand + temp;
        }
        else
        {
            float subtractWeights = 0.0f;

            for (int i = 0; i < rewardList.numItems; i++)
            {
                if (excludeList.Contains(i))
                    subtractWeights += float.Parse(weights[i], CultureInfo.InvariantCulture);
            }

            float randomRange = UnityEngine.Random.Range(0.0f, GetTotalWeightForRandom(weights) - subtractWeights);

#if UNITY_EDITOR
            if (testing)
            {
                UnityEngine.Debug.Log("Rand is " + randomRange);
            }
#endif
            float currentWeight = 0.0f;

            for (int i = 0; i < rewardList.numItems; i++)
            {
                if(!excludeList.Contains(i))
                {
#if UNITY_EDITOR
                    if (testing)
                    {
                        UnityEngine.Debug.Log("i is " + i);
                        UnityEngine.Debug.Log("Current Weight " + currentWeight + " + " + float.Parse(weights[i], CultureInfo.InvariantCulture));
                    }
#endif
                    currentWeight += float.Parse(weights[i], CultureInfo.InvariantCulture);
                    
                    if (randomRange <= currentWeight)
                        return i;
                }
#if UNITY_EDITOR
                if (testing)  UnityEngine.Debug.Log("BOOM");
#endif
            }
        }

        return -1;
    }

    void SetupCharacter()
    {
        GameObject characterObj = isBoy ? this.playerObject.transform.GetChild(0).gameObject : this.playerObject.transform.GetChild(1).gameObject;
        characterObj.SetActive(true);
        StarSpineComponent spine = characterObj.GetComponent<StarSpineComponent>();
        spine.Initialize(string.Empty);
        spine.UpdateCustomizationsAltAtlas(StarPlayerInfo.Instance.m_PlayerCustomizations, string.Empty);
        string animationType = "Idle";
        spine.SetAnimationType(animationType);
    }

	// Use this for initialization
	void Start () 
    {
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDailySpin, "Intro");

        StarGameManager.Instance.SetLastLocation(StarGameManager.Instance.m_Player.m_HomeLocation);

        isBoy = StarPlayerInfo.Instance.m_isBoy;

        SetupCharacter();

        if (savedSlots.Count == 0)
        {
            PickTemplate();
            PickPrizes();
        }
        else
        {
            slots = savedSlots;
            currentTemplate = savedTemplate;
            numberOfSpins = savedNumberOfSpins;
            prizeIndex = savedPrizeIndex;
            if(!hasSpin)
            {
                //hide spin button
                isLoaded = false;
                //show reward popup
                this.PopupClosed(null);
                this.spinButton.enabled = false;
                this.spinButton.GetComponent<Animator>().SetBool("spinButtonHide", true);
            }
            else
                isLoaded = true;

            for (int i = 0; i < slots.Count; i++)
                slots[i].UpdateSlot(sceneSlots[i]);
        }

        UpdateSlotChances();

        GameObject characterObj = isBoy ? this.playerObject.transform.GetChild(0).gameObject : this.playerObject.transform.GetChild(1).gameObject;

        for (int i = 0; i < slots.Count; i++)
        {
            string itemType = slots[i].itemType;
            string[] finalName = slots[i].name.Split(';');

            if (itemType == "clothing" && slots[i].type == "weekly")
            {
                StarPlayerInfo.Customization weeklyCust = new StarPlayerInfo.Customization(finalName[1], finalName[0]);
                weeklyCust.customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(isBoy ? "boy" : "girl", weeklyCust.slotName, weeklyCust.customizationName);
                weeklyCust.SetColor(ColorUtil.ConvertColorNameToColor(finalName[2]));
                characterObj.GetComponent<StarCustomizationOverride>().girlOverrideCustomizations.Add(weeklyCust);
                characterObj.GetComponent<StarCustomizationOverride>().boyOverrideCustomizations.Add(weeklyCust);
                characterObj.GetComponent<StarCustomizationOverride>().OverrideCustomizations(characterObj.GetComponent<StarSpineComponent>(), StarPlayerInfo.Instance.m_PlayerCustomizations, null);
            }
        }

        DebugPrintWheel();
	}

    public float targetFPS = 1.0f;

    //Debug
    public bool spinWheel = false;
    public float degrees = 0.0f;
    public AnimationCurve test;
    public float TESTTARGET = 0.0f;

    // Update is called once per frame
    void Update () 
    {
        if(spinning == true)
            this.UpdateWheelVelocity();

        if (spinWheel)
        {
            spinWheel = false;
            SpinWheel();
        }
    }

    void UpdateWheelVelocity()
    {
        if (this.currentTime >= this.timeToSpinDown)
        {
            this.spinning = false;
            StartCoroutine(ShowThanksPopup());
            return;
        }

        float previousDegrees = this.degrees;

        this.degrees = this.initialDegrees + (this.targetDegrees - this.initialDegrees) * 
            this.test.Evaluate(this.currentTime/ (this.timeToSpinDown));

        this.currentTime += 1.0f;

        this.wheel.GetComponent<RectTransform>().eulerAngles = new Vector3(this.wheel.GetComponent<RectTransform>().eulerAngles.x, this.wheel.GetComponent<RectTransform>().eulerAngles.y, this.degrees);
        FancyTickAnimation(previousDegrees, this.degrees);
    }

    void FancyTickAnimation(float previousDegrees, float newDegrees)
    {
        previousDegrees = previousDegrees % 60;
        newDegrees = newDegrees % 60;

        if (previousDegrees < 27.0f && newDegrees >= 27.0f)
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDailySpin, null);
        }
    }

    void GivePrize()
    {
        string itemType = slots[prizeIndex].itemType;
        string[] prize = slots[prizeIndex].name.Split(';');
        if (itemType == "clothing")
        {
            StarPlayerInfo.Customization cust = new StarPlayerInfo.Customization(prize[1], prize[0]);
            cust.customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(isBoy ? "boy" : "girl", cust.slotName, cust.customizationName);
            cust.SetColor(ColorUtil.ConvertColorNameToColor(prize[2]));

            if (StarPlayerInfo.Instance.m_OwnedCustomizations.ContainsKey(gtHelpers.Hash(prize[0])))
                StarPlayerInfo.Instance.m_OwnedCustomizations[gtHelpers.Hash(prize[0])].Add(cust);
            else
            {
                StarPlayerInfo.Instance.m_OwnedCustomizations[gtHelpers.Hash(prize[0])] = new List<StarPlayerInfo.Customization>();
                StarPlayerInfo.Instance.m_OwnedCustomizations[gtHelpers.Hash(prize[0])].Add(cust);
            }
            StarAnalyticsEvents.ItemSourceEvent("clothing", "daily_spin", numberOfSpins == 0 ? "daily_spin_free" : "daily_spin_paid", cust.customizationName, 1);
        }
        else
        {
            StarGameManager.Instance.m_Player.Reward(itemType, int.Parse(prize[0]));
            StarAnalyticsEvents.SourceEvent(itemType, "daily_spin", numberOfSpins == 0 ? "daily_spin_free" : "daily_spin_paid", int.Parse(prize[0]));
        }

        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDailySpin, "RewardSwitch");
    }

    void ResetWheel()
    {
        //reset wheel isLoaded
	        isLoaded = false;
            savedPrizeIndex = -1;
            hasSpin = false;
            savedSlots = this.slots;
            this.timeToSpinDown = (float)spinningTime * targetFPS;
            this.degrees = this.wheel.GetComponent<RectTransform>().eulerAngles.z;
            this.currentTime = 0.0f;
    }

    void SpinWheel()
    {
        spinning = true;
        this.timeToSpinDown = (float)spinningTime * targetFPS;
        SpinDownToTarget(GetCurrentPrizeIndex());
    }

    void UpdatePrizes()
    {
        int minIndex = int.MaxValue, slotIndex = -1;

        SList templateTypes = gtVariableTable.ListManager.GetList(gtHelpers.Hash(currentTemplate + ":types"));

        for (int i = 0; i < slots.Count; i++)
        {
            for (int j = 0; j < templateTypes.numItems - 1; j++)
            {
                if (slots[i].type == templateTypes[j])
                {
                    if (!slots[i].Compare(slots[prizeIndex]))
                    {
                        if (minIndex > j)
                        {
                            if (slots[i].itemType != "prem")
                            {
                                minIndex = j;
                                slotIndex = i;
                            }
                        }
                    }
                }
            }
        }

        //This means that all the items in that specific section are the same
        if (slotIndex == -1)
        {
            allItemsSame = true;
            for (int i = 0; i < slots.Count; i++)
            {
                for (int j = 0; j < templateTypes.numItems - 1; j++)
                {
                    if (slots[i].itemType != "prem")
                        slotIndex = i;
                }
            }
        }
        else
        {
            allItemsSame = false;
        }

        if (slotIndex == -1)
            return;

        if (allItemsSame)
            slotIndex = -1;

        PlaySlotChangeAnimation(prizeIndex, slotIndex);
    }

    bool allItemsSame = false;
    void PlaySlotChangeAnimation(int previousSlotIndex, int newSlotIndex)
    {
        for (int i = 0; i < slots.Count; i++)
        {
            if (slots[prizeIndex].Compare(slots[i]) && i != prizeIndex)
            {
                //Shrink a second Slot
                if(slots[i].Compare(defaultSlot) == false)
                    gtTweener.AddTween(sceneSlots[i].GetComponent<gtImage>(), 300, gtTweener.EProgressStyle.Linear, false, false).
                        TweenScaleX(0);
            }
        }

        if(slots[prizeIndex].Compare(defaultSlot) == false)
        gtTweener.AddTween(sceneSlots[previousSlotIndex].GetComponent<gtImage>(), 300, gtTweener.EProgressStyle.Linear, false, false).
           TweenScaleX(0).WithCallback(FinishSlotChangeAnimation, newSlotIndex);
    }

    void FinishSlotChangeAnimation(gtEvent e)
    {
        int index = (int)e.UserData;

        for (int i = 0; i < slots.Count; i++)
        {
            if (slots[prizeIndex].Compare(slots[i]) && i != prizeIndex)
            {
                if (slots[i].Compare(defaultSlot) == false)
                    gtTweener.AddTween(sceneSlots[i].GetComponent<gtImage>(), 300, gtTweener.EProgressStyle.Linear, false, false).
                        TweenScaleX(0.53f);

                if (index == -1)
                    slots[i].ReplaceSlot(this.defaultSlot);
                else
                    slots[i].ReplaceSlot(slots[index]);
            }
        }

        if (slots[prizeIndex].Compare(defaultSlot) == false)
        gtTweener.AddTween(sceneSlots[prizeIndex].GetComponent<gtImage>(), 300, gtTweener.EProgressStyle.Linear, false, false).
           TweenScaleX(0.53f);

        if (index == -1)
            slots[prizeIndex].ReplaceSlot(this.defaultSlot);
        else
            slots[prizeIndex].ReplaceSlot(slots[index]);

        for (int i = 0; i < slots.Count; i++)
        {
            slots[i].UpdateSlot(sceneSlots[i]);
        }

        UpdateSlotChances();
    }

    void UpdateSlotChances()
    {
        List<SpinSlot> similarSlots = GetSimilarSlots();

        for (int i = 0; i < similarSlots.Count; i++)
        {
            string chance = pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(currentTemplate + ":" + similarSlots.Count + "_slots"), similarSlots[i].templateIndex);
            similarSlots[i].chance = float.Parse(chance, CultureInfo.InvariantCulture) / similarSlots.Count;
        }
    }

    List<SpinSlot> GetSimilarSlots()
    {
        int possibleDupe = -1;

        for (int i = 0; i < slots.Count; i++)
        {
            for (int j = i + 1; j < slots.Count; j++)
            {
                if (slots[i].Compare(slots[j]))
                    possibleDupe = i;
            }
        }

        List<SpinSlot> returnList = new List<SpinSlot>();

        if (possibleDupe != -1)
        {
            for (int i = 0; i < slots.Count; i++)
            {
                if (slots[i].Compare(slots[possibleDupe]))
                    returnList.Add(slots[i]);
                    
            }
        }

        return returnList;
    }

    float GetTotalChance()
    {
        float totalChance = 0;
        for (int i = 0; i < slots.Count; i++)
        {
            totalChance += slots[i].chance;
        }

        return totalChance;
    }

    int GetCurrentPrizeIndex()
    {
        if (isLoaded && savedPrizeIndex != -1)
        {
            return savedPrizeIndex;
        }

        float rand = UnityEngine.Random.Range(0.0f, GetTotalChance());
        float currentChancePercentage = 0.0f;

        for (int i = 0; i < slots.Count; i++)
        {
            currentChancePercentage += slots[i].chance;
            if (rand <= currentChancePercentage)
                return i;
        }

        return -1;
   }

    void UpdateSpinPrice()
    {
        SList priceList = gtVariableTable.ListManager.GetList(gtHelpers.Hash("daily_login_prices:cost"));
        spinPrice = int.Parse(priceList[System.Math.Min(numberOfSpins, priceList.numItems - 1)]);
        spinAgainText.text = "x" + spinPrice;
    }

    void DebugPrintWheel()
    {
        string temp = string.Empty;
        for (int i = 0; i < slots.Count; i++)
        {
            temp = "Wheel currently looks like: ";
            temp += "\nSlot " + i + ": " + slots[i].Print();
        }
    }

    IEnumerator ShowThanksPopup()
    {
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDailySpin, "Reward!");
        confetti.Play();
        sceneSlots[prizeIndex].GetComponent<Animator>().SetBool("gotPrize", true);
        wheelLights.GetComponent<Animator>().SetBool("wheelSpinning", false);

        yield return new WaitForSeconds(delayOnPopup);
        rewardParticles.Play();
        popupRewardImage.sprite = slots[prizeIndex].thumbnail;

        string[] finalName = slots[prizeIndex].name.Split(';');
        int throwAway;

        if (int.TryParse(finalName[0], out throwAway))
        {
            this.popupNumberBack.SetActive(true);
            this.popupNumberBackText.text = finalName[0];
            this.popupIcon.SetActive(false);
        }
        else
        {
            this.popupIcon.SetActive(true);
            this.popupNumberBack.SetActive(false);
        }

        gtTweener.AddTween(popup.GetComponent<gtImage>(), 100, gtTweener.EProgressStyle.Linear, false, false).
           TweenScaleX(1.0f).TweenScaleY(1.0f);

        thanksHandled = false;
        BackKeyManager.Instance.AddToStack(this.popup, OnThanksClicked);
    }

    private bool thanksHandled = false;

    public void OnThanksClicked()
    {
        if (thanksHandled)
            return;
        thanksHandled = true;

        gtTweener.AddTween(popup.GetComponent<gtImage>(), 100, gtTweener.EProgressStyle.Linear, false, false).
           TweenScaleX(0.0f).TweenScaleY(0.0f).WithCallback(PopupClosed); 

        GivePrize();
        UpdateSpinPrice();
        numberOfSpins++;
        savedNumberOfSpins = numberOfSpins;
        UpdatePrizes();
        ResetWheel();
        DebugPrintWheel();
        wheelLights.GetComponent<Animator>().SetBool("prizeOver", true);
        this.spotlights.GetComponent<Animator>().SetBool("spinStarted", false);
        sceneSlots[prizeIndex].GetComponent<Animator>().SetBool("gotPrize", false);
    }

    public void PopupClosed(gtEvent e)
    {
        gtTweener.AddTween(spinAgain.GetComponent<gtImage>(), 100, gtTweener.EProgressStyle.Linear, false, true).TweenXRect(0.0f);
        BackKeyManager.Instance.RemoveFromStack(this.popup);
    }

    public void OnSpinAgainClicked()
    {
        if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("prem"), spinPrice))
        {
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("prem"), spinPrice, null, string.Empty, null, false);
            hasSpin = true;
            gtTweener.AddTween(spinAgain.GetComponent<gtImage>(), 100, gtTweener.EProgressStyle.Linear, false, true).
                        TweenXRect(-1835.0f);
            spinButton.enabled = true;
            spinButton.GetComponent<Animator>().SetBool("spinButtonHide", false);
            wheelLights.GetComponent<Animator>().SetBool("prizeOver", false);
            StarAnalyticsEvents.SinkEvent("prem", "daily_spin", "daily_spin_week_" + currentWeek, "daily_spin_spin_" + numberOfSpins, spinPrice, "self");
        }
    }

    public void OnLeaveClicked()
    {
        savedSlots.Clear();

        if(StarServerEndpoint.GetServerConfigValue("DISABLE_DAILY_REDRESS") != "TRUE")
        {
            StarGameManager.Instance.m_Player.RedressPlayer();
            StarGameManager.Instance.SetLastLocation(StarGameManager.Instance.m_Player.m_HomeLocation);
        }

        StarGameManager.Instance.LoadLastSaveLocation();
    }

    public void OnSpinButtonClicked()
    {
        if (numberOfSpins == 0) StarPlayerInfo.Instance.UpdateRedressTime();
        spinButton.enabled = false;
        spinButton.GetComponent<Animator>().SetBool("spinButtonHide", true);
        wheelLights.GetComponent<Animator>().SetBool("wheelSpinning", true);
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnButton, "DailySpin");
        this.spinWheel = true;
    }

    public void OnInfoButtonClicked()
    {
        gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.FillInString("%daily_spin_info_title%"),
            gtVariableTable.FillInString("%daily_spin_info_body%"), -1, -1.0f, null);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }
}
