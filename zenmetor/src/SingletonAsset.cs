/*
 * Loads a ScriptableObject of type T from Resources the first time it is asked for, then serves it
 * from a static field that each T has separately.
 */
using System;
using UnityEngine;

public class SingletonAsset<T> where T : ScriptableObject
{
	const string assetPath = "Assets/Resources/SingletonAssets/";

    static T instance;

	public static T Instance
    {
		get
        {
            // A failed load leaves the field null, so the next read tries loading again.
            if (SingletonAsset<T>.instance == null)
            {
                Type t = typeof(T);
                // The path is relative to a Resources folder and uses the short type name: a type
                // GameConfig loads SingletonAssets/GameConfig.
                string fullResourcePath = "SingletonAssets/" + t.Name;
                SingletonAsset<T>.instance = Resources.Load(fullResourcePath) as T;
            }
            return SingletonAsset<T>.instance;
        }
    }
}
