/*
 * Keeps the top bar in step with the player record held by StarGameManager. Start copies each
 * player value into a float display field and fills the texts, the XP bar and the fame meter.
 * Update then moves each display field toward the player value every frame: XP, fame, cash,
 * premium and third currency count up or down over about half a second, while energy jumps at
 * once. Particles fire on the frame a player value rises. The button handlers store a context and
 * switch scenes, and EnlargeHitbox resizes the two add buttons once at start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using pellaNo.UI;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarTopHud : gtUIObject {

  private int xpLevel = -1;

  /// <summary>
  /// A value of -1 means no count is running. The first frame of a change stores the displayed
  /// value here, so the step size stays fixed until the count reaches its target.
  /// </summary>
  private float xpAmount_start = -1;
  private float cashAmount_start = -1;
  private float starsAmount_start = -1;
  private float thirdCurAmount_start = -1;
  private float rankAmount_start = -1;
  /// <summary>
  /// These hold the player values seen at the end of the previous Update. Gain particles fire only
  /// when the current value is higher than these, so they play on the frame of the rise and not on
  /// every frame of the count.
  /// </summary>
  private int lastFrameCash = -1;
  private int lastFrameGems = -1;
  private int lastFrameXP = -1;
  private int lastFrameLevel = -1;

  public StarBottomRightHud bottomRightHUD; 

  public Text xpText;

  public gtUIText energyText;

  public gtUIText energyTimeText;

  public gtUIText cashText;

  public gtUIText starsText;

  public gtUIText thirdCurText;

  public ParticleSystem xpGainParticles;

  public ParticleSystem cashGainParticles;

  public ParticleSystem energyGainParticles;

  public ParticleSystem energySpendParticles;

  public ParticleSystem gemsGainParticles;

  public ParticleSystem levelGainParticles;

  public Image xpBar;

  public float xpBarWidth;


  public gtUIObject energyGetMore;
  /// <summary>
  /// Displayed values are kept as floats so a count can advance by fractions each frame. They
  /// differ from the player record only while a change is being animated.
  /// </summary>
  private float xpAmount;
  private float energyAmount;
  private float cashAmount;
  private float starsAmount;
  private float thirdCurAmount;
  private float rankAmount;

  /// <summary>
  /// True while the get-more energy panel is shown or sliding in. It makes Update start each slide
  /// in or out only once each time energy crosses 8.
  /// </summary>
  private bool startedEnergyTween;

  public override void Start() {
    base.Start();

    xpLevel = StarGameManager.Instance.m_Player.m_CurLevel;
    xpAmount = (float)StarGameManager.Instance.m_Player.m_CurXP;
    energyAmount = (float)StarGameManager.Instance.m_Player.m_CurEnergy;
    cashAmount = (float)StarGameManager.Instance.m_Player.m_Cash;
    starsAmount = (float)StarGameManager.Instance.m_Player.m_Prem;
    thirdCurAmount = (float)StarGameManager.Instance.m_Player.m_ThirdCurrency;
    rankAmount = (float)StarGameManager.Instance.m_Player.m_CurFame;

    string xpString = gtVariableTable.GetString(gtHelpers.Hash("xpbar"));
    Safe.SetText(xpText, gtVariableTable.FillInString(xpString));
    // Dividing by m_GoalXP gives the bar its fraction, and Update uses the same formula as the
    // count moves.
    xpBar.fillAmount = xpAmount / StarGameManager.Instance.m_Player.m_GoalXP;


    energyText.Start();
    string energyLeftStr = StarUtilities.FormatNumber((long)energyAmount, true);
    string energyMaxStr = StarUtilities.FormatNumber(StarGameManager.Instance.m_Player.m_MaxEnergy, true);
    energyText.text.text = energyLeftStr + "/" + energyMaxStr;

    cashText.Start();
    cashText.text.text = StarUtilities.FormatNumber((int)cashAmount, false);

    starsText.Start();
    starsText.text.text = StarUtilities.FormatNumber((int)starsAmount, false);
    if(thirdCurText != null)
    {
      thirdCurText.Start();
      thirdCurText.text.text = StarUtilities.FormatNumber((int)thirdCurAmount, false);
    }

    // Energy below 8 leaves the flag false, so the first Update slides the panel in. At 8 or more
    // the flag is true, so the first Update slides the panel out and the callback then hides it.
    startedEnergyTween = energyAmount < 8 ? false : true;

    if (m_fill_meter != null) {
      Image m_fill_image = m_fill_meter.GetComponent<Image>();
      // The colour index is capped at GetListMaxFameRank, so rankFillColors needs an entry for
      // every index from 0 up to that value.
      m_fill_image.color = rankFillColors[Math.Min(StarUtilities.GetPreviousFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame), StarUtilities.GetListMaxFameRank())];
      RectTransform m_fill_icon_rect = m_fill_icon.GetComponent<RectTransform>();

      // At or past the last rank there is no next level to measure against, so the meter is shown
      // full.
      if (StarUtilities.GetPreviousFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame) >= StarUtilities.GetListMaxFameRank()) {
        m_fill_image.fillAmount = 1;
      } else {
        m_fill_image.fillAmount = StarUtilities.GetPercentDoneCurrentFameLevel(StarGameManager.Instance.m_Player.m_CurFame);
      }

      // The icon x is the filled width minus the icon width and a margin of 60, capped at 61. For
      // example, a fill of 0.5 on a 300-wide meter with a 40-wide icon gives 150 - 100 = 50.
      m_fill_icon_rect.anchoredPosition = new Vector2(Math.Min(61, (m_fill_image.fillAmount * m_fill_meter.GetComponent<RectTransform>().sizeDelta.x) - (m_fill_icon_rect.sizeDelta.x + 60)), m_fill_icon_rect.anchoredPosition.y);
    }

    EnlargeHitbox();
  }

  /// <summary>
  /// When m_fill_meter is null, the fame display is skipped in both Start and Update. When it is
  /// set, m_fill_icon must be set as well.
  /// </summary>
  public GameObject m_fill_meter;
  public GameObject m_fill_icon;
  public Color[] rankFillColors;

  public void Update() {
    // Because of the cast, only a difference in whole units starts or continues the count. A level
    // change alone also enters the block, so the bar and the text refresh.
    if (((int)xpAmount) != StarGameManager.Instance.m_Player.m_CurXP || xpLevel != StarGameManager.Instance.m_Player.m_CurLevel) {
      // The stored level catches up only once the count has reached the player XP. Until then, a
      // level change keeps this block running while the bar settles.
      if (xpAmount == StarGameManager.Instance.m_Player.m_CurXP) {
        xpLevel = StarGameManager.Instance.m_Player.m_CurLevel;
      }
      // xp changed!
      if (xpAmount_start == -1) {
        xpAmount_start = (int)xpAmount;
      }

      int increase = (xpAmount_start > StarGameManager.Instance.m_Player.m_CurXP ? -1 : 1);

      // Each second the count moves twice the full distance, so any change takes about half a
      // second. Example: from 100 to 300 it moves 400 per second, about 6.7 per frame at 60 frames
      // a second. If the target changes mid-count, the stored start stays, so direction and speed
      // come from that start.
      xpAmount += (increase * (Time.deltaTime * Mathf.Abs(xpAmount_start - StarGameManager.Instance.m_Player.m_CurXP) * 2));

      // When the count passes the target it snaps to the target, and clearing the start lets the
      // next change measure a new distance.
      if ((increase == 1 && xpAmount >= StarGameManager.Instance.m_Player.m_CurXP) || (increase == -1 && xpAmount <= StarGameManager.Instance.m_Player.m_CurXP)) {
        xpAmount = StarGameManager.Instance.m_Player.m_CurXP;
        xpAmount_start = -1;
      }

      if (increase == 1 && xpGainParticles != null) {
        // lastFrameXP is updated every frame, so this test holds only on the frame the player XP
        // rose and not during the rest of the count.
        if (lastFrameXP < StarGameManager.Instance.m_Player.m_CurXP) {
          xpGainParticles.gameObject.SetActive(true);
          xpGainParticles.Play();
        }
      }

      if (levelGainParticles != null) {
        if (lastFrameLevel < StarGameManager.Instance.m_Player.m_CurLevel) {
          levelGainParticles.gameObject.SetActive(true);
          levelGainParticles.Play();
        }
      }

      xpBar.fillAmount = xpAmount / StarGameManager.Instance.m_Player.m_GoalXP;

      string xpString = gtVariableTable.GetString(gtHelpers.Hash("xpbar"));
      Safe.SetText(xpText, gtVariableTable.FillInString(xpString));
    }

    // These are recorded after the XP block whether or not it ran, so the comparisons above always
    // see the value from the previous frame.
    lastFrameXP = StarGameManager.Instance.m_Player.m_CurXP;
    lastFrameLevel = StarGameManager.Instance.m_Player.m_CurLevel;

    // Energy is not animated. The display takes the new value at once, and one particle effect
    // plays for a gain or for a spend.
    if (((int)energyAmount) != StarGameManager.Instance.m_Player.m_CurEnergy) {
      // Energy changed!

      int increase = (energyAmount > StarGameManager.Instance.m_Player.m_CurEnergy ? -1 : 1);

      energyAmount = StarGameManager.Instance.m_Player.m_CurEnergy;

      if (increase == 1) {
        if (energyGainParticles != null) {
          energyGainParticles.gameObject.SetActive(true);
          energyGainParticles.Play();
        }
      } else if (energySpendParticles != null) {
        energySpendParticles.gameObject.SetActive(true);
        energySpendParticles.Play();
      }

      energyText.text.text = ((int)energyAmount).ToString() + "/" + StarGameManager.Instance.m_Player.m_MaxEnergy.ToString();
    }

    // Fame compares the float directly rather than its integer part. The meter fill uses the
    // animated rankAmount, while the colour and the full-meter test use the player fame.
    if (rankAmount != StarGameManager.Instance.m_Player.m_CurFame) {

      // fame changed!
      if (rankAmount_start == -1) {
        rankAmount_start = (int)rankAmount;
      }

      int increase = (rankAmount_start > StarGameManager.Instance.m_Player.m_CurFame ? -1 : 1);

      rankAmount += (increase * (Time.deltaTime * Mathf.Abs(rankAmount_start - StarGameManager.Instance.m_Player.m_CurFame) * 2));

      if ((increase == 1 && rankAmount > StarGameManager.Instance.m_Player.m_CurFame) || (increase == -1 && rankAmount < StarGameManager.Instance.m_Player.m_CurFame)) {
        rankAmount = StarGameManager.Instance.m_Player.m_CurFame;
        rankAmount_start = -1;
      }

      if (m_fill_meter != null) {
        Image m_fill_image = m_fill_meter.GetComponent<Image>();
        RectTransform m_fill_icon_rect = m_fill_icon.GetComponent<RectTransform>();

        if (StarUtilities.GetPreviousFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame) >= StarUtilities.GetListMaxFameRank()) {
          m_fill_image.fillAmount = 1;
        } else {
          m_fill_image.fillAmount = StarUtilities.GetPercentDoneCurrentFameLevel(rankAmount);
        }

        m_fill_image.color = rankFillColors[Math.Min(StarUtilities.GetPreviousFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame), StarUtilities.GetListMaxFameRank())];

        m_fill_icon_rect.anchoredPosition = new Vector2(Math.Min(61, (m_fill_image.fillAmount * m_fill_meter.GetComponent<RectTransform>().sizeDelta.x) - (m_fill_icon_rect.sizeDelta.x + 60)), m_fill_icon_rect.anchoredPosition.y);
      }
    }

    // Below 8 energy a refill countdown is shown and the get-more panel slides in. At 8 or more
    // the text is cleared and the panel slides out.
    if(energyAmount < 8)
    {
      long timeLeft = StarPlayerInfo.Instance.m_TimePerEnergy - StarPlayerInfo.Instance.m_ElapsedTime;

      // Minutes wrap at 60 and seconds are zero-padded, so 125 seconds left shows 2:05.
      string energyTimeString = string.Format("{0:0}:{1:00}", (timeLeft / 60) % 60, timeLeft % 60);
      energyTimeText.text.text = energyTimeString;

      if(startedEnergyTween == false)
      {
        startedEnergyTween = true;
        // The parent is activated before the slide so the panel is visible while it moves to y 14.
        energyGetMore.transform.parent.gameObject.SetActive(true);
        gtTweener.AddTween(energyGetMore, 350, gtTweener.EProgressStyle.EaseInOut, true, true).TweenYRect(14f);
      }
    }
    else
    {
      if(startedEnergyTween == true)
      {
        startedEnergyTween = false;
        // TweenEnergyCallbackFunction hides the parent only when this slide to y 65 completes.
        gtTweener.AddTween(energyGetMore, 350, gtTweener.EProgressStyle.EaseInOut, true, true).TweenYRect(65f).WithCallback(TweenEnergyCallbackFunction, null);
      }
      energyTimeText.text.text = string.Empty;
    }

    // Cash follows the same count as XP, with its own start, direction and snap.
    if (((int)cashAmount) != StarGameManager.Instance.m_Player.m_Cash) {
      
      // Cash changed!
      if (cashAmount_start == -1) {
        cashAmount_start = (int)cashAmount;
      }

      int increase = (cashAmount_start > StarGameManager.Instance.m_Player.m_Cash ? -1 : 1);

      cashAmount += (increase * (Time.deltaTime * Mathf.Abs(cashAmount_start - StarGameManager.Instance.m_Player.m_Cash) * 2));

      if ((increase == 1 && cashAmount > StarGameManager.Instance.m_Player.m_Cash) || (increase == -1 && cashAmount < StarGameManager.Instance.m_Player.m_Cash)) {
        cashAmount = StarGameManager.Instance.m_Player.m_Cash;
        cashAmount_start = -1;
      }

      if (increase == 1 && cashGainParticles != null) {
        if(lastFrameCash < StarGameManager.Instance.m_Player.m_Cash) {
          cashGainParticles.gameObject.SetActive(true);
          cashGainParticles.Play();
        }
      }

     
      cashText.text.text = StarUtilities.FormatNumber((int)cashAmount, false);
    }

    // This is stored every frame so that cash particles fire only on the frame cash rose.
    lastFrameCash = StarGameManager.Instance.m_Player.m_Cash;

    if (((int)starsAmount) != StarGameManager.Instance.m_Player.m_Prem) {

      // gems changed!
      if (starsAmount_start == -1) {
        starsAmount_start = (int)starsAmount;
      }

      int increase = (starsAmount_start > StarGameManager.Instance.m_Player.m_Prem ? -1 : 1);

      starsAmount += (increase * (Time.deltaTime * Mathf.Abs(starsAmount_start - StarGameManager.Instance.m_Player.m_Prem) * 2));

      if ((increase == 1 && starsAmount > StarGameManager.Instance.m_Player.m_Prem) || (increase == -1 && starsAmount < StarGameManager.Instance.m_Player.m_Prem)) {
        starsAmount = StarGameManager.Instance.m_Player.m_Prem;
        starsAmount_start = -1;
      }

      if (increase == 1 && gemsGainParticles != null) {
        if (lastFrameGems < StarGameManager.Instance.m_Player.m_Prem) {
          gemsGainParticles.gameObject.SetActive(true);
          // Clear drops particles still alive from an earlier burst before the new burst plays.
          gemsGainParticles.Clear();
          gemsGainParticles.Play();
        }
      }

     
      starsText.text.text = StarUtilities.FormatNumber((int)starsAmount, false);
    }

    lastFrameGems = StarGameManager.Instance.m_Player.m_Prem;


    // The third currency counts the same way but plays no particles.
    if (((int)thirdCurAmount) != StarGameManager.Instance.m_Player.m_ThirdCurrency) {
      
      // third currency changed!
      if (thirdCurAmount_start == -1) {
        thirdCurAmount_start = (int)thirdCurAmount;
      }

      int increase = (thirdCurAmount_start > StarGameManager.Instance.m_Player.m_ThirdCurrency ? -1 : 1);

      thirdCurAmount += (increase * (Time.deltaTime * Mathf.Abs(thirdCurAmount_start - StarGameManager.Instance.m_Player.m_ThirdCurrency) * 2));

      if ((increase == 1 && thirdCurAmount > StarGameManager.Instance.m_Player.m_ThirdCurrency) || (increase == -1 && thirdCurAmount < StarGameManager.Instance.m_Player.m_ThirdCurrency)) {
        thirdCurAmount = StarGameManager.Instance.m_Player.m_ThirdCurrency;
        thirdCurAmount_start = -1;
      }

      Safe.SetText(thirdCurText, StarUtilities.FormatNumber((int)thirdCurAmount, false));
    }
  }

  public void TweenEnergyCallbackFunction(gtTweenEvent pEvent) {
    energyGetMore.transform.parent.gameObject.SetActive(false);
  }

  public void OpenEnergyStore() {
    // The store type is stored on the game manager before the scene transition starts. The
    // analytics event is sent only when StarAnalytics exists.
    StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.ENERGY;
    gtGameManager.StartSceneTransition("iap_store");

    if (StarAnalytics.exists()) StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_energy");
  }

  public void OpenCashStore() {
    StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.CASH;
    gtGameManager.StartSceneTransition("iap_store");

    if (StarAnalytics.exists()) StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_cash");
  }

  public void OpenPremiumStore() {
    StarGameManager.Instance.iapStoreContext = (int)StarUtilities.StoreType.GEMS;
    gtGameManager.StartSceneTransition("iap_store");

    if (StarAnalytics.exists()) StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_hc");
  }

  public void OnCreateAlbumButtonClicked(){

    gtGameManager.StartSceneTransition("album_maker");
  }

  public void OnLeaderboardButtonClicked(){

    // Only the exact server value TRUE turns leaderboards off. Any other value, including a
    // different letter case, goes on to the leaderboard scene.
    if(StarServerEndpoint.GetServerConfigValue("DISABLE_LEADERBOARDS") == "TRUE"){
      
      gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty,"This feature is currently not availiable", "okay", null, null, null, -1, -1f);
      gtStaticComponent<StarDialogManager>.Instance.Show();
      return;
    }

     gtGameManager.StartSceneTransition("leaderboard");
  }

  public void OnOptionsButtonClicked(){
    gtGameManager.StartSceneTransition("options_menu");
  }

  /// <summary>
  /// Enlarge height when store is not selected. When selected, enlarge both and move down by half the height
  /// </summary>
  private void EnlargeHitbox(){
    
    // These paths are relative to this HUD object. If either button is missing, both branches
    // below are skipped.
    Transform cashStore = gameObject.transform.Find("TopBar/CashObject/AddButton");
    Transform gemsStore = gameObject.transform.Find("TopBar/PremiumObject/AddButton");

    Transform cashStoreImg  = cashStore != null ? cashStore.Find("Image") : null;
    Transform gemsStoreImg  = gemsStore != null ? gemsStore.Find("Image") : null;

    // Outside the store scene only the height grows, by a fifth, so a 40-high button becomes 48.
    // The Image children are checked only in this branch.
    if(cashStore != null && gemsStore != null && cashStoreImg != null && gemsStoreImg != null && !SceneManager.GetActiveScene().name.Equals("store")){

      RectTransform cashRect = cashStore.GetComponent<RectTransform>();
      cashRect.sizeDelta = new Vector2(cashRect.rect.width,cashRect.rect.height*1.2f);
      RectTransform gemsRect = gemsStore.GetComponent<RectTransform>();
      gemsRect.sizeDelta = new Vector2(gemsRect.rect.width,gemsRect.rect.height*1.2f);

    }else if(SceneManager.GetActiveScene().name.Equals("store") && cashStore != null && gemsStore != null){

      RectTransform cashRect = cashStore.GetComponent<RectTransform>();
      // The pivot is centred and the button is moved down by half its height before both sides
      // grow by 1.35, so 40 by 40 becomes 54 by 54.
      cashRect.pivot = new Vector2(0.5f, 0.5f);
      cashRect.anchoredPosition = new Vector2(cashRect.anchoredPosition.x, cashRect.anchoredPosition.y - cashRect.rect.height/2f);
      cashRect.sizeDelta = new Vector2(cashRect.rect.width*1.35f,cashRect.rect.height*1.35f);

      RectTransform gemsRect = gemsStore.GetComponent<RectTransform>();
      gemsRect.pivot = new Vector2(0.5f, 0.5f);
      gemsRect.anchoredPosition = new Vector2(gemsRect.anchoredPosition.x, gemsRect.anchoredPosition.y - gemsRect.rect.height/2f);
      gemsRect.sizeDelta = new Vector2(gemsRect.rect.width*1.35f,gemsRect.rect.height*1.35f);
    }

  }

}
