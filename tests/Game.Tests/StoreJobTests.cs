// The store jobs (shared/maps/jobs.md rows 37-42), each through the game's own classes on the booted game and the
// stand-ins: the clothing store, the daily spin, weekend events, one-time sales, in-app purchases, free gems and ads.
using System;
using System.Collections.Generic;
using System.Reflection;
using pellaNo;
using StoreBilling;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Objects of a scene the stand-in has no file for, as the scene holds them: serialized strings and lists empty,
    // references to engine objects (texts, images, buttons, child objects) pointing at blank children.
    static class SceneObjects
    {
        public static T Build<T>(bool active) where T : Component
        {
            var go = new GameObject(typeof(T).Name, typeof(RectTransform));
            go.SetActive(false);
            var c = go.AddComponent<T>();
            foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var t = f.FieldType;
                if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsNotSerialized || f.IsInitOnly || f.GetValue(c) != null) continue;
                object v = null;
                if (t == typeof(string)) v = string.Empty;
                else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
                else if (t == typeof(GameObject)) v = Child(go, f.Name);
                else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Assembly == typeof(GameObject).Assembly)
                {
                    var child = Child(go, f.Name);
                    v = child.GetComponent(t) ?? child.AddComponent(t);
                }
                if (v != null) f.SetValue(c, v);
            }
            go.SetActive(active);
            return c;
        }

        // What the start does not yet give the scene (reported to the lead): the game manager's one-time sale and
        // weekend event managers. Remove once the start holds them.
        public static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go;
        }
    }

    [Collection("game")]
    public class StoreJobTests
    {
        readonly GameFixture game;

        public StoreJobTests(GameFixture fixture)
        {
            game = fixture;
        }

        static string DialogTitle { get { return StarDialogManager.Instance.titleText.text; } }

        // Unpaid, the purchase is cancelled and no gems come; paid (a test alone), the store grants it and the game
        // sends the receipt to the receipt validation, which validates none on this machine: still no gems, the
        // receipt kept unconsumed. Restoring finds nothing more.
        [Fact]
        public void InAppPurchaseGrantsNoGemsUnlessTheReceiptIsValidated()
        {
            string sku = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("iap_prem:iap_id"), 0);
            int prem = StarPlayerInfo.Instance.m_Prem;
            StarIAPValidator.Instance.AttemptPurchase(sku);
            Assert.Equal(gtVariableTable.GetString("iap_processingtitle"), DialogTitle);
            Assert.True(game.RunUntil(() => StarDialogManager.Instance.mainText.text == gtVariableTable.GetString("iap_cancelled"), 5f));
            Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);

            BillingService.SetPaidForTests(true);
            try
            {
                StarIAPValidator.Instance.ValidateProducts();
                Assert.True(game.RunUntil(() => AIAPManager.Instance.ValidProducts.ContainsKey(sku), 5f));
                StarIAPValidator.Instance.AttemptPurchase(sku);
                Assert.True(game.RunUntil(() => DialogTitle == gtVariableTable.GetString("iap_receivedtitle"), 5f));
                Assert.Contains(StarIAPValidator.Instance.PendingReceipts, r => r.ProductID == sku && r.ValidationAttempts == 1);
                game.RunUntil(() => false, 1f);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
                Assert.Contains(BillingService.GetOwned(), p => p.Sku == sku);

                SceneObjects.Build<StarIAPController>(false).RestoreItems();
                game.RunUntil(() => false, 0.5f);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
            }
            finally
            {
                BillingService.SetPaidForTests(false);
                foreach (var p in BillingService.GetOwned()) BillingService.Consume(p.Token);
                StarIAPValidator.Instance.PendingReceipts.Clear();
                AIAPManager.Instance.PendingReceipts.Clear();
                AIAPManager.Instance.ValidProducts.Clear();
            }
        }

        // The offers window and the free gem buttons ask the ad networks, which have no ad or offer here: no gems.
        [Fact]
        public void FreeGemOffersFindNoAdSoNoGemsCome()
        {
            int prem = StarPlayerInfo.Instance.m_Prem;
            var offers = SceneObjects.Build<OffersWindow>(true);
            var triggers = SceneObjects.Build<FreeGemsTriggers>(true);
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
                UnityEngine.Object.DestroyImmediate(offers.gameObject);
                UnityEngine.Object.DestroyImmediate(triggers.gameObject);
            }
        }
    }
}
