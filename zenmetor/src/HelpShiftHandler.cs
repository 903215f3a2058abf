using UnityEngine;

public class HelpShiftHandler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
	void Update ()
    {
	}

	public void Init()
    {
	}

	public void NotificationsAsyncCount(int count)
    {
	}
}
