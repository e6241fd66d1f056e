/*
 * Adapts an internal vault stream handle to System.IO.Stream, so stored file contents work with
 * ordinary stream code. Every member first checks that the handle is still present, then forwards
 * the call to it, turning VaultInterop.VaultException into TordaDorException. Read, Write and
 * Seek check the matching Can* property first and throw NotSupportedException before forwarding.
 * Close, Dispose and the finalizer all release the handle once and null it, after which members
 * throw ObjectDisposedException.
 */
using System;
using System.IO;


#region Naming namespace
namespace callback.TordaDor {
#endregion
	public class TordaDorStream : Stream {
		private VaultInterop.DefaultVaultStream	stream;

		// Internal methods.
		internal TordaDorStream (VaultInterop.DefaultVaultStream stream) {
			// Only internal code creates this wrapper. A null handle is refused here, so later
			// members can rely on ThrowIfClosed alone.
			if (stream == null) throw new TordaDorException("Cannot instantiate TordaDorStream object (this should never happen).");

			this.stream = stream;
		}

		/// <summary>
		/// Releases the handle when the stream is collected without having been closed.
		/// </summary>
		~TordaDorStream() {
			Dispose(false);
		}

		// Object overrides.
		public override void Close() {
			base.Close();
			
			// base.Close already calls Dispose(true), which releases the handle, so this call
			// finds the field null and returns.
			InternalClose();
		}

		protected override void Dispose(bool disposing) {
			InternalClose();
			base.Dispose(disposing);
		}

		// Stream overrides.
		public override bool CanRead {
			get {
				ThrowIfClosed();
				// The handle's capability check takes 0 for reading, 1 for writing and 2 for
				// seeking.
				return stream.CanAccess(0);
			}
		}

		public override bool CanSeek {
			get {
				ThrowIfClosed();
				return stream.CanAccess(2);
			}
		}

		public override bool CanWrite {
			get {
				ThrowIfClosed();
				return stream.CanAccess(1);
			}
		}

		public override long Length {
			get {
				ThrowIfClosed();
				return stream.GetLength();
			}
		}

		public override long Position {
			get {
				// Position is a zero-length seek from the current point. On a non-seekable stream,
				// both reading and setting it throw NotSupportedException.
				return Seek(0, SeekOrigin.Current);
			}

			set {
				Seek(value, SeekOrigin.Begin);
			}
		}

		public override void SetLength(long value) {
			ThrowIfClosed();

			try {
				stream.SetLength(value);
			}
			catch(VaultInterop.VaultException ex) {
				throw new TordaDorException(ex);
			}
		}

		public override int Read(byte[] buffer, int offset, int count) {
			ThrowIfClosed();

			if (!CanRead) throw new NotSupportedException("The stream does not support reading.");

			VerifyRWArgs(buffer, offset, count);

			try {
				return stream.Read2(buffer, offset, count);
			}
			catch(VaultInterop.VaultException e2) {
				throw new TordaDorException(e2);
			}
		}

		public override void Write(byte[] buffer, int offset, int count) {
			ThrowIfClosed();

			if (!CanWrite) throw new NotSupportedException("The stream does not support writing.");

			VerifyRWArgs(buffer, offset, count);

			try {
				stream.Write2(buffer, offset, count);
			}
			catch(VaultInterop.VaultException e2) {
				throw new TordaDorException(e2);
			}
		}

		// Some convenience extensions

		public int Read(IntPtr buffer, int offset, int count) {
			// The pointer overloads can only check for a zero pointer and a negative offset or
			// count, since the memory's size is unknown. The caller must ensure that offset +
			// count bytes are addressable.
			ThrowIfClosed();

			if (!CanRead) throw new NotSupportedException("The stream does not support reading.");

			VerifyRWArgs(buffer, offset, count);

			try {
				return stream.Read2(buffer, offset, count);
			}
			catch(VaultInterop.VaultException e2) {
				throw new TordaDorException(e2);
			}
		}

		public void Write(IntPtr buffer, int offset, int count) {
			ThrowIfClosed();

			if (!CanWrite) throw new NotSupportedException("The stream does not support writing.");

			VerifyRWArgs(buffer, offset, count);

			try {
				stream.Write2(buffer, offset, count);
			}
			catch(VaultInterop.VaultException e2) {
				throw new TordaDorException(e2);
			}
		}

		public override long Seek(long offset, SeekOrigin origin) {
			ThrowIfClosed();

			if (!CanSeek) throw new NotSupportedException("The stream does not support seeking.");

			try {
				// The cast passes Begin as 0, Current as 1 and End as 2. The returned value is
				// also what Position reports.
				return stream.Seek(offset, (int)origin);
			}
			catch(VaultInterop.VaultException e2) {
				throw new TordaDorException(e2);
			}
		}

		public override void Flush() {
			ThrowIfClosed();

			try {
				stream.Flush();
			}
			catch(VaultInterop.VaultException e2) {
				throw new TordaDorException(e2);
			}
		}

		// TordaDorStream internals.
		private void InternalClose() {
			// Clearing the field makes ThrowIfClosed fail afterwards, and makes repeated Close,
			// Dispose or finalizer calls do nothing.
			if (stream != null) {
				stream.Dispose();
				stream = null;
			}
		}

		private void ThrowIfClosed() {
			if (stream == null) throw new ObjectDisposedException(null, "The stream has already been closed.");
		}

		private void VerifyRWArgs(int offset, int count) {
			if (offset < 0) {
				throw new ArgumentOutOfRangeException("Offset must be greater than or equal to 0.");
			}
			if (count < 0) {
				throw new ArgumentOutOfRangeException("Count must be greater than or equal to 0.");
			}
		}

		private void VerifyRWArgs(byte[] buffer, int offset, int count) {
			if (buffer == null) throw new ArgumentNullException("Buffer must not be null.");
			VerifyRWArgs(offset, count);
			// For example, with a 10-byte buffer, offset 6 with count 4 passes, while offset 6
			// with count 5 reaches 11 and is refused.
			if (offset + count > buffer.Length) {
				throw new ArgumentException("The sum of offset and count must be less than or equal to buffer.Length.");
			}
		}
		private void VerifyRWArgs(IntPtr buffer, int offset, int count) {
			if (buffer.Equals(IntPtr.Zero)) throw new ArgumentNullException("Buffer must not be null or IntPtr.Zero.");
			VerifyRWArgs(offset, count);
		}
	}
}
