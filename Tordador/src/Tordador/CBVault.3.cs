/*
 * Bridges the Java CBVault class to managed code so an app can read search result data, fetch many
 * search results in one call, check whether a directory is empty, move files and open files as
 * streams. Each Java method has three parts that work together. A public virtual method marshals
 * the arguments and calls into Java through _members. A static n_ callback lets Java reach a
 * managed override. A static handler getter builds that callback's delegate and caches it in a cb_
 * field, and the Register attribute names that getter. Strings and arrays cross as JNI local
 * references, which are freed in finally blocks, and in the bulk fetch Java fills the caller's
 * arrays in place.
 */
using System;
using Java.Interop;
using Android.Runtime;
namespace Tordador {
	public partial class CBVault : global::Java.Lang.Object, global::Java.IO.ISerializable {
		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getFileTagSize' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getFileTagSize", "(Ljava/lang/String;I)I", "GetGetFileTagSize_Ljava_lang_String_IHandler")]
		public virtual unsafe int GetFileTagSize (string p0, int p1)
		{
			// The path string becomes a new JNI local reference, which must be released after the
			// call because local references are limited in number.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The argument block lives on the stack and holds exactly two values, in the order
				// the JNI signature "(Ljava/lang/String;I)I" declares: the string reference, then
				// the int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// The int comes straight from the Java method with no conversion; if Java throws,
				// the exception surfaces here and the finally block still runs.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getFileTagSize.(Ljava/lang/String;I)I", this, __args);
			} finally {
				// Runs on both success and exception, so the local reference made for p0 is never
				// leaked.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Called through the name in the Register attribute when Java needs the native entry point
		/// for getSearchResultAttributes; the delegate is created once and reused, because the
		/// cached field is only assigned while it is null.
		/// </summary>
		static Delegate GetGetSearchResultAttributes_JHandler ()
		{
			if (cb_getSearchResultAttributes_J == null)
				cb_getSearchResultAttributes_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_GetSearchResultAttributes_J);
			return cb_getSearchResultAttributes_J;
		}

