using System;
using System.Net;

namespace IoCore
{
	/// <summary>
	/// Lists local interface addresses by querying the socket for its address list.
	/// </summary>
	internal class LocalAddressEnumerator
	{
        private const uint SioAddressListQuery = 0x48000016u;

		/// <summary>
		/// Reads at most 2048 bytes of results. The layout read here is a count, then one
		/// pointer-sized slot per entry, each followed by a second slot that is skipped, with each
		/// entry pointing at a socket address.
		/// </summary>
		internal static System.Collections.ArrayList
            GetLocalAddresses(bool ipv6)
        {
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(2048);
            System.Collections.ArrayList l = new System.Collections.ArrayList();
            System.Net.Sockets.Socket skt = null;
            byte[] b = new byte[2048];
            System.Runtime.InteropServices.GCHandle hb = System.Runtime.InteropServices.GCHandle.Alloc(b, System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
            if (ipv6) skt = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetworkV6, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.IP);
            else skt = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.IP);
            skt.IOControl((int)SioAddressListQuery, new byte[0], b);
            System.Runtime.InteropServices.Marshal.Copy(b, 0, ptr, b.Length);
            int cnt = System.Runtime.InteropServices.Marshal.ReadInt32(ptr, 0);
            int idx = 0;
            int off = IntPtr.Size;
            while (idx < cnt)
            {
                // Each entry points at a socket address: IPv4 bytes start at offset 4; IPv6 bytes
                // start at offset 8 and the scope id is at offset 24.
                IntPtr pentry = System.Runtime.InteropServices.Marshal.ReadIntPtr((IntPtr)(ptr.ToInt64() + off));
                System.Net.IPAddress ip;
                if (ipv6)
                {
                    byte[] aa = new byte[16];
                    for (int iii = 0; iii < aa.Length; iii++)
                    {
                        aa[iii] = System.Runtime.InteropServices.Marshal.ReadByte(pentry, 8 + iii);
                    }
                    ip = new IPAddress(aa);
                    ip.ScopeId = System.Runtime.InteropServices.Marshal.ReadInt32(pentry, 24);
                }
                else
                {
                    byte[] aa = new byte[4];
                    for (int iii = 0; iii < aa.Length; iii++)
                    {
                        aa[iii] = System.Runtime.InteropServices.Marshal.ReadByte(pentry, 4 + iii);
                    }
                    ip = new IPAddress(aa);
                }
                l.Add(ip);
                ++idx;
                // Moves two pointer-sized slots, past the address pointer and its length field.
                off += IntPtr.Size * 2;
            }
            }
            finally
            {
                if (skt != null) skt.Close();
                hb.Free();
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }
			return l;
        }
    }
}
