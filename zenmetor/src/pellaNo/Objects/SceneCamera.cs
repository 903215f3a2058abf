/*
 * Runs an orthographic camera that sizes itself to a scene background's bounds, follows mouse or
 * touch drags with inertia, and plays eased pans and zooms. Update latches mouse-button edges and
 * advances the pan and zoom timers. FixedUpdate turns those edges, a held button or the first
 * touch into StartDrag, Drag and EndDrag calls, then decays leftover velocity. OnGUI moves the
 * camera along a pan and turns zoomValue into orthographicSize. Drag and inertia steps are clipped
 * by KeepInBoundsMovement, and PLAYER alignment and optional pan targets by KeepInBounds, both
 * against cameraMovementBounds offset by the background's camera-bounds transform.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Utilities;

namespace pellaNo.Objects
{
	public class SceneCamera : MonoBehaviour
	{
		public enum Alignments
		{
			UPPER_LEFT, MIDDLE_LEFT, LOWER_LEFT, UPPER_CENTER, MIDDLE_CENTER, LOWER_CENTER, UPPER_RIGHT, MIDDLE_RIGHT, LOWER_RIGHT, PLAYER
		}
		/// <summary>
		/// Set in Awake and cleared in OnDestroy; while it is null, Instance falls back to a lookup
		/// by name.
		/// </summary>
		private static SceneCamera instance;

		//This has to be set to true for all Hud Cameras.
		//Other component scripts' cameras check for this, and
		//they will shut down their own camera functions if this is true.
		int m_hudCameraBlock;
		/// <summary>
		/// Acts as a counter: each true set adds one and each false set removes one, floored at
		/// zero. After two true sets it stays a HUD camera until two false sets. While it is set,
		/// AttachToScene, SetAlignment and FixedUpdate input are skipped.
		/// </summary>
		public bool isHudCamera
		{
			get { return m_hudCameraBlock > 0; }
			set
			{
				m_hudCameraBlock += value ? 1 : -1;
				if(m_hudCameraBlock < 0)
					m_hudCameraBlock = 0;
			}
		}

		/// <summary>
		/// 0 eases by adding a fraction of the remaining gap each frame; 1 interpolates from
		/// originalZoom. SetZoom(zoom, time) resets this to 0, so SetZoomType must be called after
		/// it to take effect.
		/// </summary>
		int zoomType = 0;
		float originalZoom = 0f;
		float goalZoom = 0f;
		float zoomTime = 0f;
		float zoomT = 0f;
		bool isZooming = false;
		readonly int maxZoom = 500;

		float panTime = 0f;
		float panT = 0f;
		Vector3 panStart = Vector3.zero;
		Vector3 panTarget = Vector3.zero;
		/// <summary>
		/// Amount taken off the bounds' half-height to get orthographicSize, so larger values zoom
		/// in; with extents.y 10 and zoomValue 4 the size is 6.
		/// </summary>
		float zoomValue = 0f;
		bool isPanning;
		/// <summary>
		/// Button edges are latched in Update and consumed in FixedUpdate, because
		/// GetMouseButtonDown and GetMouseButtonUp are true for only one frame and a fixed step may
		/// not run in that frame.
		/// </summary>
		bool mouseDownPending;
		bool mouseUpPending;
		bool isDragging;					/// <summary> Is the camera being dragged. </summary>
		Vector3 touchStart = Vector3.zero;	/// <summary> Position of the start of the drag/touch/swipe. </summary>
		Vector3 velocity = Vector3.zero;	/// <summary> Current speed of the camera. </summary>

		public Alignments startingAlignment = Alignments.MIDDLE_CENTER;
		public Bounds cameraMovementBounds = new Bounds();
		public int DragThreshold = 10;					/// <summary> Pixels the mouse/finger must move before it is considered a drag. </summary>
		[System.NonSerialized]public float ReleaseVelocityMag = 0.8f;	/// <summary> Camera drag velocity distance multiplier. Increase for a more sensitive drag. </summary>
		[System.NonSerialized]public float SwipeMaxVelocity = 240f;
		[System.NonSerialized]public float SwipeSlowdown = 100f;
		public StarUnityScene UnitySceneBackground = null;
		public bool constrainX = false;
		public bool constrainY = false;

		/// <summary>
		/// When no instance is registered, returns the component on a GameObject named SceneCamera
		/// without storing it, so each such call searches again.
		/// </summary>
		public static SceneCamera Instance
		{
			get
			{
				if(SceneCamera.instance == null)
				{
					var go = GameObject.Find("SceneCamera");
					return go != null ? go.GetComponent<SceneCamera>() : null;
				}
				return instance;
			}
		}
		public bool is_panning { get { return isPanning; } }
		void Awake()
		{
			SceneCamera.instance = this;
		}
		void OnDestroy()
		{
			SceneCamera.instance = null;
		}
		/// <summary>
		/// Copies frame rate and bounds from the scene, sizes the view to the rounded half-height
		/// minus zoomValue, then places the camera by startingAlignment. A null scene only logs a
		/// warning.
		/// </summary>
		public void AttachToScene(StarUnityScene scene)
		{
			if (isHudCamera) return;

			if (!scene)
			{
				gtLogger.LogWarning("objects", "Scene is null!");
			}
			else
			{
				UnitySceneBackground = scene;
				Application.targetFrameRate = UnitySceneBackground.GetFps();

				cameraMovementBounds = UnitySceneBackground.GetBounds();
				GetComponent<Camera>().orthographicSize = cameraMovementBounds.extents.y - zoomValue;
				// Rounds to a whole size; for example, extents.y 7.6 with zoomValue 0 gives 8.
				// Unlike OnGUI, this path has no floor of 1.
				GetComponent<Camera>().orthographicSize = Mathf.RoundToInt(GetComponent<Camera>().orthographicSize);
				// Overrides the 1000 set at the top of Start, because Start calls this method
				// afterwards.
				GetComponent<Camera>().farClipPlane = 5000f;

				SetAlignment(this.startingAlignment);
			}
		}

		/// <summary>
		/// Width and height come from gtCameraManager.Main, not from this camera. Only x depends on
		/// the column: left puts the view's left edge on bounds min.x, so min.x -20, offset 0 and
		/// width 16 give x -12. y is always the bounds transform's y, so the three rows of each
		/// column give the same position, and z is fixed at -10.
		/// </summary>
		public void SetAlignment(Alignments alignment)
		{
			if (isHudCamera) return;

			float height = 2 * gtCameraManager.Main.orthographicSize;
			float width = height * gtCameraManager.Main.aspect;
			Vector3 extraTransformFix = Vector3.zero;
			if(UnitySceneBackground)
				extraTransformFix = UnitySceneBackground.m_CameraBounds.transform.position;

			switch(alignment)
			{
				case Alignments.UPPER_LEFT:
					transform.position = new Vector3(cameraMovementBounds.min.x + extraTransformFix.x + width / 2, extraTransformFix.y, -10);
					break;
				case Alignments.MIDDLE_LEFT:
					transform.position = new Vector3(cameraMovementBounds.min.x + extraTransformFix.x + width / 2, extraTransformFix.y, -10);
					break;
				case Alignments.LOWER_LEFT:
					transform.position = new Vector3(cameraMovementBounds.min.x + extraTransformFix.x + width / 2, extraTransformFix.y, -10);
					break;
				case Alignments.UPPER_CENTER:
					transform.position = new Vector3(cameraMovementBounds.center.x + extraTransformFix.x, extraTransformFix.y, -10);
					break;
				case Alignments.MIDDLE_CENTER:
					transform.position = new Vector3(cameraMovementBounds.center.x + extraTransformFix.x, extraTransformFix.y, -10);
					break;
				case Alignments.LOWER_CENTER:
					transform.position = new Vector3(cameraMovementBounds.center.x + extraTransformFix.x, extraTransformFix.y, -10);
					break;
				case Alignments.UPPER_RIGHT:
					transform.position = new Vector3(cameraMovementBounds.max.x + extraTransformFix.x - width / 2, extraTransformFix.y, -10);
					break;
				case Alignments.MIDDLE_RIGHT:
					transform.position = new Vector3(cameraMovementBounds.max.x + extraTransformFix.x - width / 2, extraTransformFix.y, -10);
					break;
				case Alignments.LOWER_RIGHT:
					transform.position = new Vector3(cameraMovementBounds.max.x + extraTransformFix.x - width / 2, extraTransformFix.y, -10);
					break;
				// Shifts by a fifth of the view width scaled by the player direction value, lets
				// the parallax helper turn that into an x, then clamps the whole position with
				// KeepInBounds.
				case Alignments.PLAYER:
					float offsetAmount = width / 5f * StarPlayerInfo.Instance.GetPlayerDirection();
                    float newCameraOffsetPos = StarParallaxHelper.GetCameraParallaxPosX(transform.position.x, StarPlayerInfo.Instance.m_CurrentMarker.gameObject, offsetAmount);
					Vector3 playerPosition = new Vector3(newCameraOffsetPos, extraTransformFix.y, -10);
					KeepInBounds(ref playerPosition);
					transform.position = playerPosition;
					break;
			}
		}

		/// <summary>
		/// Only records the pan: Update advances panT and OnGUI moves the camera, while FixedUpdate
		/// ignores input until the pan ends. The target is clamped before z is forced to -50, and a
		/// panTime of 0 makes OnGUI jump straight to the target.
		/// </summary>
		public void PanCameraTo(Vector3 panTarget, float panTime, bool keepInBounds = false)
		{
			isPanning = true;
			panStart = this.transform.position;
			panT = 0f;
			this.panTime = panTime;
			if(keepInBounds)
				KeepInBounds(ref panTarget);
			this.panTarget = panTarget;
			this.panTarget.z = -50f;
		}

		/// <summary>
		/// Clamps the goal to 0..maxZoom and starts an animation from the current zoomValue, which
		/// Update runs. A time of 0 makes Update snap to the goal on its next call.
		/// </summary>
		public void SetZoom(float zoom, float time)
		{
			if(zoom > maxZoom)
				zoom = maxZoom;
			if (zoom < 0f)
				zoom = 0f;

			zoomT = 0f;
			zoomTime = time;
			goalZoom = zoom;
			originalZoom = zoomValue;
			zoomType = 0;

			isZooming = true;
		}

		/// <summary>DEFAULT eases toward the goal zoom; USER moves from the starting zoom along the eased curve.</summary>
		public enum EZOOM_TYPE
		{
			DEFAULT,
			USER
		}

		public void SetZoomType(EZOOM_TYPE type)
		{
			this.zoomType = (int)type;
		}

		/// <summary>
		/// Sets zoomValue without clamping; a running zoom animation keeps overwriting it until
		/// that animation finishes.
		/// </summary>
		public void SetZoom(float zoom)
		{
			zoomValue = zoom;
		}

		public void IncrementZoom(float zoom)
		{
			zoomValue += zoom;
			if(zoomValue < 0)
				zoomValue = 0;
			if (zoomValue > maxZoom)
				zoomValue = maxZoom;
		}

		public float GetZoom()
		{
			return zoomValue;
		}

		public void UpdateCamera() { }


		public void ResetCameraSettings() { }

		/// <summary>
		/// Looks up a StarUnityScene when none is assigned, then attaches to it. Without one, the
		/// far clip stays at 1000 and FixedUpdate does nothing.
		/// </summary>
		public void Start()
		{
			GetComponent<Camera>().farClipPlane = 1000;
		
			if(!UnitySceneBackground)
			{
				gtLogger.LogWarning("camera", "Attach a FlashScene or unityscene to " + gameObject.name);
				gtLogger.LogWarning("camera", "Attempting to add scene now");
				UnitySceneBackground = (StarUnityScene)(FindObjectOfType(typeof(StarUnityScene)));
			}
			if(UnitySceneBackground)
				AttachToScene(UnitySceneBackground);

			if(BackKeyManager.Exists)
				BackKeyManager.Instance.SetUIReferenceCamera(gameObject);
		}

		// GUI-related calls
		public void OnGUI()
		{
			if(isPanning)
			{
				if(panT < panTime)
				{
					// panT is advanced in Update; here its eased fraction picks the point between
					// start and target.
					float amt = gtMath.EaseInEaseOut(panT / panTime);
					Vector3 newPosition = Vector3.Lerp(panStart, panTarget, amt);
					transform.position = newPosition;
				}
				else
				{
					// On arrival the drag anchor moves to the pointer and inertia is cleared, so a
					// held button does not turn the pan distance into a drag delta.
					isPanning = false;
					transform.position = panTarget;
					touchStart = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
					velocity = Vector3.zero;
				}
			}

			// Applied on every GUI call, so zoom changes made in Update reach the camera here. The
			// floor of 1 keeps the size positive: extents.y 10 and zoomValue 12 give 1 rather than
			// -2.
			GetComponent<Camera>().orthographicSize = System.Math.Max(1.0f, (cameraMovementBounds.extents.y - zoomValue));
		}
	
		// Camera is updated in Fixed Update so that it doesn't vary at different frame rates
		public void FixedUpdate()
		{
			if(!UnitySceneBackground)
				return;

			// Input and inertia run only when nothing holds exclusive touch, no pan is running and
			// this is not a HUD camera. Otherwise the else branch keeps the drag anchor on the
			// pointer and clears velocity.
			if(gtEventManager.HasExclusiveTouch() == false && isPanning == false && !isHudCamera)
			{
				// On non-mobile platforms a pending press starts a drag, a held left button drags,
				// and a pending release ends it. Each of these returns, so inertia runs only when
				// none applies.
				if(Application.platform != RuntimePlatform.Android &&
					Application.platform != RuntimePlatform.IPhonePlayer &&
					Application.platform != RuntimePlatform.WP8Player &&
					Application.platform != RuntimePlatform.BlackBerryPlayer)
				{
					if(mouseDownPending)
					{
						mouseDownPending = false;
						StartDrag(Input.mousePosition);
						return;
					}
					else if(Input.GetMouseButton(gtEventManager.kMouseLeftClick))
					{
						Drag(Input.mousePosition);
						return;
					}
					else if(mouseUpPending)
					{
						mouseUpPending = false;
						EndDrag(Input.mousePosition);
						return;
					}
				}
				else if(Input.touchCount > 0)
				{
					Touch touch = Input.GetTouch(0);
					if(touch.phase == TouchPhase.Began)
					{
						StartDrag(touch.position);
					}
					else if(touch.phase == TouchPhase.Moved)
					{
						Drag(touch.position);
					}
					else if(touch.phase == TouchPhase.Ended)
					{
						EndDrag(touch.position);
					}
					return;
				}

				// Residual speeds under 0.5 are zeroed, so the camera stops instead of creeping.
				if(velocity.magnitude < 0.5)
					velocity = Vector3.zero;

				// Caps speed at SwipeMaxVelocity, slows it by SwipeSlowdown per second, clips it
				// to the bounds and moves a quarter of it. For example, speed 300 is scaled to
				// 240, a 0.02 step removes 2, and the camera moves 59.5 units.
				if(velocity != Vector3.zero)
				{
					float vel = velocity.magnitude;
					if(vel > SwipeMaxVelocity)
						velocity *= SwipeMaxVelocity / vel;
					velocity = Vector3.MoveTowards(velocity, Vector3.zero, Time.deltaTime * SwipeSlowdown);
					KeepInBoundsMovement(ref velocity);
					// Subtracting (p - (p + v)) * 0.25 is the same as adding v * 0.25.
					transform.position -= (transform.position - (transform.position + velocity)) * 0.25f;
				}
			}
			else
			{
				if(!isPanning)
				{
					touchStart = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
					velocity = Vector3.zero;
				}
			}
		}

		void Update()
		{
			if(Input.GetMouseButtonDown(gtEventManager.kMouseLeftClick))
				mouseDownPending = true;
			if(Input.GetMouseButtonUp(gtEventManager.kMouseLeftClick))
				mouseUpPending = true;

			if (isPanning && panT < panTime)
				panT += Time.deltaTime;

			if (isZooming)
			{
				if (zoomT < zoomTime)
				{
					zoomT += Time.deltaTime;
					float amt = gtMath.EaseInEaseOut(zoomT / zoomTime);
					// Type 0 adds the eased fraction of the remaining gap: zoom 30, goal 100 and
					// amt 0.5 give 65. Type 1 sets originalZoom plus amt times the full distance,
					// so 0 to 100 at amt 0.5 gives 50.
					if (zoomType == 0)
						IncrementZoom((goalZoom - zoomValue) * amt);
					else if (zoomType == 1)
					{
						float distToGoal = amt * (goalZoom - originalZoom);
						SetZoom(distToGoal + originalZoom);
					}
				}
				else
				{
					// When the time runs out the zoom snaps to the goal, which also covers a zero
					// duration.
					zoomValue = goalZoom;
					isZooming = false;
				}
			}
		}

		/// <summary>
		/// Records the world point under the pointer and clears isDragging, so movement must pass
		/// the threshold before the camera follows.
		/// </summary>
		void StartDrag(Vector3 position)
		{
			touchStart = GetComponent<Camera>().ScreenToWorldPoint(position);
			velocity = Vector3.zero;
			isDragging = false;
		}

		/// <summary>
		/// The delta is the anchor minus the pointer's current world point. Because
		/// ScreenToWorldPoint follows the camera, moving by a quarter of the delta shrinks the next
		/// delta by that much, so the camera eases toward keeping the grabbed point under the
		/// pointer. velocity holds the last scaled delta for inertia.
		/// </summary>
		void Drag(Vector3 position)
		{
			Vector3 touchPosition = GetComponent<Camera>().ScreenToWorldPoint(position);
			Vector3 deltaMagnitude = touchStart - touchPosition;
			if(isDragging)
			{
				KeepInBoundsMovement(ref deltaMagnitude);
				transform.position += deltaMagnitude * 0.25f;
				velocity = deltaMagnitude * ReleaseVelocityMag;
			}
			else if(ExceedsDragThreshold(deltaMagnitude))
			{
				isDragging = true;
				// Reset the start of the touch to the current touch position so we dont getty jerk from that previous distance.
				touchStart = GetComponent<Camera>().ScreenToWorldPoint(position);
			}
		}

		/// <summary>
		/// A press that never crossed the threshold ends without moving. Otherwise a last quarter
		/// step is applied, and velocity keeps the larger of the current inertia and the release
		/// delta times ReleaseVelocityMag.
		/// </summary>
		void EndDrag(Vector3 position)
		{
			if(!isDragging)
				return;

			isDragging = false;
			Vector3 touchPosition = GetComponent<Camera>().ScreenToWorldPoint(position);
			Vector3 deltaMagnitude = touchStart - touchPosition;

			KeepInBoundsMovement(ref deltaMagnitude);
			transform.position += deltaMagnitude * 0.25f;

			if(deltaMagnitude.magnitude * ReleaseVelocityMag > velocity.magnitude)
				velocity = deltaMagnitude * ReleaseVelocityMag;
		}

		/// <summary>
		/// Adject the distance to move so that the camera will stay in the scene, and not move off the background.
		/// </summary>
		/// <param name="movement"> The distance- how much the camera would move. </param>
		/// <returns> A movement vector by reference after it gives us the amount we should move to stay in bounds. </returns>
		void KeepInBoundsMovement(ref Vector3 movement)
		{
			float height = 2 * GetComponent<Camera>().orthographicSize;
			float width = height * GetComponent<Camera>().aspect;
			Vector3 extraTransformFix = Vector3.zero;
			if(UnitySceneBackground)
				extraTransformFix = UnitySceneBackground.m_CameraBounds.transform.position;

			// Positions are compared relative to the bounds transform. An axis is zeroed when it
			// is constrained or the view is at least as large as the bounds on that axis.
			// Otherwise the move is trimmed so the edge lands on the bound: max.x 50, local x 40
			// and width 16 give an edge at 48, so a move of 5 becomes 2.
			if(constrainX || width >= cameraMovementBounds.size.x)
			{
				movement.x = 0;
			}
			else if((transform.position.x - extraTransformFix.x) + width / 2 + movement.x > cameraMovementBounds.max.x)
			{
				movement.x = cameraMovementBounds.max.x - ((transform.position.x - extraTransformFix.x) + width / 2);
			}
			else if((transform.position.x - extraTransformFix.x) - width / 2 + movement.x < cameraMovementBounds.min.x)
			{
				movement.x = cameraMovementBounds.min.x - ((transform.position.x - extraTransformFix.x) - width / 2);
			}

			if(constrainY || height >= cameraMovementBounds.size.y)
			{
				movement.y = 0;
			}
			else if((transform.position.y - extraTransformFix.y) + height / 2 + movement.y > cameraMovementBounds.max.y)
			{
				movement.y = cameraMovementBounds.max.y - ((transform.position.y - extraTransformFix.y) + height / 2);
			}
			else if((transform.position.y - extraTransformFix.y) - height / 2 + movement.y < cameraMovementBounds.min.y)
			{
				movement.y = cameraMovementBounds.min.y - ((transform.position.y - extraTransformFix.y) - height / 2);
			}
		}

		/// <summary>
		/// Clamps a position rather than a movement, with no size check; when both edges overflow,
		/// the max-side branch is taken. For example, min.x -20, offset x 5, width 16 and pos.x -10
		/// put the left edge at -23, so pos.x becomes -7.
		/// </summary>
		void KeepInBounds(ref Vector3 pos)
		{
			float height = 2 * GetComponent<Camera>().orthographicSize;
			float width = height * GetComponent<Camera>().aspect;
			Vector3 extraTransformFix = Vector3.zero;
			if(UnitySceneBackground)
				extraTransformFix = UnitySceneBackground.m_CameraBounds.transform.position;

			if((pos.x - extraTransformFix.x) + width / 2 > cameraMovementBounds.max.x)
			{
				pos.x = cameraMovementBounds.max.x + extraTransformFix.x - width / 2;
			}
			else if((pos.x - extraTransformFix.x) - width / 2 < cameraMovementBounds.min.x)
			{
				pos.x = cameraMovementBounds.min.x + extraTransformFix.x + width / 2;
			}

			if((pos.y - extraTransformFix.y) + height / 2 > cameraMovementBounds.max.y)
			{
				pos.y = cameraMovementBounds.max.y + extraTransformFix.y - height / 2;
			}
			else if((pos.y - extraTransformFix.y) - height / 2 < cameraMovementBounds.min.y)
			{
				pos.y = cameraMovementBounds.min.y + extraTransformFix.y + height / 2;
			}
		}

		/// <summary>
		/// Only unconstrained axes count, so with both axes constrained a drag never starts. The
		/// threshold is compared against the world-space delta from Drag.
		/// </summary>
		bool ExceedsDragThreshold(Vector3 movement)
		{
			return ((constrainX == false && Mathf.Abs(movement.x) >= DragThreshold) || (constrainY == false && Mathf.Abs(movement.y) >= DragThreshold));
		}

		/// <summary>
		/// Uses Camera.main rather than this camera and only the viewport x: returns 1 beyond the
		/// right edge, -1 beyond the left edge, and 0 otherwise.
		/// </summary>
		public static int screenSide(Vector3 pt)
		{
			Camera cam = Camera.main;
			Vector3 vpPt = cam.WorldToViewportPoint(pt);

			if (vpPt.x > 1.0f)
				return 1;
			else if (vpPt.x < 0.0f)
				return -1;
			else
				return 0;
		}
	}

}
