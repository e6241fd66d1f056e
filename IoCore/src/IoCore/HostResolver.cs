/*
 * Turns host names into a single IPAddress, preferring IPv4. Both public entry points funnel into
 * Resolve. Literal addresses skip DNS. A lookup that yields no addresses raises
 * UnknownHostException.
 */
using System.Net;
using System.Net.Sockets;

namespace IoCore
{
	internal class HostResolver
	{
		internal static IPAddress
			ResolveHostOrLocal(string hostname)
		{
			if (hostname == null || hostname.Length == 0)
                hostname = Dns.GetHostName();
			return Resolve(hostname, false);
		}

		internal static IPAddress
			ResolveHost(string hostname)
		{
			if (hostname.Length == 0)
				throw new UnknownHostException();
			return Resolve(hostname, false);
		}

		private static IPAddress
			Resolve(string hostname, bool ipv6)
		{
            IPAddress ip;
            if (IPAddress.TryParse(hostname, out ip))
                return ip;

			IPHostEntry h = Dns.Resolve(hostname);
			if (h.AddressList.Length > 0)
			{
				foreach (IPAddress ipa in h.AddressList)
				{
                    // Every caller passes ipv6 = false, so the first IPv4 entry wins. When the
                    // list holds only IPv6 entries, the first entry is returned instead.
                    if (ipa.AddressFamily == (ipv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
						return ipa;
				}

				return h.AddressList[0];
			}

			throw new UnknownHostException();
		}

		internal static IPAddress
			GetLocalAddress()
		{
			return ResolveHostOrLocal("");
		}

		internal static byte[]
			ToAddressBytes(IPAddress address)
        {
			byte[] a = new byte[4];
			uint ui = (uint)address.Address;
            for (int i = 0; i < 4; i++)
			{
                a[i] = (byte)(ui);
                ui >>= 8;
			}
			return a;
		}
	}
}
