/*
 * Names the CSV columns a record field is read from when they differ from the field's name: the
 * first argument lists them comma-separated and OtherNames adds more. gtListManager.GetRecord
 * takes the first of them that holds a value. NotRequired marks a column a sheet may lack.
 */
using System;
using System.Collections.Generic;

[AttributeUsage(AttributeTargets.Field)]
public class ColumnAttribute : Attribute
{
    private readonly string[] names;

    public ColumnAttribute(string names)
    {
        this.names = names.Split(',');
    }

    public string[] OtherNames { get; set; }
    public bool NotRequired { get; set; }

    public IEnumerable<string> Names
    {
        get
        {
            foreach (string name in names)
            {
                yield return name.Trim();
            }
            if (OtherNames != null)
            {
                foreach (string name in OtherNames)
                {
                    yield return name;
                }
            }
        }
    }
}
