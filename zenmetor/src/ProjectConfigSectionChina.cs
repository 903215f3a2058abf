/*
 * Marks classes or structs as project configuration sections; carries no data.
 */
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
public class ProjectConfigSectionChina : Attribute
{
    public ProjectConfigSectionChina()
    {

    }
}
