/*
 * MonoBehaviour whose Start and Update are empty; attaching it adds nothing.
 */
using UnityEngine;
using AppProtos;
using pellaNo;

public class StarAlbumFindActiveProcess : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
