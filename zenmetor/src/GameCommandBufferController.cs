/*
 * Accepts every command it is handed: HandleCommand always reports success without acting.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class GameCommandBufferController : gtCommandBufferController
{
    public override bool HandleCommand(gtCommand cmd)
    {
        return true;
    }
}
