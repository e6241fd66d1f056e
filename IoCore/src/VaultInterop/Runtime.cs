using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

namespace VaultInterop {
    /// <summary>
    /// A licence as the component licence providers hand it out: the key bytes with their
    /// terminating zero, or none.
    /// </summary>
    internal class LicenseKeyBlob : License {
        private readonly byte[] key;

        public LicenseKeyBlob(byte[] key) { this.key = key; }

        public override string LicenseKey {
            get { return key == null ? null : System.Text.Encoding.Default.GetString(key).TrimEnd('\0'); }
        }

        public override void Dispose() { }
    }

    /// <summary>
    /// The runtime licence check behind TordaDor.CheckLicense. No key is made for this product
    /// here, so the check refuses every call: code 0 when no key is given, 1 otherwise. _RR stands
    /// for the message box the check shows; a class library has none, so the text goes to the
    /// error output and the answer is Cancel.
    /// </summary>
    internal static class VaultRuntime {
        internal static bool _NM;
        internal static string _wh = "TordaDor";

        internal static void _Pe(int kind, string key, ref int code, ref string serial, bool quiet) {
            code = String.IsNullOrEmpty(key) ? 0 : 1;
            throw new VaultException(CryptoContext.ErrorNoKey, "No valid runtime license key.");
        }

        internal static int _RR(string text, string caption, DialogButtons buttons) {
            Console.Error.WriteLine(caption + ": " + text);
            return (int)DialogAnswer.Cancel;
        }
    }

    /// <summary>
    /// This machine's node id: the CRC-32 of its name, as eight hex digits.
    /// </summary>
    internal static class MachineIdentity {
        internal static string GetNodeId() {
            Crc32 crc = new Crc32();
            crc.Update(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName));
            return crc.GetSize().ToString("X8");
        }

        internal static string _lG() { return GetNodeId(); }
    }

    internal static class SyncWaiter {
        /// <summary>Releases the lock on syncRoot for up to milliseconds, then takes it back.</summary>
        internal static void Wait(object syncRoot, int milliseconds) { Monitor.Wait(syncRoot, milliseconds); }
    }

    /// <summary>
    /// Yields the items of the wrapped enumerator through the converter; a null item stays null.
    /// </summary>
    internal class WrappingEnumerator : IEnumerator {
        private readonly IEnumerator inner;
        private readonly ObjectConverter convert;

        internal WrappingEnumerator(IEnumerator inner, ObjectConverter convert) {
            this.inner = inner;
            this.convert = convert;
        }

        public object Current { get { object o = inner.Current; return o == null ? null : convert(o); } }
        public bool MoveNext() { return inner.MoveNext(); }
        public void Reset() { inner.Reset(); }
    }
}
