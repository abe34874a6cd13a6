/*
 * Serilog enricher that adds three properties to each log event: the host's public IP, its first
 * resolved address and an IPv4 address. The public address is downloaded in the background and
 * cached in the static IP field, which all instances share. Events logged before that download
 * finishes get a null IP. GetIPv4Address writes lookup exceptions to Trace and returns null.
 */
using Serilog.Core;
using Serilog.Events;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Velvidor.OpenTelemetry
{
    public class VelvidorIPEnricher : ILogEventEnricher
    {
        public static string IP = null;
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            // Host addresses are resolved on every event; when the list is empty, no properties
            // are added.
            if (Dns.GetHostAddresses(Dns.GetHostName()).Length > 0)
            {
                // Takes the first resolved address whatever its family.
                var ipv6 = Dns.GetHostAddresses(Dns.GetHostName())[0].ToString();               

                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("IP", IPPublic()));
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("IPv6", ipv6));
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("IPv4", GetIPv4Address(ipv6)));
            }
        }
        public static string IPPublic()
        {
            try
            {
                // Each call made while IP is still null starts a download and returns at once, so
                // that call still returns null.
                if (IP == null)
                {
                    Task.Run(() =>
                    {
                        IP = new WebClient().DownloadString("https://api.ipify.org").Trim();
                    });

                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }

            return IP;
        }
        public static string GetIPv4Address(string sHostNameOrAddress)
        {
            try
            {
                var hostaddrs = Dns.GetHostAddresses(sHostNameOrAddress);
                foreach (var hostaddr in hostaddrs)
                    if (hostaddr.AddressFamily == AddressFamily.InterNetwork) return hostaddr.ToString();
                // When no IPv4 address is found directly, each IPv6 address is reverse-resolved
                // and the first IPv4 entry of that host is returned.
                foreach (var hostaddr in hostaddrs)
                    if (hostaddr.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        var host = Dns.GetHostEntry(hostaddr);
                        foreach (var address in host.AddressList)
                            if (address.AddressFamily == AddressFamily.InterNetwork)
                                return address.ToString();
                    }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
            return null;
        }
    }
}
