/*
 * An empty class with only a parameterless constructor and no state or behavior.
 */
using UnityEngine;
using AppProtos;

public class NetworkMessage
{
    public NetworkMessage ()
    {
        
    }
}
