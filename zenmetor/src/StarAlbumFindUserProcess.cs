/*
 * MonoBehaviour with empty Start and Update bodies, so it adds no behaviour.
 */
using UnityEngine;
using AppProtos;
using pellaNo;

public class StarAlbumFindUserProcess : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
