/*
 * Wraps vault-layer failures in a public exception that carries a numeric code and puts the
 * component name in Source. Every constructor that takes a message ends in the (msg, Exception,
 * ctl) form. That form takes the code from a wrapped VaultInterop.VaultException and skips nested
 * VaultException layers, so InnerException is the first other exception, or null. The code is
 * written to and read from serialization data under the name "code".
 */
using System;
using System.Runtime.Serialization;


#region Naming namespace
namespace callback.TordaDor {
#endregion
	[ Serializable() ]
	public class TordaDorException : SystemException {
		protected TordaDorException(SerializationInfo si, StreamingContext sc) : base(si, sc) {
			code = (int)si.GetValue("code", typeof(int));
		}

		[System.Security.SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("code", code);
		}

		/// <summary>
		/// Stays -1 unless a code is passed in or taken from a wrapped VaultException.
		/// </summary>
		private int code = -1;

		private static Exception GetOriginalException(Exception e) {
			while (e != null && e is VaultInterop.VaultException) e = e.InnerException;
			return e;
		}

		public TordaDorException() {
		}

		public TordaDorException(string msg) : this(msg, null, "") {
		}

		public TordaDorException(string msg, string ctl) : this(msg, null, ctl) {
		}

		public TordaDorException(int code, string msg) : this(msg, null, "") {
			this.code = code;
		}


		public TordaDorException(int code, string msg, string ctl) : this(msg, null, ctl) {
			this.code = code;
		}

		internal TordaDorException (VaultInterop.VaultException e) : this (e._nS(), e, "") {
		}

		internal TordaDorException (VaultInterop.VaultException e, string ctl) : this (e._nS(), e, ctl) {
		}

		public TordaDorException(string msg, Exception e) : this(msg, e, "") {
		}

		public TordaDorException(string msg, Exception e, string ctl) : base (msg, GetOriginalException(e)) {
			if (e != null && e is VaultInterop.VaultException) {
				code = ((VaultInterop.VaultException) e)._OF();
			}
			Source = ctl;
		}

		public int Code {
			get {
				return code;
			}
		}
	}
}
