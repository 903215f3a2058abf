/*
 * Puts an NPC on its GameObject. The callers fill in who it is (id, name, fame, display prefab)
 * and call Start, which creates the display prefab as the last child and starts its spine
 * character, on the shared atlas an atlas id names, else on its own. The chat window reads the name and fame.
 */
using UnityEngine;

public class StarNPCComponent : MonoBehaviour
{
    public string NPCUniqueId = string.Empty;
    public string NPC_Name = string.Empty;
    public float NPC_FameAmount;
    public string AtlasID = string.Empty;
    public GameObject DisplayPrefab;

    private GameObject m_Display;

    // Callers run Start right after filling the fields; the engine's own call then finds the
    // display already made.
    public void Start()
    {
        if (m_Display != null || DisplayPrefab == null)
        {
            return;
        }

        m_Display = (GameObject)Instantiate(DisplayPrefab);
        m_Display.name = DisplayPrefab.name;
        m_Display.transform.SetParent(transform, false);

        StarSpineComponent spine = m_Display.GetComponent<StarSpineComponent>();
        if (spine != null)
        {
            spine.Initialize(AtlasID);
        }
    }

    // Shows or hides the child with the given name; a null name means every child.
    public void ActivateNPC(string name, bool active)
    {
        foreach (Transform child in transform)
        {
            if (name == null || child.name == name)
            {
                child.gameObject.SetActive(active);
            }
        }
    }
}
