/*
 * Holds the shared scene sprites on the game manager once the first scene has loaded them, so
 * later scenes reuse them.
 */
using UnityEngine;

public class StarSharedAssetLoader : MonoBehaviour
{
    public Sprite[] m_SharedSpritesList;
}
