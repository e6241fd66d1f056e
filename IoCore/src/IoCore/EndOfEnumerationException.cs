/*
 * Thrown by ListCursor.Next when no elements remain, with a fixed message.
 */
using System;
using IoCore;

namespace IoCore
{
	internal class EndOfEnumerationException : Exception
	{
		internal EndOfEnumerationException() : base("No more elements.")
		{ 
        }
	}
}
