using UnityEngine;
using AppProtos;
using pellaNo;
using MeshMaker;

public class StarAlbumFindUserProcess : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
