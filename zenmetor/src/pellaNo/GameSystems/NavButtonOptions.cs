/*
 * Abstract base for a component that lists several destinations for the NavigationButton on the
 * same GameObject. Awake caches that button, and subclasses supply the project lookup, setup,
 * opening, closing and removal of option buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;

namespace pellaNo.GameSystems
{
[RequireComponent(typeof(NavigationButton))]
public abstract class NavButtonOptions : MonoBehaviour {
	public bool IgnoreCosts;
	protected NavigationButton navButton;
	protected bool isShowingOptions;

	public void Awake()
	{
		navButton = gameObject.GetComponent<NavigationButton>();
	}

	public abstract void SetupLocationChoices();
	public abstract void OpenLocationChoices();
	public abstract List<List<int>> CheckLocationForProject();
	public abstract void CloseLocationChoices(gtEvent pEvent);
	public abstract void RemoveOptionButton(gtTweenEvent pEvent);
}
}
