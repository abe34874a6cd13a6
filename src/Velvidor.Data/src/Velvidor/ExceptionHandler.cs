/*
 * An extension method that reports an exception by writing only its message to the Trace
 * listeners.
 */
using System;
using System.Diagnostics;

namespace Velvidor;

public static class ExceptionHandler
{
    public static void Catch(this Exception ex)
    {
        Trace.WriteLine(ex.Message);
    }
}
