/*
 * Builds a horizontal row of category buttons from the category list stored under the CSV file's
 * name, then selects the first category. Each button is a copy of a generic prefab with the
 * requested button type T added. Selecting a category, either at build time or when a button
 * reports CategorySelected, makes that button fill the options menu. ClearCategoryOptions destroys
 * all the buttons so the row can be rebuilt.
 */
using UnityEngine;

using pellaNo.Manager;

public class AlbumDecoCategoryMenu : MonoBehaviour
{
    public AlbumDecoOptionsMenu optionsMenu;

    private float optionSpacing = 10.0f;

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void CreateCategoryOptions<T>(string csvFilename) where T : AlbumDecoCategoryButton
    {
        // The list is looked up by gtHelpers.Hash of the file name followed by ":categories".
        SList categories = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(csvFilename + ":categories"));

        GameObject categoryButtonPrefab = Resources.Load<GameObject>("Prefabs/Albums/GenericButton");

        RectTransform buttonRectTransform = categoryButtonPrefab.GetComponent<RectTransform>();
        float buttonAndSpacerLength = buttonRectTransform.sizeDelta.x + this.optionSpacing;
        // Each slot is the button width plus 10. With width 100, the x positions are 105, 215, 325
        // and so on.
        float buttonXPos = buttonAndSpacerLength - this.optionSpacing / 2;

        if (categories.numItems < 1)
        {
            // An empty list returns before any button is created or selected.
            return;
        }

        GameObject tempCategoryButtonGameObject = Instantiate(categoryButtonPrefab);
        // T is added before any cloning, so every copy made from this button carries a T as well.
        tempCategoryButtonGameObject.AddComponent<T>();

        tempCategoryButtonGameObject.transform.SetParent(transform);
        tempCategoryButtonGameObject.transform.localPosition = new Vector3(buttonXPos, 0.0f, 0.0f);
        buttonXPos += buttonAndSpacerLength;

        for (int i = 1; i < categories.numItems; ++i)
        {
            // Copies are cloned from the first button before it is set up, and each copy then gets
            // its own category through Setup.
            GameObject tempCategoryButtonObject = Instantiate(tempCategoryButtonGameObject);
            tempCategoryButtonObject.transform.SetParent(transform);
            tempCategoryButtonObject.transform.localPosition = new Vector3(buttonXPos, 0.0f, 0.0f);
            buttonXPos += buttonAndSpacerLength;

            AlbumDecoCategoryButton tempButtonScript = tempCategoryButtonObject.GetComponent<AlbumDecoCategoryButton>();
            tempButtonScript.Setup(categories[i]);
        }

        AlbumDecoCategoryButton tempCategoryButtonScript = tempCategoryButtonGameObject.GetComponent<AlbumDecoCategoryButton>();
        // The first button is set up last, after all copies, and is then selected so its options
        // show by default.
        tempCategoryButtonScript.Setup(categories[0]);
        CategorySelected(tempCategoryButtonScript);
    }

    public void ClearCategoryOptions()
    {
        AlbumDecoCategoryButton[] categoryButtons = GetComponentsInChildren<AlbumDecoCategoryButton>();

        for (int i = 0; i < categoryButtons.Length; ++i)
        {
            // Destroy takes effect at the end of the frame, so a rebuild in the same frame would
            // still find the old buttons as children.
            Destroy(categoryButtons[i].gameObject);
        }
    }

    public void CategorySelected(AlbumDecoCategoryButton category)
    {
        // Called directly after building and also through SendMessageUpwards from a clicked
        // button.
        category.PopulateOptions(this.optionsMenu);
    }
}
