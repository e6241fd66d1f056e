using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VaultInterop {
    /// <summary>
    /// Lays out the arguments of an engine method call (the Do entry points of VaultDrive and
    /// VaultHandle): one pointer-sized slot each, with its byte length in the matching size slot.
    /// Numbers and bools go in as values, a DateTime as its UTC file time, a string as a pointer to
    /// 8-bit text off Windows or UTF-16 text on it, a byte array as a pointer with its length. One
    /// more slot follows the arguments, where the engine hands back a text or buffer result; a
    /// number result comes back through the Do call's Int64 pointer.
    /// </summary>
    internal sealed class NativeArgs : IDisposable {
        internal readonly IntPtr[] Param;
        internal readonly int[] Sizes;
        private readonly bool wide;
        private readonly List<IntPtr> owned = new List<IntPtr>();

        internal NativeArgs(bool wide, object[] args) {
            this.wide = wide;
            Param = new IntPtr[args.Length + 1];
            Sizes = new int[args.Length + 1];
            for (int i = 0; i < args.Length; i++) {
                switch (args[i]) {
                    case string text:
                        Param[i] = Own(wide ? Marshal.StringToCoTaskMemUni(text) : Marshal.StringToCoTaskMemUTF8(text));
                        Sizes[i] = wide ? text.Length * 2 : System.Text.Encoding.UTF8.GetByteCount(text);
                        break;
                    case byte[] data:
                        Param[i] = Own(Marshal.AllocCoTaskMem(Math.Max(data.Length, 1)));
                        Marshal.Copy(data, 0, Param[i], data.Length);
                        Sizes[i] = data.Length;
                        break;
                    case bool flag: Param[i] = (IntPtr)(flag ? 1 : 0); break;
                    case DateTime time: Param[i] = (IntPtr)ToFileTime(time); break;
                    case long number: Param[i] = (IntPtr)number; break;
                    case int number: Param[i] = (IntPtr)number; break;
                }
            }
        }

        /// <summary>The number of arguments, not counting the result slot.</summary>
        internal int Count { get { return Param.Length - 1; } }

        /// <summary>The text the engine left in the result slot; null when it left none.</summary>
        internal string Text() {
            IntPtr p = Param[Count];
            if (p == IntPtr.Zero) return null;
            return wide ? Marshal.PtrToStringUni(p) : Marshal.PtrToStringAnsi(p);
        }

        /// <summary>The buffer the engine left in the result slot, as many bytes as its size slot says.</summary>
        internal byte[] Bytes() {
            byte[] data = new byte[Math.Max(Sizes[Count], 0)];
            if (Param[Count] != IntPtr.Zero) Marshal.Copy(Param[Count], data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Times before 1601 in UTC, where file time starts, are sent as 0.
        /// </summary>
        internal static long ToFileTime(DateTime time) {
            DateTime utc = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
            return utc.Year < 1601 ? 0 : time.ToFileTimeUtc();
        }

        private IntPtr Own(IntPtr p) { owned.Add(p); return p; }

        public void Dispose() {
            foreach (IntPtr p in owned) Marshal.FreeCoTaskMem(p);
            owned.Clear();
        }
    }
}
