/*
 * Sets its Image's color every frame to show whether the album background can be moved. It is
 * fully transparent when movement is off, keeps its original color when movable and untouched, and
 * drops to 0.3 alpha while any touch is active.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class MoveableBackgroundIndicator : MonoBehaviour
{
    private Image myImage;
    private Color originalColor;
    private Color transparentColor;
    private Color slightlyTransparentColor;

    void Start()
    {
        myImage = GetComponent<Image>();
        // The inspector-set color is cached once here, and Update switches between it and the two
        // alpha variants built from it.
        originalColor = myImage.color;
        transparentColor = new Color(originalColor.r, originalColor.g, originalColor.b, 0.0f);
        slightlyTransparentColor = new Color(originalColor.r, originalColor.g, originalColor.b, 0.3f);
    }

    void Update()
    {
        if (StarAlbumBackground.isMovable)
        {
            if (Input.touchCount == 0)
            {
                myImage.color = originalColor;
            }
            else
            {
                myImage.color = slightlyTransparentColor;
            }
        }
        else
        {
            myImage.color = transparentColor;
        }
    }
}
