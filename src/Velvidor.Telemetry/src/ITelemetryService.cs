/*
 * Contract for recording named events with optional text or key/value details, and for reporting
 * exceptions.
 */
using System;
using System.Collections.Generic;

namespace Velvidor
{
    public interface ITelemetryService
    {
        void Track(Exception ex, string eventName = null, Dictionary<string, string> prms = null);
        void Event(string eventName, string message = null);
        void Event(string eventName, Dictionary<string, string> prms);
    }
}
