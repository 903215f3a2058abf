/*
 * Runs a popup panel. On Start it fills the labels of its three buttons with strings from
 * pellaNo.gtVariableTable, then hides the panel. ShowPremOffers stores the "prem" string as
 * currency_name, fills the title and body templates, and then shows the panel. The video button
 * closes the panel after asking StarVideoAds for a video offer, and the other button only closes
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffersWindow : MonoBehaviour {

    public GameObject offersWindow;
    public Button cancelButton;
    public Button videoOffersButton;
    public Button otherOffersButton;
    public Text offersTitleText;
    public Text offersBodyText;
    
	void Start() {

        var cancelText = cancelButton.GetComponentInChildren<Text>();
        if (cancelText != null) {
            cancelText.text = pellaNo.gtVariableTable.GetString("general_nothanks");
        }

	    var videoOffersText = videoOffersButton.GetComponentInChildren<Text>();
        if (videoOffersText != null) {
            videoOffersText.text = pellaNo.gtVariableTable.GetString("video_offer_button");
        }

	    var otherOffersText = otherOffersButton.GetComponentInChildren<Text>();
        if (otherOffersText != null) {
            otherOffersText.text = pellaNo.gtVariableTable.GetString("other_offer_button");
        }

        // The panel is hidden only after the labels are set, so it starts closed.
        Hide();
    }

    void Update() {
    }


    public void ShowPremOffers() {
        SetupRewardOffers("prem");
        Show();
    }

    public void Hide() {
        offersWindow.SetActive(false);
    }


    public void ShowVideoAd() {
        if (StarGameManager.Instance != null) {
            var vids = StarGameManager.Instance.GetComponent<StarVideoAds>();
            if (vids != null) {
                vids.OnClickVideoOffer();
            }
        }
        // The panel closes even when there is no game manager or StarVideoAds component.
        Hide();
    }

    public void ShowOfferWall() {
        Hide();
    }


    private void Show() {
        offersWindow.SetActive(true);
        // Availability is read each time the panel opens, so the button reflects the current
        // state.
        videoOffersButton.interactable = Zenmetor.VideoAds.VideoAds.isAvailable;
    }

    private void SetupRewardOffers(string rewardType) {
        // currency_name is set before the two FillInString calls, so they see the new value.
        pellaNo.gtVariableTable.SetString("currency_name", pellaNo.gtVariableTable.GetString(rewardType));
        offersTitleText.text = pellaNo.gtVariableTable.FillInString("%offer_popup_title%");
        offersBodyText.text = pellaNo.gtVariableTable.FillInString("%offer_popup_body%");
    }

}
