using System;
using System.Runtime.InteropServices;

namespace VaultInterop {
    /// <summary>
    /// The vault methods of VaultHandle that CBVault calls. Like the drive's, each one calls the
    /// engine's Do entry point with its method number (the same number as the drive method of the
    /// same name) and the arguments laid out by NativeArgs.
    /// </summary>
    internal partial class VaultHandle {
        internal bool CheckVaultPassword(string password) { return Call(7, password) != 0; }
        internal void CloseVault(bool force) { Call(9, force); }
        internal void DeleteFile(string fileName) { Call(18, fileName); }
        internal bool FileExists(string fileName) { return Call(21, fileName) != 0; }
        internal bool FileTagExists(string fileName, int tagId, string tagName) { return Call(23, fileName, tagId, tagName) != 0; }
        internal bool GetFileTagAsBoolean(string fileName, string tagName) { return Call(42, fileName, tagName) != 0; }
        internal long GetFileTagAsNumber(string fileName, string tagName) { return Call(44, fileName, tagName); }
        internal string GetFileTagAsString(string fileName, string tagName) { return CallText(45, fileName, tagName); }
        internal DefaultVaultStream OpenFile(string fileName, int openMode, bool readEnabled, bool writeEnabled, string password) { return new DefaultVaultStream((IntPtr)Call(70, fileName, openMode, readEnabled, writeEnabled, password)); }
        internal DefaultVaultStream OpenFileEx(string fileName, int openMode, bool readEnabled, bool writeEnabled, bool shareDenyRead, bool shareDenyWrite, int encryption, string password, int compression, int compressionLevel, int pagesPerBlock) { return new DefaultVaultStream((IntPtr)Call(71, fileName, openMode, readEnabled, writeEnabled, shareDenyRead, shareDenyWrite, encryption, password, compression, compressionLevel, pagesPerBlock)); }
        internal DefaultVaultStream OpenRootData() { return new DefaultVaultStream((IntPtr)Call(72)); }
        internal void OpenVault(int openMode, int journalingMode) { Call(73, openMode, journalingMode); }
        internal void SetFileTagAsBoolean(string fileName, string tagName, bool value) { Call(91, fileName, tagName, value); }

        private unsafe long Call(int methodId, params object[] args) {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            using (NativeArgs a = new NativeArgs(!IsNotWindows(), args)) {
                return Call(methodId, a);
            }
        }

        private unsafe long Call(int methodId, NativeArgs args) {
            long result = 0;
            fixed (IntPtr* param = args.Param) fixed (int* sizes = args.Sizes) {
                Int32 code = Do(_handle, methodId, args.Count, param, sizes, &result);
                CheckError();
                if ((code != 0)) {
                    throw new VaultException(code, GetLastErrorText(_handle));
                }
            }
            return result;
        }

        private string CallText(int methodId, params object[] args) {
            if ((_handle == IntPtr.Zero)) {
                return null;
            }
            using (NativeArgs a = new NativeArgs(!IsNotWindows(), args)) {
                Call(methodId, a);
                return a.Text();
            }
        }

        /// <summary>
        /// Destroys the engine object and frees the handle that kept this instance reachable for
        /// its callbacks. Runs once, whether from Dispose or the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (_disposed) {
                return;
            }
            _disposed = true;
            if ((_handle != IntPtr.Zero)) {
                Destroy(_handle);
                _handle = IntPtr.Zero;
            }
            if (_selfHandle.IsAllocated) {
                _selfHandle.Free();
            }
        }
    }
}
