using UnityEngine;

/// <summary>
/// Automatically sizes a RectTransform so it is always as large as a follower RectTransform.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class UIAutoSizer : MonoBehaviour {

    /// <summary>
    /// The dimensions that are resized to match the follower.
    /// </summary>
    public UIAutoSizer.AutoSizeDimension autoSizeDimension;
    
    /// <summary>
    /// The RectTransform to match the size of. Width, Height etc is calculated on the fly in Update.
    /// </summary>
    public RectTransform follower;

    public Vector2 offset = Vector2.zero;
    public Vector2 minSize = Vector2.zero;

    RectTransform rectTransform;

    void Awake() {
        rectTransform = GetComponent<RectTransform>();
    }

    void Start() {
        Update();
    }

    void Update()
    {
        switch (this.autoSizeDimension)
        {
            case UIAutoSizer.AutoSizeDimension.Horizontal:
                this.rectTransform.sizeDelta = new Vector2(Mathf.Max(minSize.x, this.follower.rect.width + this.offset.x), this.rectTransform.rect.height);
                break;
            case UIAutoSizer.AutoSizeDimension.Vertical:
                rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, Mathf.Max(minSize.y, follower.rect.height + offset.y));
                break;
            case UIAutoSizer.AutoSizeDimension.Both:
                rectTransform.sizeDelta = new Vector2(Mathf.Max(minSize.x, follower.rect.width + offset.x), Mathf.Max(minSize.y, follower.rect.height + offset.y));
                break;
        }
    }

    public enum AutoSizeDimension
    {
        Horizontal,
        Vertical,
        Both
    }
}
