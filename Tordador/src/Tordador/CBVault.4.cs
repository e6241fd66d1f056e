/*
 * Exposes the Java class tordador/CBVault to managed code as CBVault, each method forwarding its
 * arguments over JNI to the Java method with the matching name and signature. Outbound calls turn
 * strings, byte arrays and Java objects into JNI argument slots, invoke the virtual Java method
 * through _members, then release the local references they made in a finally block. Each method is
 * paired with a static cached delegate, a connector that builds it on first use, and an n_
 * callback. Together these let Java reach a managed subclass override: the callback finds the
 * managed peer, converts the arguments back and calls the virtual method. Per-call data stays in
 * locals and stack buffers, and the only shared state is the static delegate cache.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Tordador {

	// Metadata.xml XPath class reference: path="/api/package[@name='tordador']/class[@name='CBVault']"
	[global::Android.Runtime.Register ("tordador/CBVault", DoNotGenerateAcw=true)]
	public partial class CBVault : global::Java.Lang.Object, global::Java.IO.ISerializable {

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='openFileEx' and count(parameter)=11 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='boolean'] and parameter[7][@type='int'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='int'] and parameter[10][@type='int'] and parameter[11][@type='int']]"
		[global::Android.Runtime.Register ("openFileEx", "(Ljava/lang/String;IZZZZILjava/lang/String;III)Ltordador/TordaDorStream;", "GetOpenFileEx_Ljava_lang_String_IZZZZILjava_lang_String_IIIHandler")]
		public unsafe virtual global::Tordador.TordaDorStream OpenFileEx (string? p0, int p1, bool p2, bool p3, bool p4, bool p5, int p6, string? p7, int p8, int p9, int p10)
		{
			// Both path-like strings are copied into new Java strings, each held as a JNI local
			// reference that this method owns and must delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p7 = JNIEnv.NewString (p7);
			try {
				// Eleven stack slots filled in the exact order of the JNI signature: slot 0 is the
				// Java string from p0, slot 1 an int, slots 2 to 5 the four booleans, slot 6 an
				// int, slot 7 the string from p7, and slots 8 to 10 ints. Swapping two slots of
				// the same type would compile and run but pass values to the wrong Java
				// parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (native_p7);
				__args [8] = new JniArgumentValue (p8);
				__args [9] = new JniArgumentValue (p9);
				__args [10] = new JniArgumentValue (p10);
				// The key joins the Java method name and its JNI signature with a dot, and a
				// virtual dispatch means a Java subclass override of openFileEx runs instead of
				// the base method.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("openFileEx.(Ljava/lang/String;IZZZZILjava/lang/String;III)Ltordador/TordaDorStream;", this, __args);
				// TransferLocalRef hands the returned local reference to the new TordaDorStream
				// wrapper, which becomes responsible for releasing it, so it is not deleted in the
				// finally block; the null-forgiving operator assumes Java never returns null here.
				return global::Java.Lang.Object.GetObject<global::Tordador.TordaDorStream> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Runs even if the Java call throws, so the two argument strings are released on
				// every path and local references do not pile up across repeated calls from one
				// native frame.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p7);
			}
		}

		/// <summary>
		/// Holds the delegate for n_OpenRootData once built, so every later request returns the
		/// same instance and native code keeps a live target for it.
		/// </summary>
		static Delegate? cb_openRootData;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute for openRootData; it builds the delegate only
		/// when the field is still null, then returns the cached one.
		/// </summary>
		static Delegate GetOpenRootDataHandler ()
		{
			if (cb_openRootData == null)
				cb_openRootData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_OpenRootData);
			return cb_openRootData;
		}

		/// <summary>
		/// Entry point when Java calls openRootData on an object backed by a managed subclass.
		/// DoNotTransfer leaves the caller's reference to native__this with Java, the virtual call
		/// runs the managed override, and ToLocalJniHandle gives the resulting stream back to Java
		/// as a fresh local reference.
		/// </summary>
		static IntPtr n_OpenRootData (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::Tordador.CBVault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OpenRootData ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='openRootData' and count(parameter)=0]"
		[global::Android.Runtime.Register ("openRootData", "()Ltordador/TordaDorStream;", "GetOpenRootDataHandler")]
		public unsafe virtual global::Tordador.TordaDorStream OpenRootData ()
		{
			// Same name-plus-signature key format as the other methods; the empty parameter list
			// "()" means no argument slots are needed.
			const string __id = "openRootData.()Ltordador/TordaDorStream;";
			// Passing null for the argument pointer matches the zero-parameter signature.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Tordador.TordaDorStream> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_openVault_II;
#pragma warning disable 0169
		static Delegate GetOpenVault_IIHandler ()
		{
			if (cb_openVault_II == null)
				cb_openVault_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_OpenVault_II);
			return cb_openVault_II;
		}

		/// <summary>
		/// Both ints reach the managed override unchanged, since JNI int maps directly to a C# int
		/// and needs no conversion or cleanup.
		/// </summary>
		static void n_OpenVault_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Java.Lang.Object.GetObject<global::Tordador.CBVault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OpenVault (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='openVault' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("openVault", "(II)V", "GetOpenVault_IIHandler")]
		public unsafe virtual void OpenVault (int p0, int p1)
		{
			const string __id = "openVault.(II)V";
			// Two slots for the "(II)" signature, p0 then p1; no local references are created, so
			// this method has no finally block.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// The void variant of the dispatch is used because the signature ends in V, so there
			// is no return handle to wrap or release.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate? cb_removeCBVaultEventListener_Ltordador_CBVaultEventListener_;
#pragma warning disable 0169
		static Delegate GetRemoveCBVaultEventListener_Ltordador_CBVaultEventListener_Handler ()
		{
			// Lazily builds the delegate for the listener-removal callback; later calls reuse the
			// cached instance.
			if (cb_removeCBVaultEventListener_Ltordador_CBVaultEventListener_ == null)
				cb_removeCBVaultEventListener_Ltordador_CBVaultEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveCBVaultEventListener_Ltordador_CBVaultEventListener_);
			return cb_removeCBVaultEventListener_Ltordador_CBVaultEventListener_;
		}

		static void n_RemoveCBVaultEventListener_Ltordador_CBVaultEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Looks up the existing managed wrapper for the Java object without taking over the
			// reference Java passed in.
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The listener may come back as null when Java passes null; that null is forwarded
			// unchanged to the managed RemoveCBVaultEventListener.
			global::Tordador.ICBVaultEventListener? p0 = global::Java.Lang.Object.GetObject<global::Tordador.ICBVaultEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveCBVaultEventListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='removeCBVaultEventListener' and count(parameter)=1 and parameter[1][@type='tordador.CBVaultEventListener']]"
		[global::Android.Runtime.Register ("removeCBVaultEventListener", "(Ltordador/CBVaultEventListener;)V", "GetRemoveCBVaultEventListener_Ltordador_CBVaultEventListener_Handler")]
		public unsafe virtual void RemoveCBVaultEventListener (global::Tordador.ICBVaultEventListener? p0)
		{
			const string __id = "removeCBVaultEventListener.(Ltordador/CBVaultEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a zero handle, which Java sees as null; otherwise the
				// listener is cast to Java.Lang.Object to reach its Handle, so a listener
				// implementation not derived from Java.Lang.Object throws InvalidCastException
				// here. The handle is borrowed, not a new reference, so nothing is deleted
				// afterward.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener's managed peer reachable until the Java call returns, so a
				// collection cannot release the handle passed in the argument slot while Java
				// still uses it.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_resolveLink_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetResolveLink_Ljava_lang_String_ZHandler ()
		{
			// Builds and caches the delegate for the resolveLink callback on first request.
			if (cb_resolveLink_Ljava_lang_String_Z == null)
				cb_resolveLink_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_L) n_ResolveLink_Ljava_lang_String_Z);
			return cb_resolveLink_Ljava_lang_String_Z;
		}

		static IntPtr n_ResolveLink_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming Java string is copied into a managed string, and the caller keeps
			// ownership of its reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override's managed result is copied into a new Java string whose local reference
			// is returned for Java to consume.
			return JNIEnv.NewString (__this.ResolveLink (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='resolveLink' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("resolveLink", "(Ljava/lang/String;Z)Ljava/lang/String;", "GetResolveLink_Ljava_lang_String_ZHandler")]
		public unsafe virtual string? ResolveLink (string? p0, bool p1)
		{
			const string __id = "resolveLink.(Ljava/lang/String;Z)Ljava/lang/String;";
			// The link path string becomes a local reference that is deleted in the finally block
			// after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The boolean goes in as the Z parameter of the signature, in second position.
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetString copy the returned Java string into a managed
				// string and then free that reference, so the finally block only deletes the
				// argument it created.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_setFileAttributes_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetSetFileAttributes_Ljava_lang_String_IHandler ()
		{
			// Caches the delegate for setFileAttributes after first creating it.
			if (cb_setFileAttributes_Ljava_lang_String_I == null)
				cb_setFileAttributes_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetFileAttributes_Ljava_lang_String_I);
			return cb_setFileAttributes_Ljava_lang_String_I;
		}

		static void n_SetFileAttributes_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The path arrives as a Java reference that the caller still owns, so only a managed
			// copy is made and nothing is deleted here.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The int p1 is passed through to the override unchanged.
			__this.SetFileAttributes (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileAttributes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("setFileAttributes", "(Ljava/lang/String;I)V", "GetSetFileAttributes_Ljava_lang_String_IHandler")]
		public unsafe virtual void SetFileAttributes (string? p0, int p1)
		{
			const string __id = "setFileAttributes.(Ljava/lang/String;I)V";
			// Argument string for the path; released in the finally block whether or not the Java
			// call succeeds.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_setFileCompression_Ljava_lang_String_IIILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetFileCompression_Ljava_lang_String_IIILjava_lang_String_Handler ()
		{
			// Builds the compression callback delegate once and caches it in the static field.
			if (cb_setFileCompression_Ljava_lang_String_IIILjava_lang_String_ == null)
				cb_setFileCompression_Ljava_lang_String_IIILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIL_V) n_SetFileCompression_Ljava_lang_String_IIILjava_lang_String_);
			return cb_setFileCompression_Ljava_lang_String_IIILjava_lang_String_;
		}

		static void n_SetFileCompression_Ljava_lang_String_IIILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, IntPtr native_p4)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both string parameters, first and last in the signature, are copied into managed
			// strings; the three ints between them arrive as plain values.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.SetFileCompression (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileCompression' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setFileCompression", "(Ljava/lang/String;IIILjava/lang/String;)V", "GetSetFileCompression_Ljava_lang_String_IIILjava_lang_String_Handler")]
		public unsafe virtual void SetFileCompression (string? p0, int p1, int p2, int p3, string? p4)
		{
			const string __id = "setFileCompression.(Ljava/lang/String;IIILjava/lang/String;)V";
			// Two Java strings are created up front, one for each string parameter, and both are
			// deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				// Five slots in signature order: slot 0 the string from p0, slots 1 to 3 the ints
				// p1, p2, p3, and slot 4 the string from p4.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Deleting both references after the call keeps this method free of lasting JNI
				// references.
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate? cb_setFileCreationTime_Ljava_lang_String_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetSetFileCreationTime_Ljava_lang_String_Ljava_util_Date_Handler ()
		{
			// Delegate for the creation-time callback, built on first use and reused afterward.
			if (cb_setFileCreationTime_Ljava_lang_String_Ljava_util_Date_ == null)
				cb_setFileCreationTime_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetFileCreationTime_Ljava_lang_String_Ljava_util_Date_);
			return cb_setFileCreationTime_Ljava_lang_String_Ljava_util_Date_;
		}

		static void n_SetFileCreationTime_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java date is wrapped or looked up as a managed Java.Util.Date peer; a null
			// reference gives a null peer, which reaches the override as is.
			global::Java.Util.Date? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetFileCreationTime (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileCreationTime' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date']]"
		[global::Android.Runtime.Register ("setFileCreationTime", "(Ljava/lang/String;Ljava/util/Date;)V", "GetSetFileCreationTime_Ljava_lang_String_Ljava_util_Date_Handler")]
		public unsafe virtual void SetFileCreationTime (string? p0, global::Java.Util.Date? p1)
		{
			const string __id = "setFileCreationTime.(Ljava/lang/String;Ljava/util/Date;)V";
			// Only the path needs a new Java string; the Date is already a Java object and is
			// passed by its existing handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null date becomes a zero handle for Java; otherwise its own Handle is
				// borrowed, which is why the finally block does not delete it.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the Date peer alive across the Java call so its borrowed handle stays
				// valid until Java returns.
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_setFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Handler ()
		{
			// Caches the delegate for the encryption callback once it has been built.
			if (cb_setFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_ == null)
				cb_setFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILL_V) n_SetFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_);
			return cb_setFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_;
		}

		static void n_SetFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second and third string parameters are converted after the path, matching the
			// signature's order of string, int, string, string.
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.SetFileEncryption (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileEncryption' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setFileEncryption", "(Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;)V", "GetSetFileEncryption_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual void SetFileEncryption (string? p0, int p1, string? p2, string? p3)
		{
			const string __id = "setFileEncryption.(Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;)V";
			// Three Java strings are created here, one per string parameter, and each is deleted
			// once the call finishes.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Four slots: the path string, the int p1, then the strings from p2 and p3, in the
				// order of "(Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;)V".
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				// All three argument references are released in the finally block so none outlive
				// the call, even when it throws.
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		static Delegate? cb_setFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetSetFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_Handler ()
		{
			// Same lazy caching as the other connectors, here for the last-access-time callback.
			if (cb_setFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_ == null)
				cb_setFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_);
			return cb_setFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_;
		}

		static void n_SetFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the date argument exactly as the creation-time callback does, and a null
			// date reaches the override as null.
			global::Java.Util.Date? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetFileLastAccessTime (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileLastAccessTime' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date']]"
		[global::Android.Runtime.Register ("setFileLastAccessTime", "(Ljava/lang/String;Ljava/util/Date;)V", "GetSetFileLastAccessTime_Ljava_lang_String_Ljava_util_Date_Handler")]
		public unsafe virtual void SetFileLastAccessTime (string? p0, global::Java.Util.Date? p1)
		{
			const string __id = "setFileLastAccessTime.(Ljava/lang/String;Ljava/util/Date;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// Same date handling as SetFileCreationTime: a zero handle for null, otherwise a
				// borrowed handle kept valid by the KeepAlive below.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_setFileModificationTime_Ljava_lang_String_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetSetFileModificationTime_Ljava_lang_String_Ljava_util_Date_Handler ()
		{
			// Caches the delegate for the modification-time callback after first creating it.
			if (cb_setFileModificationTime_Ljava_lang_String_Ljava_util_Date_ == null)
				cb_setFileModificationTime_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetFileModificationTime_Ljava_lang_String_Ljava_util_Date_);
			return cb_setFileModificationTime_Ljava_lang_String_Ljava_util_Date_;
		}

		static void n_SetFileModificationTime_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Date peer is found without taking ownership of the caller's reference.
			global::Java.Util.Date? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetFileModificationTime (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileModificationTime' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date']]"
		[global::Android.Runtime.Register ("setFileModificationTime", "(Ljava/lang/String;Ljava/util/Date;)V", "GetSetFileModificationTime_Ljava_lang_String_Ljava_util_Date_Handler")]
		public unsafe virtual void SetFileModificationTime (string? p0, global::Java.Util.Date? p1)
		{
			const string __id = "setFileModificationTime.(Ljava/lang/String;Ljava/util/Date;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// As with the other timestamp setters, the Date's own handle is passed, so only
				// the path string is deleted afterward.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_setFileSize_Ljava_lang_String_JLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetFileSize_Ljava_lang_String_JLjava_lang_String_Handler ()
		{
			// Delegate for the file-size callback, built once and kept in the static field.
			if (cb_setFileSize_Ljava_lang_String_JLjava_lang_String_ == null)
				cb_setFileSize_Ljava_lang_String_JLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJL_V) n_SetFileSize_Ljava_lang_String_JLjava_lang_String_);
			return cb_setFileSize_Ljava_lang_String_JLjava_lang_String_;
		}

		/// <summary>
		/// The size parameter arrives as a C# long because the signature declares it as J, a 64-bit
		/// Java long, so values above the int range pass intact.
		/// </summary>
		static void n_SetFileSize_Ljava_lang_String_JLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The trailing string parameter is converted after the long, matching the order
			// "(Ljava/lang/String;JLjava/lang/String;)V".
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SetFileSize (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileSize' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setFileSize", "(Ljava/lang/String;JLjava/lang/String;)V", "GetSetFileSize_Ljava_lang_String_JLjava_lang_String_Handler")]
		public unsafe virtual void SetFileSize (string? p0, long p1, string? p2)
		{
			const string __id = "setFileSize.(Ljava/lang/String;JLjava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				// The long fills the J slot; a JNI argument slot holds a full 64-bit value, so
				// nothing is truncated between the two strings.
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Both string references made for this call are freed whether or not setFileSize
				// throws.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate? cb_setFileTag_Ljava_lang_String_IarrayB;
#pragma warning disable 0169
		static Delegate GetSetFileTag_Ljava_lang_String_IarrayBHandler ()
		{
			// Caches the delegate for the tag callback that carries a byte array.
			if (cb_setFileTag_Ljava_lang_String_IarrayB == null)
				cb_setFileTag_Ljava_lang_String_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_SetFileTag_Ljava_lang_String_IarrayB);
			return cb_setFileTag_Ljava_lang_String_IarrayB;
		}

		static void n_SetFileTag_Ljava_lang_String_IarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java byte array is copied into a new managed byte array; the two are separate
			// buffers from here on.
			byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetFileTag (p0, p1, p2);
			// After the override returns, any changes it made to the managed copy are written back
			// into the caller's Java array, so Java sees the edits; a null array skips this step.
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileTag' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[global::Android.Runtime.Register ("setFileTag", "(Ljava/lang/String;I[B)V", "GetSetFileTag_Ljava_lang_String_IarrayBHandler")]
		public unsafe virtual void SetFileTag (string? p0, int p1, byte[]? p2)
		{
			const string __id = "setFileTag.(Ljava/lang/String;I[B)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The managed bytes are copied into a new Java byte array whose local reference this
			// method owns.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				// During this call Java works on its own array, not on p2 directly.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// When p2 is non-null, whatever Java left in its array is copied back into p2
				// before the reference is deleted, so p2 ends up holding the array as Java last
				// wrote it. For example, if Java overwrote byte 0, p2[0] now has that value.
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				// Keeps p2 reachable until the copy-back and cleanup are done.
				GC.KeepAlive (p2);
			}
		}

		static Delegate? cb_setFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Lazily builds and caches the delegate for the three-string tag callback.
			if (cb_setFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_SetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// All three strings are converted into managed copies before the override runs, with
			// the caller keeping its references.
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SetFileTagAsAnsiString (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='setFileTagAsAnsiString' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setFileTagAsAnsiString", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSetFileTagAsAnsiString_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual void SetFileTagAsAnsiString (string? p0, string? p1, string? p2)
		{
			const string __id = "setFileTagAsAnsiString.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			// Three Java strings, for p0, p1 and p2, each created before the try and deleted in
			// the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The slots follow the parameter order exactly; since all three are strings, an
				// order mistake would still run but send values to the wrong Java parameters.
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				// The last of the three argument references is released here, which leaves no
				// references held once the method returns.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate? cb_setFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetSetFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			// Caches the delegate for the boolean tag callback after first creating it.
			if (cb_setFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_setFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_SetFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_setFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Z;
		}

		static void n_SetFileTagAsBoolean_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The two strings are copied to managed form, while the Z parameter already arrives as
			// a C# bool.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Passes the converted strings and the boolean to the managed override in signature
			// order.
			__this.SetFileTagAsBoolean (p0, p1, p2);
		}
#pragma warning restore 0169
	}
}
