/*
 * Base of the entries a StarScrollListUI makes: each shows the item SetData hands it.
 */
using UnityEngine;

public class StarScrollListUIEntry : MonoBehaviour
{
    public virtual void SetData(object data)
    {
    }
}
