using UnityEngine;
using AppProtos;

using HyperCasualStar;

    public class RestTestBed : MonoBehaviour
    {
    }
