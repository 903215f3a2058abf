/*
 * A background button of the album maker. It locks, prices and owns its background the way
 * AlbumCharacterPoseButton does a pose; a click puts the background on the album being edited.
 */
public class AlbumSetBackgroundButton : AlbumCharacterPoseButton
{
    public override void OnClick()
    {
        StarAlbumMenuController.Instance.albumEditor.SetBackground(poseAnimationName);
    }
}
