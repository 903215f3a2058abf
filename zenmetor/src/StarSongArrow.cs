/*
 * Sets an arrow image to its up or down sprite from m_isUp when the object starts.
 */
using UnityEngine;

public class StarSongArrow : MonoBehaviour {
	public bool m_isUp;
	
	public string m_SpriteUpName = string.Empty;
	public string m_SpriteDnName = string.Empty;
	
	// Use this for initialization
	void Start () {
		m_SpriteUpName = GetComponent<StarUIImage>().m_SpriteName;
		// The down name is the up name with each "Up" replaced by "Down", so ArrowUp becomes
		// ArrowDown.
		m_SpriteDnName = m_SpriteUpName.Replace("Up", "Down");
		
		if (m_isUp)
		{
			gameObject.GetComponent<StarUIImage>().SwapSprite(m_SpriteUpName);
		}
		else
		{
			gameObject.GetComponent<StarUIImage>().SwapSprite(m_SpriteDnName);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
