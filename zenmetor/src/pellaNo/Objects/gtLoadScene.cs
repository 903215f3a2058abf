/*
 * Drives a loading screen: it starts two optional labels, copies the game manager's loading
 * message into one each frame, and requests a load of the last save location.
 */
namespace pellaNo.Objects
{
	using pellaNo.Manager;
	using pellaNo.UI;
	using UnityEngine;

	public class gtLoadScene : MonoBehaviour
	{
		public gtUIText hintText = null;
		public gtUIText loadingText = null;

		/// <summary>
		/// So that we dont switch scenes before loading the target object
		/// </summary>
		protected bool isChangingScenes = false;

		public virtual void Start () 
		{
			if(hintText != null)
				hintText.Start();
			if(loadingText != null)
				loadingText.Start();

			isChangingScenes = gtGameManager.instance.LoadLastSaveLocation();
		}
		
		public virtual void Update()
		{
			if(loadingText != null && loadingText.text != null)
				loadingText.text.text = gtGameManager.instance.GetLoadingMessage();
			
			// The request repeats each frame while it returns false; once it returns true, no
			// further requests are made.
			if(!isChangingScenes)
			{
				isChangingScenes = gtGameManager.instance.LoadLastSaveLocation();
			}
		}
	}
}
