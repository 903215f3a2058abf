/*
 * A Unity component with empty Start and Update hooks, so attaching it changes nothing.
 */
using UnityEngine;

//--------------------------------------------------------------
//	StarMatchStrangersProcess
//--------------------------------------------------------------
public class StarMatchStrangersProcess : MonoBehaviour
{
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
}
