using UnityEngine;
using System;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarParallaxHelper : MonoBehaviour 
{
	public float m_parallaxDistance;
	public float m_StartingPosX = 0;
	
	float m_SceneWidth = 0;
	float m_SceneOffset = 0;
	float m_SceneScale  = 0;
	float m_Camwidth    = 0;

	bool m_PlaceCamPlayer = false;  // Used to adjust the cam that follows the player only after the RateUsPopup has faded if it must fade before it is placed.
	[HideInInspector]
    public bool m_SetCamera = false;

	SceneCamera p_SCam;  //Just a cached version of the Scene Camera for camera.

	void Start ()
	{
		// Cache Camera Information.
		StarUnityScene ss = StarUnityScene.Instance;
		GameObject g = Camera.main.gameObject;
		
		if(g)
		{
			p_SCam = g.GetComponent<SceneCamera>();

			ss.GetBounds();

			// Built HUD' localScale X determined what Reference resolution must be.
			m_SceneScale = StarHudScript.Instance.transform.localScale.x;
			
			m_SceneOffset  = ss.m_CameraBounds.transform.position.x;
			
			if(p_SCam && ss)
			{
				m_SceneWidth = ss.m_CameraBounds.GetComponent<RectTransform>().sizeDelta.x;
			}	
		}

		m_StartingPosX = this.transform.localPosition.x;
		if (gameObject.name.Contains("player") && gameObject.GetComponent<StarNPCComponent>() != null)
			m_PlaceCamPlayer = true;
	}
	public void Update ()
	{
		m_SceneOffset  = p_SCam.UnitySceneBackground.m_CameraBounds.transform.position.x;
		// Determine the Cam' orthographic size. Scene Width / (size * aspect) determines if wider or higher is shown to fit the Scene Width display.
		var vertExtent = Camera.main.orthographicSize * 2f;
		var horzExtent = vertExtent * (Camera.main.aspect);
		m_Camwidth = horzExtent;  //Update camera width
		
		Vector3 pos = this.transform.localPosition;
		pos.x = (float)System.Math.Round( CalcParallaxPos(m_StartingPosX, m_parallaxDistance) , 9);
		this.transform.localPosition = pos;
	}
	
	public void LateUpdate(){
		//only do once
		if (m_PlaceCamPlayer){
			m_PlaceCamPlayer = false;
			if (p_SCam.is_panning)
				return;
			SceneCamera.Alignments myAlign = (gameObject.name == "player_marker_default" && gtVariableTable.GetValue("is_outside") == 1) ? SceneCamera.Alignments.UPPER_CENTER : SceneCamera.Alignments.PLAYER;
			SceneCamera.Instance.SetAlignment(myAlign);
		}
	}

	//  Function to reperforms math in order to keep the parallax visuals in accordance to the camera being clamped at the marked bounds of the Scene.
	float CalcParallaxPos(float currPos, float parallax)
	{
		// Run calculations to determine the percent of the overflow that will allow the Camera' to keep it's centered gaze.
		// Find the X of the Scene offset so that accounting of scene with will work if the player isn't at X offset to start with.
		// m_SceneOffset + (m_SceneWidth * m_SceneScale - m_Camwidth)/2 ~ is the value of  half the overflow amount.
		// Question apparently : "Does the camera center align with the playable bounds? It needs to."
		float percentSceneForCamUse = ( m_SceneOffset + (m_SceneWidth * m_SceneScale - m_Camwidth)/2 - gtCameraManager.Main.transform.position.x ) / (m_SceneWidth * m_SceneScale - m_Camwidth);

		// Shift the range so 1/2 range is either direction to get range of: -1/2 to 1/2
		percentSceneForCamUse = percentSceneForCamUse - .5f;

		// Calculated the value of the position based on the percent of the unseen 1024 units less scene with. Exactly what Could be shown that we don't want it to show for camera pan mechanics.
		//  percentSceneForCamUse * ( (m_SceneWidth - (1024)) * (1 - 1)) ~ is the value for the unseen Parallax while remembering you must have whole value of 1024 included.
		// -percentSceneForCamUse * ( (m_SceneWidth - (1024)) ) ~ This means to move the parallax right while the value of percentSceneForCamUse is negative. Get movement based on the amount next to X scene offset.
		float calculatedXPos = -(-(m_SceneWidth - (1024)) * percentSceneForCamUse + m_SceneOffset) + m_SceneOffset;

		// Pass the parallax value, 1 for 1024 parallax. Remove 1024 value from scene width to get true max/min, add/subtract the value to the initial position.
		return currPos + (parallax * (calculatedXPos+(1024)-m_SceneWidth));
	}

	// This method find's up the game object hierarchy until it finds an object with a parallax script and returns the parallax amount
	// if nothing is found, it'll return 0 instead.
	public static float FindParallaxDistance(GameObject helperOrChildObj)
	{
		StarParallaxHelper par = null;
		for (Transform parent = helperOrChildObj.transform; par == null && parent != null; parent = parent.parent)
		{
			par = parent.gameObject.GetComponent<StarParallaxHelper>();
		}

		return par == null ? 0 : par.m_parallaxDistance;
	}

	// Given a world position of a game object with a parallax script
	// this method will return what the position WOULD be if the camera 
    // was at the input world position. This does not move the camera object, 
    // it just returns what the position would be.
    // Optionally, x can be adjusted with an optional offset parameter.
	public static float GetCameraParallaxPosX(float camWorldX, GameObject parallaxObj, float offset=0.0f)
	{
		float parallaxDistance = FindParallaxDistance(parallaxObj);
		parallaxDistance *= -1;		//the parallax value is the backgrounds movement amount, it needs to move the opposite direction from the object
        
		float worldOffsetPos = offset + parallaxObj.transform.position.x;		//world position adjusted to center on camera
        //calculate the diff from the starting point (where camera is) to the current parallax position, then multiply that by the percentage we want to move the bkgrnd
        //then add that offset to our starting pos
		float bkgrndAdjustedParallaxOffset = (worldOffsetPos - camWorldX) / (1.0f - parallaxDistance);
		return camWorldX + bkgrndAdjustedParallaxOffset;
	}
}
