/*
 * Waits a set time after a scene opens, then fires quest events and moves to the next scene.
 * Counting starts on the fade-in-complete event, or when a transition is seen active. Once elapsed
 * time passes sceneOpenDuration_seconds, each sceneChangeEvents entry is sent in order, and then
 * the transition to nextSceneName starts.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class StarSceneChangeDelay : MonoBehaviour {

	private uint sceneOpenTime;
	private bool timerIsCounting = false;
	private bool sceneChangeStarted = false;

	public int sceneOpenDuration_seconds;
	public string nextSceneName;
	public QuestEventData[] sceneChangeEvents;

	private float elapsedTime = 0.0f;
	
	// Use this for initialization
	void Start () {
		StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.FadeInComplete, OnFadeInComplete, null, true);
	}
	
	// Update is called once per frame
	void Update () {
		if(timerIsCounting) {
			elapsedTime += Time.deltaTime;
			if(elapsedTime > (uint)sceneOpenDuration_seconds) {
				timerIsCounting = false;
				sceneChangeStarted = true;
				if(sceneChangeEvents != null) {
					for(int i = 0; i < sceneChangeEvents.Length; i++){
						StarQuestEventHandler.QuestEvent(sceneChangeEvents[i]);
					}
				}
				gtGameManager.StartSceneTransition(nextSceneName);
			}
		}else if(!sceneChangeStarted && StarGameManager.Instance.IsTransitionActive()) {
			timerIsCounting = true;
		}
	}
	
	public void OnFadeInComplete(gtEvent fadeDoneEvt) {
		timerIsCounting = true;
	}
}
