/*
 * A vertical scrolling list. SetData makes one copy of entryPrefab under content for each item,
 * placed one entry height below the last, and hands it its item; SnapToEntry scrolls the content
 * so that entry is at the top.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarScrollListUI : MonoBehaviour
{
    public StarScrollListUIEntry entryPrefab;
    public RectTransform content;

    private List<StarScrollListUIEntry> entries = new List<StarScrollListUIEntry>();

    public void SetData(object[] datas)
    {
        foreach (StarScrollListUIEntry entry in entries)
        {
            Destroy(entry.gameObject);
        }
        entries.Clear();

        if (datas == null)
        {
            return;
        }

        for (int i = 0; i < datas.Length; i++)
        {
            StarScrollListUIEntry entry = (StarScrollListUIEntry)Instantiate(entryPrefab);
            RectTransform rt = entry.GetComponent<RectTransform>();
            rt.SetParent(content, false);
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -rt.sizeDelta.y * i);
            entry.SetData(datas[i]);
            entries.Add(entry);
        }
    }

    public void SnapToEntry(int index)
    {
        if (index < 0 || index >= entries.Count)
        {
            return;
        }

        RectTransform rt = entries[index].GetComponent<RectTransform>();
        content.anchoredPosition = new Vector2(content.anchoredPosition.x, -rt.anchoredPosition.y);
    }
}
