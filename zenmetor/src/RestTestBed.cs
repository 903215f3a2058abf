/*
 * Declares an empty Unity component with no fields or behaviour.
 */
using UnityEngine;
using AppProtos;


    public class RestTestBed : MonoBehaviour
    {
    }
