/*
 * Thrown by HostResolver when a name is empty or resolves to no addresses, with a fixed message.
 */
using System;
using IoCore;

namespace IoCore
{
	internal class UnknownHostException : Exception
	{
		internal UnknownHostException() : base("Host unknown.")
		{ 
        }
	}
}
