using UnityEngine;

public class StarDebugObject : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		DontDestroyOnLoad(transform);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
