/*
 * Message-less exception that represents a low-memory warning when it is reported.
 */
using System;

public class LowMemoryException : Exception
{
    public LowMemoryException() : base()
    {
    }
}
