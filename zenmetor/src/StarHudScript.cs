/*
 * Drives the HUD's special-event button: a single instance sets up the canvas and refreshes the
 * button every frame from a list of weekend events and one-time sales. About once a second, and
 * only when the game is not in transition, server time is known and purchases are validated, the
 * list is rebuilt from the event and sale managers. It is then sorted, and at most one auto popup
 * is opened. Between rebuilds the last list keeps driving the button's countdown text and info
 * icon. OnEventsButtonClick resets the managers' popup timers and brings the next rebuild forward.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using pellaNo;

public class StarHudScript : MonoBehaviour
{
	protected static StarHudScript s_SHCnstance = null;

	public static StarHudScript Instance {
		get {
			if (s_SHCnstance == null)
				gtLogger.LogWarning("objects","Singleton never created: PlayerInfo");
			return s_SHCnstance;
		}
	}

	public GameObject m_SideHud = null;
	public GameObject m_GiftObject;

	public GameObject m_EventButton;
	public UnityEngine.UI.Text m_EventButton_TimerText;
	public GameObject m_EventButton_Speaker;
	public GameObject m_EventButton_InfoIcon;
	
	public bool m_DisableCalls = false;
	public bool m_DisableHud = false;

	private UnityEngine.Canvas m_canvas;

	/// <summary>
	/// The first instance claims the singleton. A later one on a different GameObject destroys its
	/// own object, while a second component on the same GameObject stays alive but is not
	/// registered.
	/// </summary>
	public void Awake() {
		if(s_SHCnstance != null) {
			if(s_SHCnstance.gameObject != this.gameObject)
				GameObject.DestroyImmediate(this.gameObject);
			return;
		}

		s_SHCnstance = this;

		// Added at runtime so this canvas can be raycast for UI input such as the event button.
		gameObject.AddComponent<UnityEngine.UI.GraphicRaycaster>();
	}

	public void Start()
	{
		Safe.SetActive(m_SideHud, true);
		Safe.SetActive(m_GiftObject, false);
		Safe.SetActive(m_EventButton, false);
	}

	void Update()
	{
		// Setup camera once it becomes available...
		if(m_canvas == null)
			m_canvas = gameObject.GetComponent<UnityEngine.Canvas>();

		// Reapplied every frame; order 2 draws this canvas above canvases with a lower sorting
		// order.
		m_canvas.sortingOrder = 2;

		if(m_canvas.worldCamera == null)
			m_canvas.worldCamera = pellaNo.Objects.SceneCamera.Instance.GetComponent<Camera>();

		UpdateEventsButtons();
	}

	/// <summary>
	/// Common record for both kinds of event, so they can be sorted and shown together. eventObject
	/// holds the manager's own event and is cast back according to type. startTime is only filled
	/// for weekend events.
	/// </summary>
	private class SpecialEvent {
		public enum EType {
			WeekendEvent,
			OneTimeSale,
		}

		public EType type;
		public string key;
		public object eventObject;

		public DateTime startTime;
		public DateTime expireTime;
		public bool shouldDoPopup;
		public bool shouldShowInfoIcon;
	}

	private List<SpecialEvent> events = new List<SpecialEvent>();
	/// <summary>
	/// Counts down to the next rebuild; the small starting value makes the first check run almost
	/// at once.
	/// </summary>
	float autoPopupCheckTimer = 0.1f;
	/// <summary>
	/// Grace period: in the editor, once these 3 seconds pass without server time, rebuilds go
	/// ahead anyway; outside the editor they always wait.
	/// </summary>
	float noServerTimeTimer = 3f;

	void UpdateEventsButtons() {
		if(m_EventButton == null || m_EventButton_TimerText == null)
			return;

		DateTime utcNow = gtHelpers.GetCurrentTimeDateTime();

		noServerTimeTimer -= Time.deltaTime;
		autoPopupCheckTimer -= Time.deltaTime;
		if(autoPopupCheckTimer <= 0f && !StarGameManager.Instance.inTransition()) {
			autoPopupCheckTimer = 1.0f;

			if(!gtHelpers.ServerTimeHasBeenSet && (Application.isEditor == false || noServerTimeTimer > 0f)) {
				if(fdebug.weekendEvents || fdebug.oneTimeSales > 0)
					LogManager.General.Log("Server time hasn't been set yet. Deferring.");

				// Skips the rebuild but still falls through to the display code, so the previous
				// list stays on the button.
				goto FinishedFindingEvent;
			}

			if(!StarIAPValidator.Instance.productsHaveBeenValidated) {
				if(fdebug.weekendEvents || fdebug.oneTimeSales > 0)
					LogManager.General.Log("Products have not been validated yet. Deferring.");

				goto FinishedFindingEvent;
			}

			events.Clear();

			StarEventManager.Event currEvent = StarEventManager.Instance.GetCurrentEvent();
			if(currEvent != null) {
				StarEventManager.EventSave currEventSave = StarEventManager.Instance.GetCurrentEventSave();
				if(fdebug.weekendEvents)
					LogManager.General.Log("Found a current event {0}. Processing.");

				if(currEventSave != null) {
					SpecialEvent newEvent = new SpecialEvent();
					newEvent.type = SpecialEvent.EType.WeekendEvent;
					newEvent.key = currEvent.key;
					newEvent.eventObject = currEvent;
					newEvent.startTime = currEventSave.startTime;
					newEvent.expireTime = currEventSave.endTime;
					newEvent.shouldDoPopup = StarEventManager.Instance.ShouldDoAutoPopup();
					newEvent.shouldShowInfoIcon = StarEventManager.Instance.HaveOneOrMoreUnclaimedRewardsForCurrentEvent();

					events.Add(newEvent);
				}
			}

			List<StarOneTimeSaleManager.Event> currentSales = StarOneTimeSaleManager.Instance.GetEvents();
			if(currentSales != null && currentSales.Count > 0) {
				foreach(StarOneTimeSaleManager.Event evt in currentSales) {
					SpecialEvent newEvent = new SpecialEvent();
					newEvent.type = SpecialEvent.EType.OneTimeSale;
					newEvent.key = evt.key;
					newEvent.eventObject = evt;
					// endTime is nullable; .Value needs every listed sale to have an end time.
					newEvent.expireTime = evt.endTime.Value;
					newEvent.shouldDoPopup = StarOneTimeSaleManager.Instance.ShouldDoAutoPopup(evt.key);
					
					// A special sale for a player at or above its minimum level forces a popup
					// until its per-sale variable is set to 1, which happens when that popup is
					// shown.
					if(evt.IsSpecialSale &&
					   StarPlayerInfo.Instance.m_CurLevel >= evt.playerLevelMin &&
					   pellaNo.gtVariableTable.GetValue("__did_ots_vid_popup_" + evt.key) == 0) {
						newEvent.shouldDoPopup = true;
					}

					events.Add(newEvent);
				}
			}

			// Order: ordinary events before special sales, then running before expired, then
			// soonest expiry first. E.g. a sale ending in 2h, a weekend event ending in 5h and an
			// expired sale sort in that order, and events[0] drives the button.
			events.Sort((a, b) => {
				bool aSpecial = a.type == SpecialEvent.EType.OneTimeSale && (a.eventObject as StarOneTimeSaleManager.Event).IsSpecialSale;
				bool bSpecial = b.type == SpecialEvent.EType.OneTimeSale && (b.eventObject as StarOneTimeSaleManager.Event).IsSpecialSale;
				if(aSpecial != bSpecial)
					return aSpecial ? 1 : -1;

				bool aExpired = utcNow > a.expireTime;
				bool bExpired = utcNow > b.expireTime;
				if(aExpired != bExpired)
					return aExpired ? 1 : -1;

				return a.expireTime.CompareTo(b.expireTime);
			});

			// Auto popups wait while any event, sale or guilds menu or any dialog is open.
			if(events.Count > 0 &&
				StarEventMenu.Instance == null &&
				StarOneTimeSaleMenu.Instance == null &&
				StarGuildsMenu.Instance == null &&
				pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.isDialogOpened() == false) {

				foreach(var evt in events) {
					if(evt.shouldDoPopup) {
						if(evt.type == SpecialEvent.EType.OneTimeSale) {
							StarOneTimeSaleManager.Instance.NotifyDidAutoPopup(evt.key);
							StarOneTimeSaleManager.Event ots = evt.eventObject as StarOneTimeSaleManager.Event;
							StarOneTimeSaleMenu.SetupDialog(ots);

							if(ots.IsSpecialSale && StarPlayerInfo.Instance.m_CurLevel >= ots.playerLevelMin)
								pellaNo.gtVariableTable.SetValue("__did_ots_vid_popup_" + ots.key, 1);

						}
						else {
							StarEventManager.Instance.NotifyDidAutoPopup();
							StarEventMenu.SetupDialog(evt.eventObject as StarEventManager.Event);
						}

						// Only the first event that wants a popup is opened per check; the rest
						// wait for later checks.
						break;
					}
				}
			}
		}
		FinishedFindingEvent:;

		if(events.Count == 0) {
			m_EventButton.SetActive(false);
			return;
		}

		m_EventButton.SetActive(true);
		SpecialEvent evtObj = events[0];
		string timerStr = null;
		// Special sales show a fixed text instead of a countdown.
		if(evtObj.type == SpecialEvent.EType.OneTimeSale && (evtObj.eventObject as StarOneTimeSaleManager.Event).IsSpecialSale) {
			timerStr = pellaNo.gtVariableTable.GetString("general_video");
		}
		else {
			TimeSpan offset;
			// A weekend event that has not started yet counts down to its start instead of its
			// end.
			if(evtObj.type == SpecialEvent.EType.WeekendEvent && utcNow < evtObj.startTime) {
				offset = evtObj.startTime - utcNow;
			} else {
				offset = evtObj.expireTime - utcNow;
			}

			// Only the two largest units are shown: 1 day 3 hours 20 minutes gives "1d 3h", and 45
			// minutes 10 seconds gives "45m 10s". Zero or negative time shows the expired text.
			if(offset.Ticks > 0) {
				if(offset.Days > 0) {
					timerStr = string.Format("{0}d {1}h", offset.Days, offset.Hours);
				} else if(offset.Hours > 0) {
					timerStr = string.Format("{0}h {1}m", offset.Hours, offset.Minutes);
				} else if(offset.Minutes > 0) {
					timerStr = string.Format("{0}m {1}s", offset.Minutes, offset.Seconds);
				} else {
					timerStr = string.Format("{0}s", offset.Seconds);
				}
			}
			else {
				timerStr = pellaNo.gtVariableTable.GetString("general_expired");
			}
		}

		m_EventButton_TimerText.text = timerStr;
		Safe.SetActive(m_EventButton_InfoIcon, evtObj.shouldShowInfoIcon);
	}

	public void OnEventsButtonClick() {
		StarOneTimeSaleManager.Instance.ResetAutoPopupTimers();
		StarEventManager.Instance.ResetAutoPopupTimers();
		// Makes the next check run almost at once instead of waiting out the one-second cycle; it
		// still waits while a transition is running.
		autoPopupCheckTimer = 0.05f;
	}
}
