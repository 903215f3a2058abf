/*
 * Reports each memory warning as a handled LowMemoryException and ignores any failure while
 * reporting.
 */
using System;

public sealed class iOSMessageHandle
{
    public void ReceivedMemoryWarning(string message)
    {   
        try {
            CrittercismIOS.LogHandledException(new LowMemoryException());
        } catch (Exception) {
           
        }
    }
}
