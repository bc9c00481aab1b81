/*
 * Supplies the server IP from settings or a default; parsing throws on text that isn't an IP.
 */
using System.Configuration;
using System.Net;
namespace VELVOVEX.Desktop.Logics
{
    public class HostingConfig
    {
        private const string ServerIP = "203.0.113.20";

        public static string GetServerIP()
		{
            return IPAddress.Parse(ConfigurationManager.AppSettings["ServerIP"] ?? ServerIP).ToString();
		}
    }
}
