/*
 * Empty MonoBehaviour that can be attached but adds no behaviour.
 */
using UnityEngine;

public class StarAtlasView : MonoBehaviour
{
}
