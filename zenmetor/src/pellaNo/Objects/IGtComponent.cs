/*
 * Contract for a component that exposes its event handler, is updated and destroyed, and is told
 * about scene changes.
 */
namespace pellaNo.Objects
{
	public interface IGtComponent
	{
#region Properties
		gtEventHandler EventHandler
		{
			get;
		}
#endregion
#region Methods
		void Update();
		void DestroyComponent();
		void OnPreSceneChange( string sceneName );
		void OnSceneChange();
#endregion
	}

}
