/*
 * Click payload naming the chosen location and project, 0 for none.
 */
using UnityEngine;
using pellaNo.GameSystems;

public class NavOptionsData {
	public LocationData location;
	public int projectID;
}
