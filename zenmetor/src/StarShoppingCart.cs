/*
 * Shopping-cart popup for the clothing shop. Entries drawn from the "ShoppingCart" object pool are
 * laid out in a column-major grid, each carrying its purchase and an in-cart flag; clicking one
 * toggles the flag and tells the shop to remove or add the item. UpdateCost sums the prices of
 * in-cart entries per currency into totalCosts. OnPurchaseClicked checks those totals against the
 * player's balances, then either sends one combined spend or shows out-of-currency dialogs. Open
 * and Close scale the window in and out.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StarShoppingCart : MonoBehaviour 
{
    /// <summary>
    /// Static initializers run in textual order, so Cash is 0, Prem 1, TC 2 and GC 3; these values
    /// index totalCosts.
    /// </summary>
    public class ShopCurrency
    {
        public static int Cash;
        public static int Prem = Cash + 1;
        public static int TC = Prem + 1;
        public static int GC = TC + 1;
    }

    public StarShopWindow shop;

    public RectTransform cartListRectTransform;

	/// <summary>
	/// GC + 1 gives 4 zero-filled slots, one per currency index.
	/// </summary>
	private List<int> totalCosts = new List<int>(new int[ShopCurrency.GC + 1]);

    private int itemsPerColumn;
    private int rowOffset;
    private int columnOffset;

    public StarClothingListEntry purchaseItemPrefab;

    public GameObject background;
    public GameObject window;

    /// <summary>
    /// Precondition: Start has already copied the grid settings, because itemsPerColumn is used as
    /// a divisor here.
    /// </summary>
    private T AddItem<T>(T prefab, int entryNumber) where T : pellaNo.UI.gtUIObject
    {
        T newObject = StarObjectPool.Instance.GetObjectFromObjectPool<T>(prefab, "ShoppingCart");
        newObject.Start();
        newObject.rectTransform.SetParent(cartListRectTransform);
        newObject.rectTransform.localScale = new Vector2(1, 1);

        newObject.rectTransform.anchoredPosition = Vector2.zero;

        // Column-major layout: entry / itemsPerColumn is the column and entry % itemsPerColumn the
        // row, with rows going downward. With 3 per column, entry 4 sits at column 1, row 1.
        newObject.rectTransform.anchoredPosition = new Vector2((entryNumber / itemsPerColumn) * (newObject.rectTransform.sizeDelta.x + rowOffset), -1 * (entryNumber % itemsPerColumn) * (newObject.rectTransform.sizeDelta.y + columnOffset));

        // Content width covers the columns up to this entry, so entry 4 with 3 per column gives 2
        // columns; Max keeps the width from shrinking.
        float width = ((entryNumber + itemsPerColumn) / itemsPerColumn) * (newObject.rectTransform.sizeDelta.x + rowOffset);
        cartListRectTransform.sizeDelta = new Vector2(Mathf.Max(width, cartListRectTransform.sizeDelta.x), cartListRectTransform.sizeDelta.y);
        return newObject;
    }

    StarClothingListEntry AddClothingItem(StarShopWindow.Purchase clothing, bool owned, int entryNumber)
    {
        StarClothingListEntry newEntry = AddItem(purchaseItemPrefab, entryNumber);

        newEntry.Unselect();

        newEntry.name = clothing.customizationName;
        newEntry.SetSlotName(clothing.slotName);
        newEntry.SetCustomizationName(clothing.customizationName);
        newEntry.SetPrice(clothing.price);
        newEntry.SetIcons(clothing.entry.topLeftIconIndex, clothing.entry.topRightIconIndex);
        newEntry.SetCurrencyImage(clothing.currencyType);

        newEntry.thumbnail.sprite = shop.EmptyIcon;
        // Pooled entries can be reused, so any thumbnail load left running from earlier use is
        // stopped, and the empty icon shows until the new thumbnail arrives.
        newEntry.StopAllCoroutines();
        newEntry.StartCoroutine(newEntry.SetThumbnail(clothing.entry.thumbnailPath));

        newEntry.customizationIndex = clothing.customization.customizationIndex;
        newEntry.SetLocked(false, owned);
        newEntry.SetLevel(0);
        newEntry.SetNew(false);
        newEntry.SetStylePoints(clothing.stylePoints);

        newEntry.SetExclusions(clothing.entry.excludedSlots);

        newEntry.color = clothing.entry.color;

        newEntry.entryNumber = entryNumber;

        // Clears listeners left on a reused pooled entry, so a click fires only this handler.
        newEntry.transform.GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();

        newEntry.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => {
            OnEntryClicked(newEntry, clothing.entry, shop.ShopListRectTransform, shop.CurrentItems);
        });

        newEntry.GetComponent<StarShoppingCartListEntry>().purchase = clothing;
        newEntry.GetComponent<StarShoppingCartListEntry>().SetInCart(true);

        return newEntry;
    }

    public void OnEntryClicked(StarClothingListEntry cartEntry, StarClothingListEntry shopEntry, RectTransform shopTransform, List<string> shopCurrentItems)
    {

        // Toggles the entry. Removing it asks the shop to close the item, adding it passes the
        // item to the shop's entry-click handler, and costs are recomputed after the shop call
        // either way.
        StarShoppingCartListEntry shoppingCartEntryScript = cartEntry.GetComponent<StarShoppingCartListEntry>();

        if (shoppingCartEntryScript.InCart())
        {
            shoppingCartEntryScript.SetInCart(false);
            shop.OnCloseClicked(shopEntry, true, true);

            UpdateCost();
        }
        else
        {
            shoppingCartEntryScript.SetInCart(true);
            shop.OnEntryClicked(shopEntry, shopTransform, shopCurrentItems);

            UpdateCost();


        }
    }

	public void OnPurchaseClicked()
	{
		// Cash, premium and TC balances must each cover their cart totals before anything is
		// bought.
		if (StarPlayerInfo.Instance.m_Cash >= totalCosts[ShopCurrency.Cash] && StarPlayerInfo.Instance.m_Prem >= totalCosts[ShopCurrency.Prem] && StarPlayerInfo.Instance.m_ThirdCurrency >= totalCosts[ShopCurrency.TC])
        {
            List<Pair<int, int>> purchaseCosts = new List<Pair<int, int>>();
            List<string> customizationNames = new List<string>();

		    // Only children still marked in cart are bought, all in one SpendCost call that uses
		    // the shop's callback.
		    for (int i = 0; i < cartListRectTransform.childCount; i++)
            {
                var entry = cartListRectTransform.GetChild(i).GetComponent<StarShoppingCartListEntry>();
                if (!entry.InCart())
                    continue;

                purchaseCosts.Add(shop.GetPurchaseCost(entry.purchase));
                customizationNames.Add(entry.purchase.customizationName);
            }

		    StarPlayerInfo.Instance.SpendCost(purchaseCosts, new RestPurchase.Purchase(shop.OnPurchaseCallbackAll), customizationNames, null, false);
		}
		else if (StarPlayerInfo.Instance.m_ThirdCurrency < totalCosts[ShopCurrency.TC])
		{
		}
		else
		{
            // Reached when TC is covered but cash or premium is short. When both are short, the
            // premium dialog is set up before the cash one.
            if (StarPlayerInfo.Instance.m_Cash < totalCosts[ShopCurrency.Cash] && StarPlayerInfo.Instance.m_Prem < totalCosts[ShopCurrency.Prem])
			{
                StarInterstitialAds.SendPlacement_InsufficientFundsHC();
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("prem", totalCosts[ShopCurrency.Prem]), StarPlayerInfo.Instance.m_Prem);
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("cash", totalCosts[ShopCurrency.Cash]), StarPlayerInfo.Instance.m_Cash);
			}
			else if (StarPlayerInfo.Instance.m_Cash < totalCosts[ShopCurrency.Cash])
			{
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("cash", totalCosts[ShopCurrency.Cash]), StarPlayerInfo.Instance.m_Cash);
			}
			else if (StarPlayerInfo.Instance.m_Prem < totalCosts[ShopCurrency.Prem])
			{
                StarInterstitialAds.SendPlacement_InsufficientFundsHC();
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("prem", totalCosts[ShopCurrency.Prem]), StarPlayerInfo.Instance.m_Prem);
			}
		}
	}

    public void OnKeepLookingClicked()
    {
        Close();
    }

    public void OnTakeOffClicked()
    {
        shop.OnTakeOffClicked(null);
    }

	/// <summary>
	/// Recomputes from scratch: every slot is zeroed, then each in-cart entry's displayed price is
	/// added to the slot of its currency type. The price text must therefore parse as an integer,
	/// and currencyType must be 0 to 3.
	/// </summary>
	public void UpdateCost()
	{
		for (int i = 0; i < totalCosts.Count; i++)
		{
			totalCosts[i] = 0;
		}
		for (int i = 0; i < cartListRectTransform.childCount; i++)
		{
			StarClothingListEntry entry = cartListRectTransform.GetChild(i).GetComponent<StarClothingListEntry>();
			if (!entry.GetComponent<StarShoppingCartListEntry>().InCart())
				continue;
			totalCosts[entry.currencyType] += int.Parse(entry.price.text);
		}
	}

	/// <summary>
	/// Copies grid spacing from the shop; AddItem relies on these values.
	/// </summary>
	void Start() 
	{
        itemsPerColumn = shop.ItemsPerColumn;
        rowOffset = shop.RowOffset;
        columnOffset = shop.ColumnOffset;
	}
	
	void Update() 
	{
		
	}
	
    public void Initialize(int cashCost, int premCost, int unobtaniumCost, pellaNo.Collections.gtHashTable<StarShopWindow.Purchase> purchases, pellaNo.Collections.gtHashTable<StarShopWindow.Purchase> clothingChanges)
	{
        // Clears entries pooled under "ShoppingCart" before the window opens.
        StarObjectPool.Instance.DestroyPool("ShoppingCart");
        Open();
	}

    public void Close()
    {
        // Shrinks the window to zero scale with ease-out over 200; the background is hidden only
        // when the tween finishes, through CloseFinished.
        pellaNo.gtTweener.AddTween(window.GetComponent<pellaNo.UI.gtImage>(), 200, pellaNo.gtTweener.EProgressStyle.EaseOut, false, false).TweenScaleX(0f).TweenScaleY(0f).WithCallback(CloseFinished, null);
    }

    public void CloseFinished(pellaNo.gtEvent unused)
    {
        background.SetActive(false);
    }

    public void Open()
    {
        // The background is shown first, so it is visible while the window scales up to 1.
        background.SetActive(true);
        pellaNo.gtTweener.AddTween(window.GetComponent<pellaNo.UI.gtImage>(), 200, pellaNo.gtTweener.EProgressStyle.EaseOut, false, false).TweenScaleX(1f).TweenScaleY(1f);
    }
}
