/*
 * Lets config types reach their shared asset through SingletonAsset<T>.Instance, adding no
 * members.
 */
using UnityEngine;

public class ProjectConfig<T> : SingletonAsset<T> where T : ScriptableObject
{
}