		/// <summary>
		/// Entry point for calls coming from Java: it resolves the managed peer for the Java object
		/// and dispatches to the virtual method, so a managed subclass override is what runs.
		/// </summary>
		static int n_GetSearchResultAttributes_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			// DoNotTransfer leaves the Java caller owning its reference to this; the wrapper must
			// not delete it.
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetSearchResultAttributes (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultAttributes' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultAttributes", "(J)I", "GetGetSearchResultAttributes_JHandler")]
		public virtual unsafe int GetSearchResultAttributes (long p0)
		{
			// One slot for the long argument; the same long is the only input to every per-result
			// getter in this class.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The attributes come back as a raw int with no mapping on the managed side.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getSearchResultAttributes.(J)I", this, __args);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultCreationTime_JHandler ()
		{
			if (cb_getSearchResultCreationTime_J == null)
				cb_getSearchResultCreationTime_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_GetSearchResultCreationTime_J);
			return cb_getSearchResultCreationTime_J;
		}

		/// <summary>
		/// Returns a Java object to Java, so the managed Date must become a JNI handle rather than
		/// a managed reference.
		/// </summary>
		static IntPtr n_GetSearchResultCreationTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference that the Java caller receives and JNI
			// releases when the native frame returns.
			return JNIEnv.ToLocalJniHandle (__this.GetSearchResultCreationTime (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultCreationTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultCreationTime", "(J)Ljava/util/Date;", "GetGetSearchResultCreationTime_JHandler")]
		public virtual unsafe global::Java.Util.Date GetSearchResultCreationTime (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// TransferLocalRef hands the returned local reference to the wrapper, which then owns
			// and releases it; a null result from Java gives a null wrapper.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSearchResultCreationTime.(J)Ljava/util/Date;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultFullName_JHandler ()
		{
			if (cb_getSearchResultFullName_J == null)
				cb_getSearchResultFullName_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_GetSearchResultFullName_J);
			return cb_getSearchResultFullName_J;
		}

		static IntPtr n_GetSearchResultFullName_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is turned into a new Java string whose local reference is
			// returned to Java.
			return JNIEnv.NewString (__this.GetSearchResultFullName (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultFullName' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultFullName", "(J)Ljava/lang/String;", "GetGetSearchResultFullName_JHandler")]
		public virtual unsafe string GetSearchResultFullName (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// JNIEnv.GetString copies the Java string into a managed string and, with
			// TransferLocalRef, also frees the returned local reference.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSearchResultFullName.(J)Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultLastAccessTime_JHandler ()
		{
			if (cb_getSearchResultLastAccessTime_J == null)
				cb_getSearchResultLastAccessTime_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_GetSearchResultLastAccessTime_J);
			return cb_getSearchResultLastAccessTime_J;
		}

		static IntPtr n_GetSearchResultLastAccessTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same conversion as for the creation time: the managed Date wrapper is exposed to
			// Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.GetSearchResultLastAccessTime (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultLastAccessTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultLastAccessTime", "(J)Ljava/util/Date;", "GetGetSearchResultLastAccessTime_JHandler")]
		public virtual unsafe global::Java.Util.Date GetSearchResultLastAccessTime (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Same pattern as the other Date getters; only the Java method name in the lookup
			// string differs.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSearchResultLastAccessTime.(J)Ljava/util/Date;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultLinkDestination_JHandler ()
		{
			if (cb_getSearchResultLinkDestination_J == null)
				cb_getSearchResultLinkDestination_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_GetSearchResultLinkDestination_J);
			return cb_getSearchResultLinkDestination_J;
		}

		static IntPtr n_GetSearchResultLinkDestination_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The link destination goes back to Java as a newly created Java string.
			return JNIEnv.NewString (__this.GetSearchResultLinkDestination (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultLinkDestination' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultLinkDestination", "(J)Ljava/lang/String;", "GetGetSearchResultLinkDestination_JHandler")]
		public virtual unsafe string GetSearchResultLinkDestination (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The Java string result is copied to managed memory and its local reference is
			// released.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSearchResultLinkDestination.(J)Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultMetadataSize_JHandler ()
		{
			if (cb_getSearchResultMetadataSize_J == null)
				cb_getSearchResultMetadataSize_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_J) n_GetSearchResultMetadataSize_J);
			return cb_getSearchResultMetadataSize_J;
		}

		/// <summary>
		/// Java's long maps directly to a C# long, so no marshaling is needed on the return path.
		/// </summary>
		static long n_GetSearchResultMetadataSize_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetSearchResultMetadataSize (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultMetadataSize' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultMetadataSize", "(J)J", "GetGetSearchResultMetadataSize_JHandler")]
		public virtual unsafe long GetSearchResultMetadataSize (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The metadata size is a 64-bit value taken straight from Java through
			// InvokeVirtualInt64Method.
			return _members.InstanceMethods.InvokeVirtualInt64Method ("getSearchResultMetadataSize.(J)J", this, __args);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultModificationTime_JHandler ()
		{
			if (cb_getSearchResultModificationTime_J == null)
				cb_getSearchResultModificationTime_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_GetSearchResultModificationTime_J);
			return cb_getSearchResultModificationTime_J;
		}

		static IntPtr n_GetSearchResultModificationTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned Date is given to Java as a new local handle, as with the other time
			// getters.
			return JNIEnv.ToLocalJniHandle (__this.GetSearchResultModificationTime (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultModificationTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultModificationTime", "(J)Ljava/util/Date;", "GetGetSearchResultModificationTime_JHandler")]
		public virtual unsafe global::Java.Util.Date GetSearchResultModificationTime (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Wraps the Java Date for the modification time and takes ownership of its local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSearchResultModificationTime.(J)Ljava/util/Date;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultName_JHandler ()
		{
			if (cb_getSearchResultName_J == null)
				cb_getSearchResultName_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_GetSearchResultName_J);
			return cb_getSearchResultName_J;
		}

		static IntPtr n_GetSearchResultName_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The name is returned to Java as a new Java string reference.
			return JNIEnv.NewString (__this.GetSearchResultName (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultName' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultName", "(J)Ljava/lang/String;", "GetGetSearchResultName_JHandler")]
		public virtual unsafe string GetSearchResultName (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Copies the Java string into managed memory; the wrapper frees the local reference
			// after copying.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSearchResultName.(J)Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		static Delegate GetGetSearchResultSize_JHandler ()
		{
			if (cb_getSearchResultSize_J == null)
				cb_getSearchResultSize_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_J) n_GetSearchResultSize_J);
			return cb_getSearchResultSize_J;
		}

		static long n_GetSearchResultSize_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Result passed through unchanged as a 64-bit value.
			return __this.GetSearchResultSize (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResultSize' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSearchResultSize", "(J)J", "GetGetSearchResultSize_JHandler")]
		public virtual unsafe long GetSearchResultSize (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The size comes back from Java as a 64-bit value with no conversion.
			return _members.InstanceMethods.InvokeVirtualInt64Method ("getSearchResultSize.(J)J", this, __args);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler getter for the bulk results method; its long name encodes the full parameter
		/// list so that overloads cannot collide, and it must match the Register attribute's third
		/// argument exactly.
		/// </summary>
		static Delegate GetGetSearchResults_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJHandler ()
		{
			if (cb_getSearchResults_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ == null)
				cb_getSearchResults_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJLLLLLLLLL_V) n_GetSearchResults_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ);
			return cb_getSearchResults_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ;
		}

		/// <summary>
		/// Java passes nine arrays that it expects to see filled after the call, so each is copied
		/// into a managed array, handed to the managed method, and then copied back.
		/// </summary>
		static void n_GetSearchResults_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6, IntPtr native_p7, IntPtr native_p8, IntPtr native_p9)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a new managed copy, so writes made by the managed method do not
			// reach Java until the CopyArray calls below.
			string[] p1 = (string[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			string[] p2 = (string[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (string));
			int[] p3 = (int[]) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (int));
			long[] p4 = (long[]) JNIEnv.GetArray (native_p4, JniHandleOwnership.DoNotTransfer, typeof (long));
			// Three Date arrays are unmarshaled as arrays of Java.Util.Date wrappers, which need
			// the generic CopyArray overload on the way back.
			global::Java.Util.Date[] p5 = (global::Java.Util.Date[]) JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Date));
			global::Java.Util.Date[] p6 = (global::Java.Util.Date[]) JNIEnv.GetArray (native_p6, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Date));
			global::Java.Util.Date[] p7 = (global::Java.Util.Date[]) JNIEnv.GetArray (native_p7, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Date));
			string[] p8 = (string[]) JNIEnv.GetArray (native_p8, JniHandleOwnership.DoNotTransfer, typeof (string));
			long[] p9 = (long[]) JNIEnv.GetArray (native_p9, JniHandleOwnership.DoNotTransfer, typeof (long));
			// The managed method, or a subclass override, fills the arrays in place.
			__this.GetSearchResults (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9);
			// Copy-back runs only for arrays that exist; an array Java passed as null stays null
			// and is skipped.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
			if (p4 != null)
				JNIEnv.CopyArray (p4, native_p4);
			// Date arrays use the generic overload so each element is written back as a Java
			// object reference.
			if (p5 != null)
				JNIEnv.CopyArray<global::Java.Util.Date> (p5, native_p5);
			if (p6 != null)
				JNIEnv.CopyArray<global::Java.Util.Date> (p6, native_p6);
			if (p7 != null)
				JNIEnv.CopyArray<global::Java.Util.Date> (p7, native_p7);
			if (p8 != null)
				JNIEnv.CopyArray (p8, native_p8);
			if (p9 != null)
				JNIEnv.CopyArray (p9, native_p9);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='getSearchResults' and count(parameter)=10 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String[]'] and parameter[3][@type='java.lang.String[]'] and parameter[4][@type='int[]'] and parameter[5][@type='long[]'] and parameter[6][@type='java.util.Date[]'] and parameter[7][@type='java.util.Date[]'] and parameter[8][@type='java.util.Date[]'] and parameter[9][@type='java.lang.String[]'] and parameter[10][@type='long[]']]"
		[Register ("getSearchResults", "(J[Ljava/lang/String;[Ljava/lang/String;[I[J[Ljava/util/Date;[Ljava/util/Date;[Ljava/util/Date;[Ljava/lang/String;[J)V", "GetGetSearchResults_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJHandler")]
		public virtual unsafe void GetSearchResults (long p0, string[] p1, string[] p2, int[] p3, long[] p4, global::Java.Util.Date[] p5, global::Java.Util.Date[] p6, global::Java.Util.Date[] p7, string[] p8, long[] p9)
		{
			// Each managed array is copied into a new Java array, so Java sees the caller's
			// current contents and can overwrite elements.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			IntPtr native_p4 = JNIEnv.NewArray (p4);
			// Date arrays are converted element by element into references to their Java objects.
			IntPtr native_p5 = JNIEnv.NewArray<global::Java.Util.Date> (p5);
			IntPtr native_p6 = JNIEnv.NewArray<global::Java.Util.Date> (p6);
			IntPtr native_p7 = JNIEnv.NewArray<global::Java.Util.Date> (p7);
			IntPtr native_p8 = JNIEnv.NewArray (p8);
			IntPtr native_p9 = JNIEnv.NewArray (p9);
			try {
				// Ten slots: the long in first position, then the nine array references in the
				// order the JNI signature lists them.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (native_p5);
				__args [6] = new JniArgumentValue (native_p6);
				__args [7] = new JniArgumentValue (native_p7);
				__args [8] = new JniArgumentValue (native_p8);
				__args [9] = new JniArgumentValue (native_p9);
				// Java writes its results into the Java arrays; the managed arrays do not change
				// until the finally block copies them back.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("getSearchResults.(J[Ljava/lang/String;[Ljava/lang/String;[I[J[Ljava/util/Date;[Ljava/util/Date;[Ljava/util/Date;[Ljava/lang/String;[J)V", this, __args);
			} finally {
				// Copy-back comes before the local reference is deleted, because CopyArray needs a
				// valid Java array. For example, with a string[1] passed as p1 and Java setting
				// element 0 to a name, p1[0] holds that name after this step.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				if (p3 != null) {
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
				if (p4 != null) {
					JNIEnv.CopyArray (native_p4, p4);
					JNIEnv.DeleteLocalRef (native_p4);
				}
				if (p5 != null) {
					// Date elements written by Java are copied back as wrapper objects.
					JNIEnv.CopyArray<global::Java.Util.Date> (native_p5, p5);
					JNIEnv.DeleteLocalRef (native_p5);
				}
				if (p6 != null) {
					JNIEnv.CopyArray<global::Java.Util.Date> (native_p6, p6);
					JNIEnv.DeleteLocalRef (native_p6);
				}
				if (p7 != null) {
					JNIEnv.CopyArray<global::Java.Util.Date> (native_p7, p7);
					JNIEnv.DeleteLocalRef (native_p7);
				}
				if (p8 != null) {
					JNIEnv.CopyArray (native_p8, p8);
					JNIEnv.DeleteLocalRef (native_p8);
				}
				if (p9 != null) {
					JNIEnv.CopyArray (native_p9, p9);
					JNIEnv.DeleteLocalRef (native_p9);
				}
				// Keeps each managed array reachable until copy-back has finished, so none can be
				// collected while the call is still running.
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
				global::System.GC.KeepAlive (p3);
				global::System.GC.KeepAlive (p4);
				global::System.GC.KeepAlive (p5);
				global::System.GC.KeepAlive (p6);
				global::System.GC.KeepAlive (p7);
				global::System.GC.KeepAlive (p8);
				global::System.GC.KeepAlive (p9);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate Java uses to reach isDirectoryEmpty on managed subclasses; it is
		/// built on first request only.
		/// </summary>
		static Delegate GetIsDirectoryEmpty_Ljava_lang_String_Handler ()
		{
			if (cb_isDirectoryEmpty_Ljava_lang_String_ == null)
				cb_isDirectoryEmpty_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsDirectoryEmpty_Ljava_lang_String_);
			return cb_isDirectoryEmpty_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java arguments to managed values and returns the managed result as a JNI
		/// boolean.
		/// </summary>
		static bool n_IsDirectoryEmpty_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer copies the string and leaves the caller's reference alone, since Java
			// owns it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsDirectoryEmpty (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='isDirectoryEmpty' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isDirectoryEmpty", "(Ljava/lang/String;)Z", "GetIsDirectoryEmpty_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsDirectoryEmpty (string p0)
		{
			// The directory path becomes a local Java string that is released in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The boolean is returned as Java gives it.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDirectoryEmpty.(Ljava/lang/String;)Z", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the native callback delegate for moveFile; the cast names the JNI
		/// shape: two references, a boolean, and a void return.
		/// </summary>
		static Delegate GetMoveFile_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_moveFile_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_moveFile_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_MoveFile_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_moveFile_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Both path strings are copied from Java, and the boolean arrives already as a C# bool.
		/// </summary>
		static void n_MoveFile_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// MoveFile returns nothing, so a failure can only surface as an exception thrown from
			// the managed method.
			__this.MoveFile (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='moveFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
		[Register ("moveFile", "(Ljava/lang/String;Ljava/lang/String;Z)V", "GetMoveFile_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		public virtual unsafe void MoveFile (string p0, string p1, bool p2)
		{
			// Two local Java strings are created before the try block; both are deleted in finally
			// whether or not the move succeeds.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The boolean goes in the third slot, matching the Z at the end of the signature's
				// parameter list.
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("moveFile.(Ljava/lang/String;Ljava/lang/String;Z)V", this, __args);
			} finally {
				// Deleted in the same order they were created; neither is used after the call.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler getter for openFile; the delegate type's name shows a reference, an int, two
		/// booleans and a reference in, and a reference out.
		/// </summary>
		static Delegate GetOpenFile_Ljava_lang_String_IZZLjava_lang_String_Handler ()
		{
			if (cb_openFile_Ljava_lang_String_IZZLjava_lang_String_ == null)
				cb_openFile_Ljava_lang_String_IZZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIZZL_L) n_OpenFile_Ljava_lang_String_IZZLjava_lang_String_);
			return cb_openFile_Ljava_lang_String_IZZLjava_lang_String_;
		}

		/// <summary>
		/// Only the two string parameters need conversion; the int and booleans are passed on as
		/// they are.
		/// </summary>
		static IntPtr n_OpenFile_Ljava_lang_String_IZZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2, bool p3, IntPtr native_p4)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			// The stream object returned by the managed method goes back to Java as a new local
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.OpenFile (p0, p1, p2, p3, p4));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='tordador']/class[@name='CBVault']/method[@name='openFile' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String']]"
		[Register ("openFile", "(Ljava/lang/String;IZZLjava/lang/String;)Ltordador/TordaDorStream;", "GetOpenFile_Ljava_lang_String_IZZLjava_lang_String_Handler")]
		public virtual unsafe global::Tordador.TordaDorStream OpenFile (string p0, int p1, bool p2, bool p3, string p4)
		{
			// p0 and p4 are the only reference-type inputs, so they are the only locals released
			// in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				// The raw result is kept in __rm so its handle can be wrapped before the argument
				// strings are freed.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("openFile.(Ljava/lang/String;IZZLjava/lang/String;)Ltordador/TordaDorStream;", this, __args);
				// TransferLocalRef gives the stream wrapper ownership of the returned reference;
				// the caller then holds a TordaDorStream backed by the Java object.
				return global::Java.Lang.Object.GetObject<global::Tordador.TordaDorStream> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for openFileEx; the lookup happens through the method name
		/// given in its Register attribute.
		/// </summary>
		static Delegate GetOpenFileEx_Ljava_lang_String_IZZZZILjava_lang_String_IIIHandler ()
		{
			if (cb_openFileEx_Ljava_lang_String_IZZZZILjava_lang_String_III == null)
				cb_openFileEx_Ljava_lang_String_IZZZZILjava_lang_String_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIZZZZILIII_L) n_OpenFileEx_Ljava_lang_String_IZZZZILjava_lang_String_III);
			return cb_openFileEx_Ljava_lang_String_IZZZZILjava_lang_String_III;
		}

		/// <summary>
		/// Receives eleven arguments from Java: two strings at positions 0 and 7, four booleans,
		/// and five ints passed through unchanged.
		/// </summary>
		static IntPtr n_OpenFileEx_Ljava_lang_String_IZZZZILjava_lang_String_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2, bool p3, bool p4, bool p5, int p6, IntPtr native_p7, int p8, int p9, int p10)
		{
			global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p7 = JNIEnv.GetString (native_p7, JniHandleOwnership.DoNotTransfer);
			// Calls the managed OpenFileEx with all arguments in their original order and hands
			// the returned object to Java as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.OpenFileEx (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10));
		}
#pragma warning restore 0169
	}
}
