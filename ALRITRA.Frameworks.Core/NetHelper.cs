using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using ALRITRA.Frameworks.Core.Logging;

namespace ALRITRA.Frameworks.Core
{
  public static class NetHelper
  {
    /// <summary>
    /// Runs from AppHelper's static constructor, so SSL 3 is removed as soon as AppHelper is first
    /// used.
    /// </summary>
    public static void Init()
    {
      RestrictSecurityProtocol(SecurityProtocolType.Ssl3);
    }

    /// <summary>
    /// Takes the security protocols currently enabled in .NET and removes the disallowed ones.
    /// This is simply an automatic version of ban-list approach.
    /// 
    /// If your framework throws "The request was aborted: Could not create SSL/TLS secure channel." exceptions, call this method. 
    /// </summary>
    /// <param name="disallowedVersions">the protocol versions to remove</param>
    public static void RestrictSecurityProtocol(
      SecurityProtocolType disallowedVersions = SecurityProtocolType.Ssl3)
    {
      // SystemDefault is zero, so as a mask it would remove nothing; it is treated as a request to
      // remove SSL 3.
      if (disallowedVersions == SecurityProtocolType.SystemDefault)
      {
        // This sa special enum, not actually specific versions
        disallowedVersions = SecurityProtocolType.Ssl3;
      }

      SecurityProtocolType versions = default(SecurityProtocolType);
      // Enum.GetValues also yields SystemDefault (zero), which never passes the mask test.
      foreach (SecurityProtocolType protocolVersion in Enum.GetValues(typeof(SecurityProtocolType)))
      {
        if ((ServicePointManager.SecurityProtocol & protocolVersion) != 0 && 
          ((disallowedVersions & protocolVersion) == 0))
        {
          versions |= protocolVersion;
        }
      }

      // If every enabled protocol was disallowed, the setting is left unchanged rather than set to
      // an empty set.
      if (versions != default(SecurityProtocolType))
      {
        ServicePointManager.SecurityProtocol = versions;
      }
    }

    public static IPEndPoint ParseIPEndPoint(string endPointStr)
    {
      return ParseIPEndPoint(endPointStr, null);
    }

    public static IPEndPoint ParseIPEndPoint(string endPointStr, int? defaultPort)
    {
      // Trimming first means whitespace-only input counts as empty and throws
      // ArgumentNullException.
      endPointStr = StringHelper.Trim(endPointStr);

      if (string.IsNullOrEmpty(endPointStr))
      {
        throw new ArgumentNullException("endPointStr");
      }

      if (defaultPort != null)
      {
        if (defaultPort.Value < 0 || defaultPort.Value > 0xffff)
        {
          throw new ArgumentOutOfRangeException("defaultPort");
        }
      }

      IPAddress address;
      string portStr = null;
      // The number of parts tells the forms apart: "host:80" gives 2, while "[::1]:80" and bare
      // "::1" give more.
      string[] split = endPointStr.Split(':');
      if (split.Length > 2)
      {
        // Either IPv6 ("abcd:efff::1:800" or "[::ffff]:800") or bare IPv6 ("abcd:efff::1")
        string ipv6Str;

        // For "[::1]:80" the address part is "[::1]" and the port is "80". An unbracketed address
        // never yields a port, so "::1:800" is read whole as an address and needs defaultPort.
        if (split[0].StartsWith("[") && split[split.Length - 2].EndsWith("]"))
        {
          // It has to be bracketed IPv6 with a port
          ipv6Str = string.Join(":", split, 0, split.Length - 1);
          portStr = split[split.Length - 1];
        }
        else
        {
          // It could be both, but since we can't discern, assume it's bare IPv6
          ipv6Str = endPointStr;
          portStr = null;
        }

        if (!IPAddress.TryParse(ipv6Str, out address))
        {
          throw new ArgumentException("Invalid address", "endpointStr");
        }
      }
      else
      {
        // IPv4 or hostname
        if (!IPAddress.TryParse(split[0], out address))
        {
          // It's a hostname, maybe?
          IPAddress[] hostIPs = new IPAddress[0];
          try
          {
            // A lookup failure is logged and then reported as "Unresolvable hostname". The first
            // returned address is used, whether IPv4 or IPv6.
            hostIPs = Dns.GetHostAddresses(split[0]);
          }
          catch (Exception e)
          {
            Log.Warn("GetHostAddress failed", e);
          }

          if (hostIPs.Length == 0)
          {
            throw new ArgumentException("Unresolvable hostname", "endpointStr");
          }

          // Just take the first one like an OS
          address = hostIPs[0];
        }

        // If there's an explicit remaining ":Port", grab it
        portStr = split.Length == 2 ? split[1] : null;
      }

      int port;
      if (!string.IsNullOrEmpty(portStr))
      {
        // An explicit port takes precedence over defaultPort and must parse to 0..65535.
        if (!int.TryParse(portStr, out port) || port < 0 || port > 0xffff)
        {
          throw new ArgumentException("Invalid port", "endpointStr");
        }
      }
      else if (defaultPort != null)
      {
        port = defaultPort.Value;
      }
      else
      {
        throw new ArgumentException("No port", "endpointStr");
      }

      return new IPEndPoint(address, port);
    }

    /// <summary>
    /// Every failure, including hostname resolution, gives false and null. No default port is
    /// passed, so input without a port fails.
    /// </summary>
    public static bool TryParseIPEndpoint(string s, out IPEndPoint result)
    {
      try
      {
        result = ParseIPEndPoint(s);
        return true;
      }
      catch (Exception)
      {
        result = null;
        return false;
      }
    }

    public static DnsEndPoint ParseDnsEndPoint(string endPointStr)
    {
      return ParseDnsEndPoint(endPointStr, null);
    }

    /// <summary>
    /// Unlike ParseIPEndPoint, the host part is neither resolved nor validated; only the port is
    /// checked.
    /// </summary>
    public static DnsEndPoint ParseDnsEndPoint(string endPointStr, int? defaultPort)
    {
      endPointStr = StringHelper.Trim(endPointStr);

      if (string.IsNullOrEmpty(endPointStr))
      {
        throw new ArgumentNullException("endPointStr");
      }

      string hostStr;
      string portStr = null;
      string[] split = endPointStr.Split(':');
      if (split.Length > 2)
      {
        // Either IPv6 ("abcd:efff::1:800" or "[::ffff]:800") or bare IPv6 ("abcd:efff::1")
        if (split[0].StartsWith("[") && split[split.Length - 2].EndsWith("]"))
        {
          // It has to be bracketed IPv6 with a port
          hostStr = string.Join(":", split, 0, split.Length - 1);
          portStr = split[split.Length - 1];
        }
        else
        {
          // It could be both, but since we can't discern, assume it's bare IPv6
          hostStr = endPointStr;
          portStr = null;
        }
      }
      else
      {
        // IPv4 or hostname
        hostStr = split[0];

        // If there's an explicit remaining ":Port", grab it
        portStr = split.Length == 2 ? split[1] : null;
      }

      int port;
      if (!string.IsNullOrEmpty(portStr))
      {
        if (!int.TryParse(portStr, out port) || port < 0 || port > 0xffff)
        {
          throw new ArgumentException("Invalid port", "endpointStr");
        }
      }
      else if (defaultPort != null)
      {
        port = defaultPort.Value;
      }
      else
      {
        throw new ArgumentException("No port", "endpointStr");
      }

      return new DnsEndPoint(hostStr, port);
    }
  }
}
