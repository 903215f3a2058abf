/*
 * Declares an empty class; it has no members of any kind.
 */
using UnityEngine;
public class SDLStateError {}
