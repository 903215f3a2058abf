/*
 * Base for album category buttons. Setup records the category name, finds the icon image and the
 * label among the button's components, and lets the subclass display them. Clicking sends
 * CategorySelected up the hierarchy with this button. Subclasses decide how the button looks and
 * which options appear.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class AlbumDecoCategoryButton : MonoBehaviour
{
    public Image categoryImage;
    public Text categoryText;
    protected string categoryName = "";

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public string getCategoryName()
    {
        return categoryName;
    }

    /// <summary>
    /// If no Image is found, categoryImage keeps whatever it held before.
    /// </summary>
    public void Setup(string category_name)
    {
        categoryName = category_name;

        Image backgroundImage = GetComponent<Image>();
        Image[] imageComponents = GetComponentsInChildren<Image>();

        // GetComponentsInChildren includes this object's own Image, so when there are several, the
        // first one that is not the background becomes the icon. With exactly one Image, that one
        // is used even if it is the background.
        if (imageComponents.Length > 1)
        {
            if (ReferenceEquals(backgroundImage, imageComponents[0]))
            {
                categoryImage = imageComponents[1];
            }
            else
            {
                categoryImage = imageComponents[0];
            }
        }
        else if (imageComponents.Length == 1)
        {
            categoryImage = imageComponents[0];
        }
        else
        {
            // Error - can't find category asset
        }

        // The first Text found becomes the label; it is null if there is none.
        categoryText = GetComponentInChildren<Text>();

        SetButtonDisplay(categoryName);
    }

    public void OnClick()
    {
        // Any ancestor with a CategorySelected method, such as AlbumDecoCategoryMenu, receives
        // this button. Having no receiver is not an error.
        SendMessageUpwards("CategorySelected", this, SendMessageOptions.DontRequireReceiver);
    }

    abstract protected void SetButtonDisplay(string category_name);
    abstract public void PopulateOptions(AlbumDecoOptionsMenu optionsMenu);
}
