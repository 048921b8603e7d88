/*
 * Works out which service URL a client should use by asking a routing service named in the app
 * settings, and falls back to a supplied default URL. It builds a user-agent string from the
 * executing assembly's file version and sends it with the credentials. Four rejection codes make
 * it return false. A success carrying the default service code yields the returned URL, and every
 * other outcome, including any exception, yields the default URL with true.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;

using ALRITRA.Frameworks.Core.Domain;
using ALRITRA.Proxies.Nexus;

namespace ClientRoutingProxy
{
    public static class ClientRoutingHelper
    {
        private static readonly Int32 BAD_CREDENTIALS = CommonResponseCodes.BadCredentials.Value;
        private static readonly Int32 BAD_PARAMETER = CommonResponseCodes.BadParameter.Value;
        /// <summary>
        /// These routing-specific codes are checked together with the common response codes; any of
        /// the four makes GetServiceUrl return false.
        /// </summary>
        private static readonly Int32 BLOCKED_USER_AGENT = -1001;
        private static readonly Int32 BLOCKED_USER_AGENT_FOR_USER = -1002;
        private static readonly Int32 SUCCESS = CommonResponseCodes.Success.Value;

        /// <summary>
        /// False means the routing service rejected the request, and serviceUrl is left as an empty
        /// string; true means serviceUrl holds the URL to connect to.
        /// </summary>
        public static Boolean GetServiceUrl(String user, String password, String defaultUrl, out String serviceUrl)
        {
            // This is assigned first so the out parameter still has a value on the false path.
            serviceUrl = String.Empty;
            try
            {
                // Get assembly version number
                Assembly assy = Assembly.GetExecutingAssembly();
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assy.Location);
                String versionNum = fvi.FileVersion;

                String routingUrl = ConfigurationManager.AppSettings["clientRoutingServerURL"];
                // When the setting is missing or empty, no routing call is made at all.
                if (String.IsNullOrEmpty(routingUrl))
                {
                    serviceUrl = defaultUrl;
                    return true;
                }

                ClientRouting routing = new ClientRouting();
                routing.Url = routingUrl;

                SingleItemResponseOfConnectionInfo connInfo = routing.GetConnectionInfo(user, password, String.Format("Shout Address Book/{0}", versionNum));
                // If error, handle blocked user agent, blocked user agent for user, bad parameter and bad credentials
                if (connInfo.Code.Value == BAD_CREDENTIALS || connInfo.Code.Value == BAD_PARAMETER || connInfo.Code.Value == BLOCKED_USER_AGENT || connInfo.Code.Value == BLOCKED_USER_AGENT_FOR_USER)
                {
                    return false;
                }
                else
                {
                    // On success with the default service code use the returned URL, otherwise use the default url.
                    if (connInfo.Code.Value == SUCCESS)
                    {
                        if (connInfo.Item.ServiceCode == ServiceCodes.Default)
                        {
                            serviceUrl = connInfo.Item.ServiceUrl;
                            return true;
                        }
                        else
                        {
                            serviceUrl = defaultUrl;
                            return true;
                        }
                    }
                    else
                    {
                        serviceUrl = defaultUrl;
                        return true;
                    }
                }
            }
            catch
            {
                // Any exception thrown by the version lookup, the settings read or the routing
                // call lands here, and it still reports success.
                serviceUrl = defaultUrl;
                return true;
            }
        }
    }
}
