/*
 * Task holding a horizontal and vertical direction; startup is left entirely to the base Task.
 */
using UnityEngine;
using pellaNo.GameSystems;

public class StarTaskObject : Task 
{
	public enum HDirection
	{
		Left,
		Right,
	}
	public enum VDirection
	{
		Up,
		Down,
	}
	public HDirection m_HorDir;
	public VDirection m_VerDir;
	
	public override void Start () 
	{
		base.Start();
	}
}
