/*
 * Declares an empty class with no state and no methods.
 */
using UnityEngine;
public class SDLStateLoad {}
