/*
 * The Android back button's window stack. A window pushes itself with AddToStack when it opens and
 * leaves with RemoveFromStack when it closes; CheckBackKey, polled each frame by gtGameManager,
 * answers the back key by calling the top window's callback. A window pushed without a callback is
 * the dialog of StarDialogManager, which is answered with the button its mButtonType names: the
 * only or middle button, or the left one of two. The back key is ignored while the loading screen
 * is up or no window is open. Instance creates the manager on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackKeyManager : MonoBehaviour
{
	public enum ButtonType
	{
		None,
		OneButton,
		TwoButtons,
		ThreeButtons
	}

	class StackEntry
	{
		public GameObject window;
		public Action callback;
	}

	static BackKeyManager instance = null;

	public ButtonType mButtonType = ButtonType.None;

	public bool IsLoadingScreenActive { get; set; }

	readonly List<StackEntry> stack = new List<StackEntry>();

	/// <summary>The camera the UI is drawn with, handed in by the scene camera.</summary>
	GameObject uiReferenceCamera;

	public static BackKeyManager Instance
	{
		get
		{
			Init();
			return instance;
		}
	}

	public static bool Exists
	{
		get { return instance != null; }
	}

	public static void Init()
	{
		if (instance != null)
			return;

		GameObject obj = new GameObject("BackKeyManager");
		DontDestroyOnLoad(obj);
		instance = obj.AddComponent<BackKeyManager>();
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>Puts the window on top of the stack, moving it there if it is already in.</summary>
	public void AddToStack(GameObject window, Action callback)
	{
		RemoveFromStack(window);
		stack.Add(new StackEntry { window = window, callback = callback });
	}

	public void RemoveFromStack(GameObject window)
	{
		stack.RemoveAll(entry => entry.window == window);
	}

	public void SetUIReferenceCamera(GameObject cameraObject)
	{
		uiReferenceCamera = cameraObject;
	}

	public void CheckBackKey()
	{
		if (!Input.GetKeyUp(KeyCode.Escape) || IsLoadingScreenActive)
			return;

		// Windows destroyed without leaving the stack are dropped.
		stack.RemoveAll(entry => entry.window == null);
		if (stack.Count == 0)
			return;

		StackEntry top = stack[stack.Count - 1];
		if (top.callback != null)
		{
			top.callback();
			return;
		}

		StarDialogManager dialog = top.window.GetComponent<StarDialogManager>();
		if (dialog == null)
			return;

		switch (mButtonType)
		{
			case ButtonType.OneButton:
			case ButtonType.ThreeButtons:
				dialog.OnClickCenter();
				break;
			case ButtonType.TwoButtons:
				dialog.OnClickLeft();
				break;
		}
	}

	/// <summary>Quits the application after the current frame.</summary>
	public IEnumerator CoQuit()
	{
		yield return null;
		Application.Quit();
	}
}
