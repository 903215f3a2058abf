/*
 * Base for album decoration buttons. Setup hides every child image and the label, keeps the
 * button's own Image as the decoration picture and lets the subclass set it. Clicking asks the
 * subclass for a new decoration object and, if one is returned, sends it upward to
 * AddDecorationToAlbum.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class AlbumDecoCreateButton : MonoBehaviour
{
    protected Image decoImage;

    protected string decoName;

    // Use this for initialization
    void Start ()
    {
        // Takes the first Image on this object or its children; Setup later sets decoImage to the
        // object's own Image.
        this.decoImage = GetComponentInChildren<Image>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void Setup(string decorationName)
    {
        Image backgroundImage = GetComponent<Image>();
        Image[] imageComponents = GetComponentsInChildren<Image>();

        this.decoImage = backgroundImage;
        // The object's own Image is skipped, because deactivating its GameObject would hide the
        // whole button.
        for (int i = 0; i < imageComponents.Length; ++i)
        {
            if (!ReferenceEquals(backgroundImage, imageComponents[i]))
            {
                imageComponents[i].gameObject.SetActive(false);
            }
        }

        Text textDisplay = GetComponentInChildren<Text>();

        // Only the first Text is hidden; the check allows buttons that have no label.
        if(textDisplay != null)
        {
            textDisplay.gameObject.SetActive(false);
        }

        this.decoName = decorationName;

        SetImage(this.decoName);
    }

    public void OnClick()
    {
        GameObject characterTemplate = CreateDecoration();
        // A null result means nothing is sent.
        if (characterTemplate == null)
        {
            return;
        }

        // Having no ancestor that handles AddDecorationToAlbum is not an error.
        SendMessageUpwards("AddDecorationToAlbum", characterTemplate, SendMessageOptions.DontRequireReceiver);
    }

    abstract protected void SetImage(string decorationName);
    abstract public GameObject CreateDecoration();
}
