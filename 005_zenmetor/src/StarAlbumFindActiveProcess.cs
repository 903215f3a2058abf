using UnityEngine;
using AppProtos;
using pellaNo;
using MeshMaker;

public class StarAlbumFindActiveProcess : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
