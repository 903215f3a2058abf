/*
 * Declares an empty marker attribute that can be put on classes and structs.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
public class ProjectConfigSection : Attribute
{
}
