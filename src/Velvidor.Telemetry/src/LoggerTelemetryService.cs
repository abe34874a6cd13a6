/*
 * Sends events and exception reports to a Microsoft.Extensions.Logging logger given to the
 * constructor. Events go out at Information level as "eventName:message", and the dictionary
 * overload first flattens its pairs into that message. Track logs at Error level.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace Velvidor
{
    public class LoggerTelemetryService : ITelemetryService
    {
        /// <summary>
        /// Held as the non-generic interface; the injected ILogger&lt;LoggerTelemetryService&gt;
        /// supplies this class's name as the log category.
        /// </summary>
        private ILogger Logger;

        public LoggerTelemetryService(ILogger<LoggerTelemetryService> logger)
        {
            Logger = logger;
        }

        public void Event(string eventName, string message = null)
        {
            Logger.LogInformation(eventName + ":" + message);
        }

        public void Event(string eventName, Dictionary<string, string> prms)
        {
            var message = "";
            foreach (var kvp in prms)
            {

                // With pairs user=7 and op=save, the logged text is "eventName:{user:7}{op:save}".
                message += "{" + kvp.Key + ":" + kvp.Value + "}";
            }
            Event(eventName, message);
        }

        public void Track(Exception ex, string eventName = null, Dictionary<string, string> prms = null)
        {
            // The exception message leads, and any pairs are appended after it in the same
            // "{key:value}" form as Event uses.
            var message = "{Exception --> " + ex.Message;
            if (prms != null)
            {
                foreach (var kvp in prms)
                {
                    message += "{" + kvp.Key + ":" + kvp.Value + "}";
                }
            }

            // Written at Error level as "eventName:message", as Event writes, with the exception
            // object attached, so the logger receives the stack trace.
            Logger.LogError(ex, eventName + ":" + message);

        }
    }
}
