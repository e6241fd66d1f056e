using System;
using System.Runtime.InteropServices;

namespace VaultInterop {
    /// <summary>
    /// The stream operations of TordaDorStream. Each one is a call of the engine's TordaDor_Stream
    /// entry point with an operation number: 500 read, 501 write, 502 seek, 503 flush, 504 close,
    /// 505 set length, 506 size, 507 access check and 508 last error text. A nonzero result
    /// becomes a VaultException through ThrowOnError.
    /// </summary>
    internal partial class TordaDorStream {
        public override unsafe bool CanAccess(int access) {
            bool result = false;
            IntPtr* param = stackalloc IntPtr[1];
            param[0] = (IntPtr)access;
            ThrowOnError(InvokeBool(_handle, 507, param, &result));
            return result;
        }

        public override unsafe int Read2(byte[] buffer, int offset, int count) {
            fixed (byte* p = buffer) { return Read2((IntPtr)p, offset, count); }
        }

        public override unsafe int Write2(byte[] buffer, int offset, int count) {
            fixed (byte* p = buffer) { return Write2((IntPtr)p, offset, count); }
        }

        /// <summary>
        /// Reads up to count bytes to buffer + offset and returns how many were read, 0 at the
        /// end of the stream.
        /// </summary>
        public unsafe int Read2(IntPtr buffer, int offset, int count) {
            int done = 0;
            IntPtr* param = stackalloc IntPtr[2];
            param[0] = buffer + offset;
            param[1] = (IntPtr)count;
            ThrowOnError(InvokeInt(_handle, 500, param, &done));
            return done;
        }

        public unsafe int Write2(IntPtr buffer, int offset, int count) {
            int done = 0;
            IntPtr* param = stackalloc IntPtr[2];
            param[0] = buffer + offset;
            param[1] = (IntPtr)count;
            ThrowOnError(InvokeInt(_handle, 501, param, &done));
            return done;
        }

        /// <summary>
        /// The origin is 0 begin, 1 current or 2 end; the new position comes back.
        /// </summary>
        public override unsafe long Seek(long offset, int origin) {
            long position = 0;
            IntPtr* param = stackalloc IntPtr[2];
            param[0] = (IntPtr)offset;
            param[1] = (IntPtr)origin;
            ThrowOnError(InvokeLong(_handle, 502, param, &position));
            return position;
        }

        public override unsafe void SetLength(long length) {
            IntPtr* param = stackalloc IntPtr[1];
            param[0] = (IntPtr)length;
            ThrowOnError(InvokePointer(_handle, 505, param, IntPtr.Zero));
        }

        /// <summary>
        /// Closes the engine's stream once; the handle is cleared first, so a second call does
        /// nothing. The result is not checked, since this also runs from the finalizer.
        /// </summary>
        public override unsafe void Close() {
            IntPtr handle = _handle;
            if (handle == IntPtr.Zero) return;
            _handle = IntPtr.Zero;
            InvokePointer(handle, 504, null, IntPtr.Zero);
        }
    }
}
