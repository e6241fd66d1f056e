/*
 * Exposes a Java vault class's per-file queries to .NET, in both directions. Each Java method has
 * three parts: a public virtual method, a static n_ callback and a static handler getter. The
 * public method packs its arguments into JNI values, calls the Java method by name and signature,
 * then converts the result. The n_ callback is how Java reaches a managed subclass that overrides
 * the method. The handler getter builds and caches the delegate for that callback. The cb_
 * delegate fields and _members are the only shared state.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Tordador {
	public partial class CBVault : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Java calls this through the handler named in the Register attribute below when a managed
		/// subclass overrides GetFileAttributes; the arguments are the JNI environment, the Java
		/// receiver and the Java string, in that order.
		/// </summary>
		static int n_GetFileAttributes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer borrows the receiver handle: the Java caller still owns this local
			// reference, so the managed side must not free it. The null-forgiving operator only
			// silences the compiler and performs no check.
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the borrowed Java string into a .NET string before dispatch, so the
			// override works with ordinary strings and never with a raw JNI reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetFileAttributes (p0);
			// An int needs no conversion and goes back to Java unchanged as a jint.
			return __ret;
		}

		[Register ("getFileAttributes", "(Ljava/lang/String;)I", "GetGetFileAttributes_Ljava_lang_String_Handler")]
		public unsafe virtual int GetFileAttributes (string? p0)
		{
			// The lookup key is the method name, a dot, then the exact JNI signature; if any
			// character differs from the Java method, the lookup fails when the call runs, not at
			// build time.
			const string __id = "getFileAttributes.(Ljava/lang/String;)I";
			// Creates a JNI local reference for the argument. Local references sit in a bounded
			// table until they are freed, and repeated calls that never free them would exhaust
			// it, so this one is deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The argument block lives on the stack for this call only, which is why the
				// method is unsafe; its length must equal the number of parameters in the
				// signature, here one.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Resolves the Java method from __id and reads an int result. With a plain Java
				// receiver the call is virtual, so a Java override runs; with a managed subclass
				// Java.Interop calls the base Java method non-virtually, so a base call from a
				// managed override does not loop back into that override.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Runs even when the Java method throws, so the argument reference is freed on
				// every path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This is the getter that GetFileCompression's Register attribute names; it returns the
		/// delegate that JNI registers for getFileCompression when a managed subclass overrides it.
		/// </summary>
		static Delegate GetGetFileCompression_Ljava_lang_String_Handler ()
		{
			// Created once and kept in a static field, because the delegate must stay reachable
			// while JNI holds a pointer to it. CreateDelegate wraps the callback so that a managed
			// exception reaches Java as a Java exception instead of escaping across the JNI
			// boundary. The marshal type name gives the callback shape: P and P for environment
			// and receiver, L for the object argument, _I for an int result.
			if (cb_getFileCompression_Ljava_lang_String_ == null)
				cb_getFileCompression_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_I (n_GetFileCompression_Ljava_lang_String_));
			return cb_getFileCompression_Ljava_lang_String_;
		}

		/// <summary>
		/// Same path as the attributes callback: borrow the receiver and string, call the possibly
		/// overridden GetFileCompression, hand back its int.
		/// </summary>
		static int n_GetFileCompression_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetFileCompression (p0);
			return __ret;
		}

		[Register ("getFileCompression", "(Ljava/lang/String;)I", "GetGetFileCompression_Ljava_lang_String_Handler")]
		public unsafe virtual int GetFileCompression (string? p0)
		{
			// Must stay identical to the signature in the Register attribute above.
			const string __id = "getFileCompression.(Ljava/lang/String;)I";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Returns whatever int the Java method returns, with no range check and no mapping
				// to a managed enum.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Date-returning methods use the _L marshal shape, because the callback returns an object
		/// reference (IntPtr) rather than a primitive.
		/// </summary>
		static Delegate GetGetFileCreationTime_Ljava_lang_String_Handler ()
		{
			if (cb_getFileCreationTime_Ljava_lang_String_ == null)
				cb_getFileCreationTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetFileCreationTime_Ljava_lang_String_));
			return cb_getFileCreationTime_Ljava_lang_String_;
		}

		static IntPtr n_GetFileCreationTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date? __ret = __this.GetFileCreationTime (p0);
			// ToLocalJniHandle turns the managed Date wrapper into a new local reference that Java
			// receives as the method result.
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		[Register ("getFileCreationTime", "(Ljava/lang/String;)Ljava/util/Date;", "GetGetFileCreationTime_Ljava_lang_String_Handler")]
		public unsafe virtual global::Java.Util.Date? GetFileCreationTime (string? p0)
		{
			const string __id = "getFileCreationTime.(Ljava/lang/String;)Ljava/util/Date;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Object results come back as a raw local reference in __rm, not yet wrapped.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands that reference to the wrapper, which takes over freeing
				// it; that is why the finally block frees only the argument. The null-forgiving
				// operator does no check, so a null Date from Java reaches the caller as null,
				// which the nullable return type allows.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetFileEncryption_Ljava_lang_String_Handler ()
		{
			if (cb_getFileEncryption_Ljava_lang_String_ == null)
				cb_getFileEncryption_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_I (n_GetFileEncryption_Ljava_lang_String_));
			return cb_getFileEncryption_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs on the thread that Java called from; the override's int result returns unchanged.
		/// </summary>
		static int n_GetFileEncryption_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetFileEncryption (p0);
			return __ret;
		}

		[Register ("getFileEncryption", "(Ljava/lang/String;)I", "GetGetFileEncryption_Ljava_lang_String_Handler")]
		public unsafe virtual int GetFileEncryption (string? p0)
		{
			const string __id = "getFileEncryption.(Ljava/lang/String;)I";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Returns the raw int from Java; the meaning of its values is fixed on the Java
				// side, not here.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetFileLastAccessTime_Ljava_lang_String_Handler ()
		{
			if (cb_getFileLastAccessTime_Ljava_lang_String_ == null)
				cb_getFileLastAccessTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetFileLastAccessTime_Ljava_lang_String_));
			return cb_getFileLastAccessTime_Ljava_lang_String_;
		}

		static IntPtr n_GetFileLastAccessTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date? __ret = __this.GetFileLastAccessTime (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		[Register ("getFileLastAccessTime", "(Ljava/lang/String;)Ljava/util/Date;", "GetGetFileLastAccessTime_Ljava_lang_String_Handler")]
		public unsafe virtual global::Java.Util.Date? GetFileLastAccessTime (string? p0)
		{
			const string __id = "getFileLastAccessTime.(Ljava/lang/String;)Ljava/util/Date;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result stays a Java.Util.Date wrapper; nothing in this layer converts it to
				// a .NET DateTime.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetFileMetadataSize_Ljava_lang_String_Handler ()
		{
			// J, both in the marshal type name and in the signature, marks a Java long, which is
			// carried as a 64-bit .NET long.
			if (cb_getFileMetadataSize_Ljava_lang_String_ == null)
				cb_getFileMetadataSize_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_J (n_GetFileMetadataSize_Ljava_lang_String_));
			return cb_getFileMetadataSize_Ljava_lang_String_;
		}

		static long n_GetFileMetadataSize_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both sides are 64-bit, so a size such as 5,000,000,000 bytes, past the int limit of
			// 2,147,483,647, passes through without truncation.
			long __ret = __this.GetFileMetadataSize (p0);
			return __ret;
		}

		[Register ("getFileMetadataSize", "(Ljava/lang/String;)J", "GetGetFileMetadataSize_Ljava_lang_String_Handler")]
		public unsafe virtual long GetFileMetadataSize (string? p0)
		{
			const string __id = "getFileMetadataSize.(Ljava/lang/String;)J";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The invoke variant must match the return letter in __id; Int64 pairs with J.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetFileModificationTime_Ljava_lang_String_Handler ()
		{
			if (cb_getFileModificationTime_Ljava_lang_String_ == null)
				cb_getFileModificationTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetFileModificationTime_Ljava_lang_String_));
			return cb_getFileModificationTime_Ljava_lang_String_;
		}

		static IntPtr n_GetFileModificationTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override's Date goes back to Java as it is; this layer does no time zone
			// handling.
			global::Java.Util.Date? __ret = __this.GetFileModificationTime (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		[Register ("getFileModificationTime", "(Ljava/lang/String;)Ljava/util/Date;", "GetGetFileModificationTime_Ljava_lang_String_Handler")]
		public unsafe virtual global::Java.Util.Date? GetFileModificationTime (string? p0)
		{
			const string __id = "getFileModificationTime.(Ljava/lang/String;)Ljava/util/Date;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Same ownership rule as the creation-time call: the wrapper owns the returned
				// reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetFileSize_Ljava_lang_String_Handler ()
		{
			if (cb_getFileSize_Ljava_lang_String_ == null)
				cb_getFileSize_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_J (n_GetFileSize_Ljava_lang_String_));
			return cb_getFileSize_Ljava_lang_String_;
		}

		static long n_GetFileSize_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetFileSize (p0);
			return __ret;
		}

		[Register ("getFileSize", "(Ljava/lang/String;)J", "GetGetFileSize_Ljava_lang_String_Handler")]
		public unsafe virtual long GetFileSize (string? p0)
		{
			const string __id = "getFileSize.(Ljava/lang/String;)J";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Same 64-bit path as the metadata size, so a file size above 2 GiB comes back
				// intact.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// PPLI_L reads as receiver, a string and an int in, and an object reference out, which
		/// here is a Java byte array.
		/// </summary>
		static Delegate GetGetFileTag_Ljava_lang_String_IHandler ()
		{
			if (cb_getFileTag_Ljava_lang_String_I == null)
				cb_getFileTag_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_GetFileTag_Ljava_lang_String_I));
			return cb_getFileTag_Ljava_lang_String_I;
		}

		/// <summary>
		/// The int tag argument arrives as a plain jint, so unlike the string it needs no
		/// conversion or lifetime handling.
		/// </summary>
		static IntPtr n_GetFileTag_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			byte[] __ret = __this.GetFileTag (p0, p1);
			// NewArray builds a Java byte[] from the managed bytes and returns its local reference
			// to Java; a 3-byte result gives Java a 3-element byte[].
			return JNIEnv.NewArray (__ret);
		}

		/// <summary>
		/// In "(Ljava/lang/String;I)[B" the arguments are a String and an int, and [B marks a Java
		/// byte array result.
		/// </summary>
		[Register ("getFileTag", "(Ljava/lang/String;I)[B", "GetGetFileTag_Ljava_lang_String_IHandler")]
		public unsafe virtual byte[] GetFileTag (string? p0, int p1)
		{
			const string __id = "getFileTag.(Ljava/lang/String;I)[B";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The int fills the second slot by value and creates no local reference, so only
				// native_p0 is freed below.
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetArray takes ownership of the returned array reference and produces a managed
				// byte[] with the same length and contents; the cast is needed because GetArray
				// returns a general Array.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// PPLL means receiver and then two object arguments; _L again marks an object result,
			// here a Java String.
			if (cb_getFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_GetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_));
			return cb_getFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_GetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second string is converted the same way as the first; both inputs are borrowed
			// from the Java caller.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.GetFileTagAsAnsiString (p0, p1);
			// Returns a new local reference to a Java String holding the override's text, which
			// Java then owns.
			return JNIEnv.NewString (__ret);
		}

		[Register ("getFileTagAsAnsiString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual string? GetFileTagAsAnsiString (string? p0, string? p1)
		{
			const string __id = "getFileTagAsAnsiString.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Each string gets its own local reference, and both must be freed after the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString with TransferLocalRef reads the returned Java String into a .NET
				// string and frees the reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments are freed here even if the Java method throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetGetFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Z is the JNI letter for boolean, so this delegate returns a .NET bool that JNI
			// passes as a jboolean.
			if (cb_getFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_Z (n_GetFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_));
			return cb_getFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_;
		}

		static bool n_GetFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.GetFileTagAsBoolean (p0, p1);
			return __ret;
		}

		[Register ("getFileTagAsBoolean", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetGetFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual bool GetFileTagAsBoolean (string? p0, string? p1)
		{
			const string __id = "getFileTagAsBoolean.(Ljava/lang/String;Ljava/lang/String;)Z";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The boolean invoke matches the Z return in __id.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetGetFileTagAsDateTime_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Uses the same PPLL_L shape as the string tag getters; only the callback and its Date
			// result differ.
			if (cb_getFileTagAsDateTime_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getFileTagAsDateTime_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_GetFileTagAsDateTime_Ljava_lang_String_Ljava_lang_String_));
			return cb_getFileTagAsDateTime_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_GetFileTagAsDateTime_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date? __ret = __this.GetFileTagAsDateTime (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		[Register ("getFileTagAsDateTime", "(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Date;", "GetGetFileTagAsDateTime_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual global::Java.Util.Date? GetFileTagAsDateTime (string? p0, string? p1)
		{
			const string __id = "getFileTagAsDateTime.(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Date;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Same Date wrapping and ownership transfer as the file time getters, applied here
				// to a tag value.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetGetFileTagAsNumber_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The tag value crosses as a 64-bit long, the same width as the file sizes above.
			if (cb_getFileTagAsNumber_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getFileTagAsNumber_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_J (n_GetFileTagAsNumber_Ljava_lang_String_Ljava_lang_String_));
			return cb_getFileTagAsNumber_Ljava_lang_String_Ljava_lang_String_;
		}

		static long n_GetFileTagAsNumber_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetFileTagAsNumber (p0, p1);
			return __ret;
		}

		[Register ("getFileTagAsNumber", "(Ljava/lang/String;Ljava/lang/String;)J", "GetGetFileTagAsNumber_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual long GetFileTagAsNumber (string? p0, string? p1)
		{
			const string __id = "getFileTagAsNumber.(Ljava/lang/String;Ljava/lang/String;)J";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetGetFileTagAsString_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Marshaling matches GetFileTagAsAnsiString exactly; the two differ only in the Java
			// method they name.
			if (cb_getFileTagAsString_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getFileTagAsString_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_GetFileTagAsString_Ljava_lang_String_Ljava_lang_String_));
			return cb_getFileTagAsString_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_GetFileTagAsString_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.GetFileTagAsString (p0, p1);
			return JNIEnv.NewString (__ret);
		}

		[Register ("getFileTagAsString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetFileTagAsString_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual string? GetFileTagAsString (string? p0, string? p1)
		{
			const string __id = "getFileTagAsString.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Java and .NET strings both hold UTF-16 text, so the conversion keeps each
				// character as it was returned.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetGetFileTagDataType_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The data type comes back as a plain int, and this layer does not interpret it.
			if (cb_getFileTagDataType_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getFileTagDataType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_I (n_GetFileTagDataType_Ljava_lang_String_Ljava_lang_String_));
			return cb_getFileTagDataType_Ljava_lang_String_Ljava_lang_String_;
		}

		static int n_GetFileTagDataType_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Passes both names through and returns the override's int unchanged.
			int __ret = __this.GetFileTagDataType (p0, p1);
			return __ret;
		}

		[Register ("getFileTagDataType", "(Ljava/lang/String;Ljava/lang/String;)I", "GetGetFileTagDataType_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual int GetFileTagDataType (string? p0, string? p1)
		{
			const string __id = "getFileTagDataType.(Ljava/lang/String;Ljava/lang/String;)I";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetGetFileTagSize_Ljava_lang_String_IHandler ()
		{
			// PPLI_I takes a string and an int, the same arguments as GetFileTag, but returns an
			// int instead of a byte array.
			if (cb_getFileTagSize_Ljava_lang_String_I == null)
				cb_getFileTagSize_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_I (n_GetFileTagSize_Ljava_lang_String_I));
			return cb_getFileTagSize_Ljava_lang_String_I;
		}

		static int n_GetFileTagSize_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The int argument goes straight to the override; only the string needed conversion.
			int __ret = __this.GetFileTagSize (p0, p1);
			return __ret;
		}
	}
}
