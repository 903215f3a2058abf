/*
 * Base of a MonoBehaviour that a scene holds once. Instance is the one that has woken, or else the
 * active one found in the scene; Exists tells whether one has woken and not yet been destroyed.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
	static T instance = null;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = (T)FindObjectOfType(typeof(T));
			return instance;
		}
	}

	public static bool Exists
	{
		get { return instance != null; }
	}

	protected virtual void Awake()
	{
		if (instance == null)
			instance = (T)this;
	}

	protected virtual void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
