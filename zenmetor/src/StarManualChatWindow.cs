/*
 * Builds a scripted dialogue window on top of StarChatWindow. Create makes a GameObject that
 * carries the component, assigns the prefab and initializes it at once. SetNextWindow links an
 * option to the window it should show next, and a null target closes the window instead.
 */
using UnityEngine;
using pellaNo.GameSystems;
using pellaNo;

public class StarManualChatWindow : StarChatWindow
{
	/// <summary>
	/// Keeps Init from running more than once, however many times Start is called.
	/// </summary>
	private bool m_initialized = false;
	
	/// <summary>
	/// Start is called directly, so the window is ready before it is returned. The flag makes any
	/// later call to Start do nothing.
	/// </summary>
	public static StarManualChatWindow Create(StarChatUIObject prefab, string name = "manual_chat_window", Transform parent = null)
	{
		GameObject obj = new GameObject (name, typeof(StarManualChatWindow));
		obj.transform.parent = parent;
		StarManualChatWindow window = obj.GetComponent<StarManualChatWindow>();
		
		window.chatPrefab = prefab;
		window.Start ();
		
		return window;
	}
	
	public void Start()
	{
		if (!m_initialized) {
			Init(true);
			m_initialized = true;
		}
	}
	
	/// <summary>
	/// The target window travels as callback data, and WindowOptionSelected reads it back from the
	/// event's UserData.
	/// </summary>
	public void SetNextWindow(BaseChatWindow.Option option, BaseChatWindow.Window nextWindow)
	{
		option.Callback = WindowOptionSelected;
		option.CallbackData = nextWindow;
	}
	
	private void WindowOptionSelected(gtEvent e)
	{
		BaseChatWindow.Window window = (BaseChatWindow.Window)e.UserData;
		
		if (window == null) {
			Close ();
		}
		else{
			SetCurrentWindow (window);
		}
	}
	
	/// <summary>
	/// Loads "chat_box" from Resources and wires four windows. Window 1 leads to windows 2 and 3,
	/// window 2 leads to window 4, and the shared "Close" option has a null target, so it closes
	/// the window. Window 2 has two pages, and the flow starts at window 1.
	/// </summary>
	public static void TestChatWindow ()
	{
		GameObject obj = (GameObject)Resources.Load("chat_box");

		StarManualChatWindow window = StarManualChatWindow.Create(obj.GetComponent<StarChatUIObject>());
		
		string window1 = "This is window 1";
		string window2Page1 = "This is window 2, page 1";
		string window2Page2 = "This is window 2, page 2";
		string window3 = "This is window 3";
		string window4 = "This is window 4";
		string opt1 = "Go to window 2";
		string opt2 = "Go to window 3";
		string opt3 = "Go to window 4";
		string opt4 = "Close";
		
		BaseChatWindow.Window w1 = new BaseChatWindow.Window ();
		BaseChatWindow.Window w2 = new BaseChatWindow.Window ();
		BaseChatWindow.Window w3 = new BaseChatWindow.Window ();
		BaseChatWindow.Window w4 = new BaseChatWindow.Window ();
		
		BaseChatWindow.Option o1 = new BaseChatWindow.Option ();
		BaseChatWindow.Option o2 = new BaseChatWindow.Option ();
		BaseChatWindow.Option o3 = new BaseChatWindow.Option ();
		BaseChatWindow.Option o4 = new BaseChatWindow.Option ();
		
		w1.Pages.Add (window1);
		w2.Pages.Add (window2Page1);
		w2.Pages.Add (window2Page2);
		w3.Pages.Add (window3);
		w4.Pages.Add (window4);
		
		w1.Options.Add (o1);
		w1.Options.Add (o2);
		w1.Options.Add (o4);
		
		w2.Options.Add (o3);
		w2.Options.Add (o4);
		
		w3.Options.Add (o4);
		
		w4.Options.Add (o4);
		
		o1.Text = opt1;
		o2.Text = opt2;
		o3.Text = opt3;
		o4.Text = opt4;
		
		window.SetNextWindow (o1, w2);
		window.SetNextWindow (o2, w3);
		window.SetNextWindow (o3, w4);
		window.SetNextWindow (o4, null);
		
		window.SetCurrentWindow (w1);
	}
}
