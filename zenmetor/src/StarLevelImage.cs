/*
 * Assigns a sprite to the Image on this object, and also runs in edit mode because of
 * ExecuteInEditMode. InitImage and UpdateImage both fetch the Image again when the cached field is
 * null or refers to a different Image than the one on this transform; only InitImage also flags
 * the transform as changed.
 */
using UnityEngine;
using UnityEngine.UI;

// 必须加上,否则无法在编辑模式下运行
// Without it the script does not run in edit mode
[ExecuteInEditMode]
public class StarLevelImage : MonoBehaviour {
	public string m_SpriteName;
    public Image m_ImageComponent;

    [HideInInspector]
    public bool m_isLocalized;

    Vector3 position = Vector3.zero;

    public void InitImage(Sprite image)
    {
        if(m_ImageComponent == null || m_ImageComponent != transform.GetComponent<Image>())
        {
            m_ImageComponent = GetComponent<Image>();
        }
        
        // Sets Unity's hasChanged flag, which stays true until some code resets it; UpdateImage
        // does not touch it.
        transform.hasChanged = true;
        m_ImageComponent.sprite = image;

        if (m_ImageComponent.sprite == null)
        {
        }
    }

    public void UpdateImage(Sprite image)
    {
        if(m_ImageComponent == null || m_ImageComponent != transform.GetComponent<Image>())
        {
            m_ImageComponent = GetComponent<Image>();
        }
		
        m_ImageComponent.sprite = image;

        if (m_ImageComponent.sprite == null)
        {
        }
    }
    public void Awake()
    {
        // 只在游戏模式下运行
        if (!Application.isPlaying)
        {
            return;
        }
    }

	void Update () {
	}
}
