/*
 * A category button that shows its category as text instead of an image and fills in no options
 * when selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumCharacterCategoryButton : AlbumDecoCategoryButton
{
    protected override void SetButtonDisplay(string category_name)
    {
        categoryImage.gameObject.SetActive(false);

        categoryText.text = category_name;
        categoryText.gameObject.SetActive(true);
    }

    public override void PopulateOptions(AlbumDecoOptionsMenu optionsMenu)
    {
    }
}
