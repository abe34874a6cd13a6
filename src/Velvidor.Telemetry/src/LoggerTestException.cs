/*
 * Exception holding a host string, whose message is "LoggerTestException echo :" followed by that
 * host.
 */
using System;

namespace Velvidor;

public class LoggerTestException : Exception
{
    public string Host { get; set; }

    public LoggerTestException(string host) : base("LoggerTestException echo :" + host)
    {
        Host = host;
    }
}
