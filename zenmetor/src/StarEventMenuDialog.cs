/*
 * Declares an empty MonoBehaviour with no fields and no behavior.
 */
using UnityEngine;

public class StarEventMenuDialog : MonoBehaviour {
}
