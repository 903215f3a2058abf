/*
 * Deserialize returns default(Type), which is null for reference types, and DeserializeList
 * returns null, whatever filename is passed.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

public class StaticDataSerializer<Type>
{
    public Type Deserialize(string filename)
    {
        return default(Type);
    }

    public List<Type> DeserializeList(string filename)
    {
        return null;
    }
}
