/*
 * An Image whose sprite is picked by name. SwapSprite loads the named sprite from the Resources
 * folder in m_SpritePath into the Image on the same GameObject; Start shows m_SpriteName.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarUIImage : MonoBehaviour
{
    public string m_SpriteName = string.Empty;
    public string m_SpritePath = "Images/UI/";

    void Start()
    {
        if (!string.IsNullOrEmpty(m_SpriteName))
        {
            SwapSprite(m_SpriteName);
        }
    }

    public void SwapSprite(string spriteName)
    {
        m_SpriteName = spriteName;
        Sprite sprite = Resources.Load<Sprite>(m_SpritePath + spriteName);
        Image image = GetComponent<Image>();
        if (image != null && sprite != null)
        {
            image.sprite = sprite;
        }
    }
}
