/*
 * A sticker pack button of the album maker. It locks, prices and owns its pack the way
 * AlbumCharacterPoseButton does a pose; a click opens the pack's sticker select menu under the
 * pack's display name.
 */
public class AlbumStickerCategoryButton : AlbumCharacterPoseButton
{
    public override void OnClick()
    {
        pellaNo.gtVariableTable.SetString("sticker_pack_name", poseDisplayName.text);
        menuController.LoadMenu("sticker_select", poseAnimationName);
    }
}
