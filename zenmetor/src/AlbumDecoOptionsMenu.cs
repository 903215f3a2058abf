/*
 * Builds a fixed pool of option buttons in a grid from a prefab, then reuses it for each option
 * list: each visible button gets a component of the requested type, set up with one name, and the
 * rest are hidden. Placing a chosen decoration puts it on the album panel and asks parents to hide
 * the menu.
 */
using System.Collections.Generic;
using UnityEngine;

public class AlbumDecoOptionsMenu : MonoBehaviour
{
		
	public Transform albumPanelTfm;
	public int maxNumOptions = 32;
	private float spacing = 10;
	/// <summary>
	/// Created once, lazily, by whichever of Start or SetupOptionButtons runs first.
	/// </summary>
	private List<GameObject> decoCreateButtons;
	
	private void Start ()
	{
		if (decoCreateButtons == null)
		{
			CreateEmptyOptionButtons();
		}
	}
	
	private void Update ()
	{
	}
	
	public void SetupOptionButtons<T>(pellaNo.Manager.SList optionNames) where T : AlbumDecoCreateButton
	{
		
		if (decoCreateButtons == null)
		{
			CreateEmptyOptionButtons();
		}
		
		// Names beyond the pool get no button; 40 names with 32 buttons shows 32.
		int minBtms = Mathf.Min(optionNames.numItems, decoCreateButtons.Count);
		
		int i = 0;
		for (; i < minBtms; ++i)
		{
			T albumDeco;
			AlbumDecoCreateButton decoCreateBtn = decoCreateButtons[i].GetComponent<AlbumDecoCreateButton>();
			if (decoCreateBtn == null)
			{
				albumDeco = decoCreateButtons[i].AddComponent<T>();
			}
			else if (decoCreateBtn != null && !(decoCreateBtn is T))
			{
				// Destroyed at once rather than at frame end, so the old component is gone before
				// T is added.
				DestroyImmediate(decoCreateBtn);
				albumDeco = decoCreateButtons[i].AddComponent<T>();
			}
			else
			{
				albumDeco = decoCreateBtn as T;
			}
			decoCreateButtons[i].SetActive(true);
			albumDeco.Setup(optionNames[i]);
		}
		// i carries on from the last filled slot, hiding buttons left over from an earlier, longer
		// list.
		for (; i < decoCreateButtons.Count; ++i)
		{
			decoCreateButtons[i].SetActive(false);
		}
	}
	
	public void AddDecorationToAlbum(GameObject newDecoration)
	{
		newDecoration.transform.SetParent(albumPanelTfm);
		newDecoration.transform.localPosition = new Vector3(0f, 0f, 0f);
		
		SendMessageUpwards("HideDecorationMenu", SendMessageOptions.DontRequireReceiver);
	}
	
	private void CreateEmptyOptionButtons()
	{
		RectTransform optionsMenuRT = GetComponent<RectTransform>();
		GameObject btnPrefab = Resources.Load<GameObject>("Prefabs/Albums/GenericButton");
		RectTransform btnRT = btnPrefab.GetComponent<RectTransform>();
		float btnWidth = btnRT.sizeDelta.x + spacing;
		float btnHeight = -1f * (btnRT.sizeDelta.y + spacing);
		// This is the divisor below, so it must be at least 1; a 340-wide menu with 100-wide
		// buttons and spacing 10 fits 3 per row.
		int numBtnsInRow = (int)(optionsMenuRT.sizeDelta.x / btnWidth);
		float posX = btnWidth - spacing/2;
		// Starts half a row above zero, so with 50-high buttons it is 30 and the first row lands
		// at -30.
		float posYOffset = btnHeight / -2;
		decoCreateButtons = new List<GameObject>(maxNumOptions);
		for (int i = 0; i < maxNumOptions; ++i)
		{
			if (i % numBtnsInRow == 0)
			{
				posX = btnWidth - spacing/2;
				posYOffset += btnHeight;
			}
			GameObject target = Instantiate<GameObject>(btnPrefab);
			target.transform.SetParent(transform);
			RectTransform targetRT = target.GetComponent<RectTransform>();
			targetRT.anchoredPosition = new Vector2(posX, posYOffset);
			decoCreateButtons.Add(target);
			posX += btnWidth;
		}	
	}	
}
