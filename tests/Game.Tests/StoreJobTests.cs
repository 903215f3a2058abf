// The store jobs (shared/maps/jobs.md rows 37-42), each through the game's own classes on the booted game and the
// stand-ins: the clothing store, the daily spin, weekend events, one-time sales, in-app purchases, free gems and ads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using StoreBilling;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class StoreJobTests
    {
        readonly GameFixture game;

        public StoreJobTests(GameFixture fixture)
        {
            game = fixture;
        }

        static string DialogTitle { get { return StarDialogManager.Instance.titleText.text; } }

        // The store lists the packs, paid or not. Unpaid, a tapped pack's purchase is cancelled, no gems come and nothing
        // is owned; paid (a test alone), the store grants it and the game sends the receipt to the receipt validation,
        // which validates none on this machine: still no gems, the receipt kept unconsumed. Restoring finds nothing more.
        [Fact]
        public void InAppPurchaseGrantsNoGemsUnlessTheReceiptIsValidated()
        {
            string sku = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("iap_prem:iap_id"), 0);
            int prem = StarPlayerInfo.Instance.m_Prem;
            StarIAPValidator.Instance.ValidateProducts();
            Assert.True(game.RunUntil(() => AIAPManager.Instance.ValidProducts.ContainsKey(sku), 5f));
            // The gem store, opened as the out-of-currency popup opens it, and its first pack tapped.
            string from = Application.loadedLevelName;
            StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.GEMS;
            pellaNo.Manager.gtGameManager.StartSceneTransition("iap_store");
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "iap_store" && GameFixture.InLocation, 30f), "no gem store");
            var store = UnityEngine.Object.FindObjectOfType<StarIAPController>();
            store.iapOptionContainer.GetComponentInChildren<StarIAPOption>().OnClickOption();
            Assert.Equal(gtVariableTable.GetString("iap_processingtitle"), DialogTitle);
            Assert.True(game.RunUntil(() => StarDialogManager.Instance.mainText.text == gtVariableTable.GetString("iap_cancelled"), 5f));
            Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
            Assert.Empty(BillingService.GetOwned());

            BillingService.SetPaidForTests(true);
            try
            {
                StarIAPValidator.Instance.AttemptPurchase(sku);
                Assert.True(game.RunUntil(() => DialogTitle == gtVariableTable.GetString("iap_receivedtitle"), 5f));
                Assert.Contains(StarIAPValidator.Instance.PendingReceipts, r => r.ProductID == sku && r.ValidationAttempts == 1);
                game.RunUntil(() => false, 1f);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
                Assert.Contains(BillingService.GetOwned(), p => p.Sku == sku);

                store.RestoreItems();
                game.RunUntil(() => false, 0.5f);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
            }
            finally
            {
                // The player taps the received dialog's okay: it stays open otherwise, holding the scene's camera as a HUD camera.
                if (StarDialogManager.Instance.isOpened) StarDialogManager.Instance.OnClickCenter();
                BillingService.SetPaidForTests(false);
                foreach (var p in BillingService.GetOwned()) BillingService.Consume(p.Token);
                StarIAPValidator.Instance.PendingReceipts.Clear();
                AIAPManager.Instance.PendingReceipts.Clear();
                AIAPManager.Instance.ValidProducts.Clear();
                pellaNo.Manager.gtGameManager.StartSceneTransition(from);
                game.RunUntil(() => Application.loadedLevelName == from && GameFixture.InLocation, 30f);
            }
        }

        // The player's own store, opened as the HUD opens it: the instruments tab opens; the faces tab's hair sub-tab lists
        // the shipped hairs (gems) and hair colours (cash) with their prices. A long hairstyle and black hair picked, Done
        // with too few gems shows the unpaid-items dialog, then the out-of-currency popup, and nothing is charged; with
        // enough, exactly the prices are taken, both are owned and worn, and the game goes back to the location.
        [Fact]
        public void ClothingStoreSellsAHairstyleAndHairColourThatThePlayerThenWears()
        {
            var info = StarPlayerInfo.Instance;
            int hairs = gtHelpers.Hash("hairs"), colors = gtHelpers.Hash("hairs_colors"), prem = info.m_Prem, cash = info.m_Cash, style = info.m_CurStyle;
            var black = new Color(0f, 0f, 0f);
            var worn = new List<StarPlayerInfo.Customization>();
            foreach (int key in info.m_PlayerCustomizations.Keys) worn.Add(info.m_PlayerCustomizations[key]);
            Func<int> ownedHairs = () => info.m_OwnedCustomizations[hairs] == null ? 0 : info.m_OwnedCustomizations[hairs].FindAll(c => c.customizationIndex == 1).Count;
            Func<int> ownedBlack = () => info.m_OwnedColors[colors] == null ? 0 : info.m_OwnedColors[colors].FindAll(c => c.GetColor() == black).Count;
            int hairsBefore = ownedHairs(), blackBefore = ownedBlack();
            string from = Application.loadedLevelName;
            StarGameManager.openStore(null);
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "store" && GameFixture.InLocation, 30f), "no store");
            var shop = UnityEngine.Object.FindObjectOfType<StarShopWindow>();
            try
            {
                Assert.All(shop.tabs, t => Assert.Same(SceneCamera.Instance, t.sceneCamera));
                shop.tabs[5].GetComponent<Button>().onClick.Invoke();
                Assert.True(shop.tabs[5].isSelected);
                shop.tabs[0].GetComponent<Button>().onClick.Invoke();
                StarClothingListEntry[] listed = null, listedColors = null;
                Assert.True(game.RunUntil(() => (listed = shop.shopList.GetComponentsInChildren<StarClothingListEntry>()).Length == 2
                    && (listedColors = shop.shopListColors.GetComponentsInChildren<StarClothingListEntry>()).Length == 2, 5f), "hairs not listed");
                Assert.Equal(new[] { "short:10", "long:10" }, Array.ConvertAll(listed, e => e.customizationName + ":" + e.price.text));
                Assert.All(listedColors, e => Assert.Equal("50", e.price.text));
                var hair = Array.Find(listed, e => e.customizationName == "long");
                var color = Array.Find(listedColors, e => e.color == black);
                hair.transform.GetChild(0).GetComponent<Button>().onClick.Invoke();
                color.transform.GetChild(0).GetComponent<Button>().onClick.Invoke();

                info.SetCurrency(gtHelpers.Hash("prem"), 5);
                info.SetCurrency(gtHelpers.Hash("cash"), 80);
                shop.OnDoneClicked();
                Assert.Equal(gtVariableTable.GetString("store_unpaid_title"), DialogTitle);
                StarDialogManager.Instance.OnClickRight();
                var popup = StarDialogManager.Instance.m_NeedCurrencyPopup;
                Assert.True(popup.gameObject.activeSelf, "no popup");
                // It offers the smallest gem pack that covers the shortfall.
                Assert.Equal(20, ((pellaNo.Manager.ChatCostItem)typeof(StarIAPOption).GetField("reward", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(popup.optionA)).costValue);
                popup.HidePopup();
                Assert.Equal(5, info.m_Prem);
                Assert.Equal(80, info.m_Cash);
                Assert.Equal(hairsBefore, ownedHairs());
                Assert.Equal(blackBefore, ownedBlack());

                info.SetCurrency(gtHelpers.Hash("prem"), 50);
                shop.OnDoneClicked();
                StarDialogManager.Instance.OnClickRight();
                Assert.Equal(40, info.m_Prem);
                Assert.Equal(30, info.m_Cash);
                Assert.True(game.RunUntil(() => info.m_CurStyle == style + 4, 10f), "no style points");
                Assert.Equal(hairsBefore + 1, ownedHairs());
                Assert.Equal(blackBefore + 1, ownedBlack());
                Assert.Equal(1, info.m_PlayerCustomizations[hairs].customizationIndex);
                Assert.Equal(black, info.m_PlayerCustomizations[colors].GetColor());
                Assert.True(game.RunUntil(() => Application.loadedLevelName == from && GameFixture.InLocation, 30f), "not back from the store");
            }
            finally
            {
                info.m_PlayerCustomizations.Clear();
                foreach (var c in worn) info.m_PlayerCustomizations.Add(gtHelpers.Hash(c.slotName), c);
                if (info.m_OwnedCustomizations[hairs] != null)
                    while (ownedHairs() > hairsBefore) info.m_OwnedCustomizations[hairs].Remove(info.m_OwnedCustomizations[hairs].FindLast(c => c.customizationIndex == 1));
                if (info.m_OwnedColors[colors] != null)
                    while (ownedBlack() > blackBefore) info.m_OwnedColors[colors].Remove(info.m_OwnedColors[colors].FindLast(c => c.GetColor() == black));
                info.SetCurrency(gtHelpers.Hash("prem"), prem);
                info.SetCurrency(gtHelpers.Hash("cash"), cash);
                if (Application.loadedLevelName != from) pellaNo.Manager.gtGameManager.StartSceneTransition(from);
                game.RunUntil(() => Application.loadedLevelName == from && GameFixture.InLocation, 30f);
            }
        }

        // A weekend event that the REST server's files folder schedules (weekend_events.csv, from a day ago to a day on),
        // once the first quest is done (it opens weekend events): a sync brings it, the game acks it with no failure and
        // it is current; in a location, the HUD pops up its menu; gems spent count toward it, and the first reward, once
        // reached, is claimed from the menu's first reward panel.
        [Fact]
        public void WeekendEventThatTheServerSchedulesComesBySyncPopsUpAndItsRewardIsClaimed()
        {
            // Done before the event is scheduled: no sync of the quest's path brings it.
            game.FinishTheFirstQuest();
            var events = StarEventManager.Instance;
            var saves = StarPlayerInfo.Instance.m_WeekendEvents.events;
            var saved = new List<PlayerSave.WeekendEvent>(saves);
            int prem = StarPlayerInfo.Instance.m_Prem, cash = StarPlayerInfo.Instance.m_Cash;
            string from = Application.loadedLevelName, root = Path.Combine(Path.GetTempPath(), "events" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            DateTime now = DateTime.UtcNow;
            File.WriteAllText(Path.Combine(root, "weekend_events.csv"),
                "weekend_gems," + now.AddDays(-1).ToString("yyyy-MM-dd HH:mm") + "," + now.AddDays(1).ToString("yyyy-MM-dd HH:mm") + "\n");
            Environment.SetEnvironmentVariable("REST_SERVER_FILES", root);
            try
            {
                saves.Clear();
                StarGameManager.Instance.DemandSave(true);
                Assert.True(game.RunUntil(() => saves.Count == 1 && saves[0].name == "weekend_gems", 20f), "no event from the sync");
                game.RunUntil(() => false, 1f);
                Assert.False(StarDialogManager.Instance.isOpened && StarDialogManager.Instance.mainText.text.StartsWith("Ack Fail"), "ack failed");
                Assert.True(game.RunUntil(() => events.GetCurrentEvent() != null, 3f), "no event");
                EnterLocation("restaurant_starbeans");
                Assert.True(game.RunUntil(() => StarEventMenu.Instance != null, 5f), "no event menu");
                Assert.True(StarHudScript.Instance.m_EventButton.activeSelf);
                // Its avatar, dressed as the player.
                Assert.NotNull(StarEventMenu.Instance.AvatarMarker.GetComponent<StarCustomizationOverride>());
                var reward = StarEventMenu.Instance.FirstRewardObject.GetComponent<StarEventMenuReward>();
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), 10);
                StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("prem"), 6, null);
                Assert.True(game.RunUntil(() => reward.ClaimRewardButton.activeSelf, 2f), "nothing to claim");
                reward.OnClaimRewardClick();
                Assert.Equal(4 + 10, StarPlayerInfo.Instance.m_Prem);
                Assert.False(events.HaveOneOrMoreUnclaimedRewardsForCurrentEvent());
                StarEventMenu.Instance.OnOkayButton();
            }
            finally
            {
                Environment.SetEnvironmentVariable("REST_SERVER_FILES", null);
                Directory.Delete(root, true);
                saves.Clear();
                saves.AddRange(saved);
                events.ClearCachedEvent();
                events.ResetAutoPopupTimers();
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), prem);
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), cash);
                EnterLocation(from);
            }
        }

        // In a location, the shipped pack for game cash, restarted on the console, shows on the HUD's event button with
        // its time left, and a tap on the button pops up its menu: too little cash is refused with the out-of-currency
        // popup, enough buys it once, pays its gems, and it is no longer offered.
        [Fact]
        public void OneTimeSalePackIsOfferedOnTheHudAndBoughtWithCash()
        {
            int cash = StarPlayerInfo.Instance.m_Cash, prem = StarPlayerInfo.Instance.m_Prem;
            string from = Application.loadedLevelName;
            try
            {
                game.Submit("onetimesale starter_pack");
                EnterLocation("restaurant_starbeans");
                var hud = StarHudScript.Instance;
                Assert.True(game.RunUntil(() => hud.m_EventButton.activeSelf, 15f), "no event button");
                Assert.Matches(@"^59m \d+s$", hud.m_EventButton_TimerText.text);
                hud.m_EventButton.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.True(game.RunUntil(() => StarOneTimeSaleMenu.Instance != null, 3f), "no sale menu");
                var menu = StarOneTimeSaleMenu.Instance;
                Assert.Equal("20", menu.FirstRewardObject.GetComponent<StarOneTimeSaleMenuReward>().PrimaryCashRewardText.text);

                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), 60);
                menu.OnBuyButton();
                Assert.True(menu.BuyButton.interactable);
                Assert.True(StarDialogManager.Instance.m_NeedCurrencyPopup.gameObject.activeSelf, "no popup");
                StarDialogManager.Instance.m_NeedCurrencyPopup.HidePopup();
                Assert.Equal(60, StarPlayerInfo.Instance.m_Cash);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);

                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), 160);
                menu.OnBuyButton();
                Assert.Equal(60, StarPlayerInfo.Instance.m_Cash);
                Assert.Equal(prem + 20, StarPlayerInfo.Instance.m_Prem);
                Assert.True(game.RunUntil(() => menu == null && !hud.m_EventButton.activeSelf, 3f), "still offered");
            }
            finally
            {
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), cash);
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), prem);
                EnterLocation(from);
            }
        }

        // A location HUD's top bar: its cash text follows the player's cash, and its cash button opens the iap store on
        // its cash tab.
        [Fact]
        public void TopBarShowsTheCashAndItsCashButtonOpensTheCashStore()
        {
            int cash = StarPlayerInfo.Instance.m_Cash;
            string from = Application.loadedLevelName;
            try
            {
                EnterLocation("downtown");
                var top = GameObject.Find("TopHudObject").GetComponent<StarTopHud>();
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), cash + 25);
                Assert.True(game.RunUntil(() => top.cashText.text.text == StarUtilities.FormatNumber(cash + 25, false), 5f), "cash not shown");
                StarGameManager.Instance.iapStoreContext = -1;
                top.transform.Find("TopBar/CashObject/AddButton").GetComponent<Button>().onClick.Invoke();
                Assert.True(game.RunUntil(() => Application.loadedLevelName == "iap_store" && GameFixture.InLocation, 30f), "no cash store");
                Assert.Equal((int)StarUtilities.StoreType.CASH, StarGameManager.Instance.iapStoreContext);
            }
            finally
            {
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), cash);
                EnterLocation(from);
            }
        }

        void EnterLocation(string scene)
        {
            game.Submit("loadscene " + scene);
            Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == scene, 30f), "not in " + scene);
        }

        // The daily spin scene's wheel, set up from the shipped daily_login list: the free spin pays this week's prize
        // and no more free spin comes until tomorrow; spinning again costs gems, refused with too few; leaving heads for home,
        // where the player wakes redressed (redress_data) with the morning tab to show.
        [Fact]
        public void DailySpinPaysTheWeeklyPrizeOnceADayThenCostsGems()
        {
            var info = StarPlayerInfo.Instance;
            int cash = info.m_Cash, prem = info.m_Prem;
            DateTime dressed = info.m_LastDressed;
            bool morningTab = info.m_showMorningTab;
            var worn = new List<StarPlayerInfo.Customization>();
            foreach (int key in info.m_PlayerCustomizations.Keys) worn.Add(info.m_PlayerCustomizations[key]);
            var wornIndexes = worn.ConvertAll(c => c.customizationIndex);
            string from = Application.loadedLevelName;
            pellaNo.Manager.gtGameManager.StartSceneTransition("daily_spin");
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "daily_spin" && GameFixture.InLocation, 30f), "no daily spin");
            var spin = UnityEngine.Object.FindObjectOfType<DailySpinManager>();
            try
            {
                spin.OnSpinButtonClicked();
                Assert.True(game.RunUntil(() => spin.popupNumberBackText.text == "100", 5f), "no prize popup");
                spin.OnThanksClicked();
                Assert.Equal(cash + 100, info.m_Cash);
                Assert.True(info.m_LastDressed > gtHelpers.GetCurrentTimeDateTime().ToLocalTime());
                Assert.False(info.ShouldRedress());

                info.SetCurrency(gtHelpers.Hash("prem"), 5);
                spin.OnSpinAgainClicked();
                Assert.False(spin.spinButton.enabled);
                info.SetCurrency(gtHelpers.Hash("prem"), 50);
                spin.OnSpinAgainClicked();
                Assert.Equal(40, info.m_Prem);
                Assert.True(spin.spinButton.enabled);

                game.RunUntil(() => false, 0.5f);
                int hairs = gtHelpers.Hash("hairs");
                if (info.m_PlayerCustomizations[hairs] == null) info.m_PlayerCustomizations.Add(hairs, new StarPlayerInfo.Customization(1, "hairs"));
                info.m_PlayerCustomizations[hairs].customizationIndex = 1;
                spin.OnLeaveClicked();
                Assert.Equal(info.m_HomeLocation, StarGameManager.Instance.GetLastLocation());
                Assert.True(game.RunUntil(() => Application.loadedLevelName == info.m_HomeLocation && GameFixture.InLocation, 30f), "not home");
                Assert.Equal(0, info.m_PlayerCustomizations[hairs].customizationIndex);
                Assert.True(info.m_showMorningTab);
            }
            finally
            {
                info.m_PlayerCustomizations.Clear();
                for (int i = 0; i < worn.Count; i++)
                {
                    worn[i].customizationIndex = wornIndexes[i];
                    info.m_PlayerCustomizations.Add(gtHelpers.Hash(worn[i].slotName), worn[i]);
                }
                info.m_LastDressed = dressed;
                info.m_showMorningTab = morningTab;
                info.SetCurrency(gtHelpers.Hash("cash"), cash);
                info.SetCurrency(gtHelpers.Hash("prem"), prem);
                if (Application.loadedLevelName != from) pellaNo.Manager.gtGameManager.StartSceneTransition(from);
                game.RunUntil(() => Application.loadedLevelName == from && GameFixture.InLocation, 30f);
            }
        }

        // Once the first quest is done, coming back to the game shows the daily spin when its redress time has passed,
        // and not before.
        [Fact]
        public void DailySpinShowsOnResumeOnceItsRedressTimeHasPassed()
        {
            game.FinishTheFirstQuest();
            game.PastTheDailySpin();
            var info = StarPlayerInfo.Instance;
            DateTime now = gtHelpers.GetCurrentTimeDateTime().ToLocalTime();
            info.m_LastDressed = now.AddHours(1);
            EngineLoop.Pause(true);
            EngineLoop.Pause(false);
            Assert.False(game.RunUntil(() => Application.loadedLevelName == "daily_spin", 1f), "daily spin before its time");

            info.m_LastDressed = now.AddMinutes(-1);
            EngineLoop.Pause(true);
            EngineLoop.Pause(false);
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "daily_spin" && GameFixture.InLocation, 30f), "no daily spin");
            game.PastTheDailySpin();
            Assert.True(info.m_LastDressed > now);
        }

        // The offers window and the free gem buttons ask the ad networks, which have no ad or offer here: no gems.
        [Fact]
        public void FreeGemOffersFindNoAdSoNoGemsCome()
        {
            int prem = StarPlayerInfo.Instance.m_Prem;
            // The gem store, opened as the out-of-currency popup opens it: its offers window and free-gem buttons.
            string from = Application.loadedLevelName;
            StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.GEMS;
            pellaNo.Manager.gtGameManager.StartSceneTransition("iap_store");
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "iap_store" && GameFixture.InLocation, 30f), "no gem store");
            var offers = UnityEngine.Object.FindObjectOfType<OffersWindow>();
            var triggers = UnityEngine.Object.FindObjectOfType<FreeGemsTriggers>();
            try
            {
                game.RunUntil(() => false, 0.2f);
                offers.ShowPremOffers();
                Assert.True(offers.offersWindow.activeSelf);
                Assert.False(offers.videoOffersButton.interactable);
                offers.ShowVideoAd();
                Assert.False(offers.offersWindow.activeSelf);
                triggers.OnShowV4VC();
                triggers.OnShowOfferwall();
                game.RunUntil(() => false, 0.5f);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
            }
            finally
            {
                pellaNo.Manager.gtGameManager.StartSceneTransition(from);
                game.RunUntil(() => Application.loadedLevelName == from && GameFixture.InLocation, 30f);
            }
        }
    }
}
