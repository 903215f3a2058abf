/*
 * Copies the public song name and sales strings into their Text components each frame, writing
 * each one only while its Text is active.
 */
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

public class StarSongTitlecard : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}

    public GameObject m_SongName;
    public GameObject m_SongSales;

    /// <summary>
    /// Set these from outside; Update pushes them to the visible text.
    /// </summary>
    public string m_SongNameText = string.Empty;
    public string m_SongSalesText = string.Empty; 
	// Update is called once per frame
	void Update ()
    {
        if(m_SongName.GetComponent<Text>().IsActive())
        {
            m_SongName.GetComponent<Text>().text = m_SongNameText;
        }

        if(m_SongSales.GetComponent<Text>().IsActive())
        {
            m_SongSales.GetComponent<Text>().text = m_SongSalesText;
        }
    }
}
