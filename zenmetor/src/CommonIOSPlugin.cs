/*
 * Declares CommonIOSPlugin as an empty public class with no members.
 */
using UnityEngine;

public class CommonIOSPlugin
{}
