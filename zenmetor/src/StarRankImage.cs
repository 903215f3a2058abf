/*
 * Shows one icon for the player's current fame rank, checking for a change in fame each frame and
 * refreshing only when the value differs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StarRankImage : MonoBehaviour {

    public Image[] rankIcons;

    float currentFame;

	// Use this for initialization
	void Start () {
        currentFame = StarPlayerInfo.Instance.m_CurFame;

        UpdateFameRank();
	}
	
	// Update is called once per frame
	void Update () {
		if(currentFame != StarPlayerInfo.Instance.m_CurFame)
        {
            currentFame = StarPlayerInfo.Instance.m_CurFame;

            UpdateFameRank();
        }
	}

    public void UpdateFameRank()
    {
        // The loop turns every icon off, then the index, capped at the list's maximum rank, turns
        // one on; rankIcons needs an entry at that index.
        int previousIndex = StarUtilities.GetPreviousFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame);

        previousIndex = Math.Min(StarUtilities.GetListMaxFameRank(), previousIndex);

        for (int i = 0; i < rankIcons.Length; i++)
        {
            rankIcons[(i + previousIndex) % rankIcons.Length].gameObject.SetActive(false);
        }

        rankIcons[previousIndex].gameObject.SetActive(true);
    }
}
