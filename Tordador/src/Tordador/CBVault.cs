/*
 * Wraps a Java vault class so managed code can call its methods through JNI, and lets calls made
 * on the Java side reach managed overrides. Each operation has three members. A public virtual
 * wrapper turns managed arguments into JNI values and invokes the Java method by name and
 * signature. A static n_ method is what Java reaches when the method is bound to managed code; it
 * rebuilds managed arguments and calls the wrapper virtually. A Get…Handler method, named in the
 * Register attribute, builds that callback delegate once and caches it in a static cb_ field.
 * Every JNI local reference a wrapper creates is released in a finally block, and int arrays are
 * copied back after each call in both directions.
 */
using System;
using Android.Runtime;

namespace Tordador
{
    public partial class CBVault : global::Java.Lang.Object, global::Java.IO.ISerializable
    {
        /// <summary>
        /// The attribute ties this method to the Java method createLink with JNI signature
        /// (Ljava/lang/String;Ljava/lang/String;)V, meaning two String parameters and a void
        /// return. It also names GetCreateLink_…Handler as the connector that supplies the callback
        /// delegate. The name and signature must match the Java class exactly, and the same pair is
        /// repeated in the key string passed to InvokeVirtualVoidMethod.
        /// </summary>
        [global::Android.Runtime.Register("createLink", "(Ljava/lang/String;Ljava/lang/String;)V", "GetCreateLink_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void CreateLink(string p0, string p1)
        {
            // Each managed string becomes a new Java string held by a JNI local reference that
            // this method owns. Both are created before the try so the finally can release them.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString(p1);
            try
            {
                // The argument array lives on the stack for this call only, so it needs no heap
                // allocation or pinning. Its length must equal the parameter count in the
                // signature, here two.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_p1);
                // The key string joins the method name and signature with a dot. The order of
                // values in __args must follow the order of parameters in the signature.
                _members.InstanceMethods.InvokeVirtualVoidMethod("createLink.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                // Releasing the local references in finally happens even when the Java method
                // throws. Without it, repeated calls from a long-lived native thread could fill
                // the JNI local reference table.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Java reaches this static method when createLink runs on an object bound to managed code.
        /// Its parameters are two pointers and then two object references, which line up with the
        /// marshal type _JniMarshal_PPLL_V in the handler below: P for the environment and the
        /// receiver, L for each String, V for void.
        /// </summary>
        static void n_CreateLink_Ljava_lang_String_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
        {
            // DoNotTransfer means the handle belongs to the current JNI frame. The managed peer
            // looked up here does not take ownership of it and will not delete it.
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            // Each string is copied out of Java into a managed string before the call, so the
            // override sees ordinary .NET strings.
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The call is virtual, so a managed subclass override of CreateLink handles a call
            // that started on the Java side.
            __this.CreateLink (p0, p1);
        }

        /// <summary>
        /// Builds the callback delegate on the first request and returns the cached one afterward.
        /// JNINativeWrapper.CreateDelegate wraps the n_ method so the runtime can hand it to Java
        /// as the native implementation.
        /// </summary>
        static Delegate? GetCreateLink_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_createLink_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_createLink_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_CreateLink_Ljava_lang_String_Ljava_lang_String_);
            return cb_createLink_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Follows the same pattern as CreateLink, but with a single String argument. The connector
        /// name in the attribute must match GetDeleteFile_Ljava_lang_String_Handler exactly, or the
        /// binding cannot find the callback.
        /// </summary>
        [global::Android.Runtime.Register("deleteFile", "(Ljava/lang/String;)V", "GetDeleteFile_Ljava_lang_String_Handler")]
        public virtual unsafe void DeleteFile(string p0)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod("deleteFile.(Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Receives the path as a JNI reference and passes it on as a managed string. The marshal
        /// type _JniMarshal_PPL_V has one L for the single String.
        /// </summary>
        static void n_DeleteFile_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.DeleteFile (p0);
        }

        static Delegate? GetDeleteFile_Ljava_lang_String_Handler ()
        {
            if (cb_deleteFile_Ljava_lang_String_ == null)
                cb_deleteFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteFile_Ljava_lang_String_);
            return cb_deleteFile_Ljava_lang_String_;
        }

        /// <summary>
        /// The signature (Ljava/lang/String;ILjava/lang/String;)V takes a String, a Java int and a
        /// String, and returns void. Only the two strings need local references.
        /// </summary>
        [global::Android.Runtime.Register("deleteFileTag", "(Ljava/lang/String;ILjava/lang/String;)V", "GetDeleteFileTag_Ljava_lang_String_ILjava_lang_String_Handler")]
        public virtual unsafe void DeleteFileTag(string p0, int p1, string p2)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString(p2);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                // An int is a JNI primitive and goes into its slot by value, with no reference to
                // create or free. That is why the finally releases only native_p0 and native_p2.
                __args[1] = new global::Java.Interop.JniArgumentValue(p1);
                __args[2] = new global::Java.Interop.JniArgumentValue(native_p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("deleteFileTag.(Ljava/lang/String;ILjava/lang/String;)V", this, __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        static void n_DeleteFileTag_Ljava_lang_String_ILjava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, global::System.IntPtr native_p2)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.DeleteFileTag (p0, p1, p2);
        }

        static Delegate? GetDeleteFileTag_Ljava_lang_String_ILjava_lang_String_Handler ()
        {
            if (cb_deleteFileTag_Ljava_lang_String_ILjava_lang_String_ == null)
                cb_deleteFileTag_Ljava_lang_String_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_DeleteFileTag_Ljava_lang_String_ILjava_lang_String_);
            return cb_deleteFileTag_Ljava_lang_String_ILjava_lang_String_;
        }

        /// <summary>
        /// The signature ()V has no parameters and a void return, so no arguments need marshalling.
        /// </summary>
        [global::Android.Runtime.Register("dispose", "()V", "GetDisposeHandler")]
        public virtual unsafe void Dispose()
        {
            // With no parameters, a null argument pointer is passed instead of an argument array.
            _members.InstanceMethods.InvokeVirtualVoidMethod("dispose.()V", this, null);
        }

        /// <summary>
        /// Only the receiver is resolved here. A dispose that starts on the Java side then runs
        /// through the managed Dispose, including any override.
        /// </summary>
        static void n_Dispose (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            __this.Dispose ();
        }

        static Delegate? GetDisposeHandler ()
        {
            if (cb_dispose == null)
                cb_dispose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Dispose);
            return cb_dispose;
        }

        /// <summary>
        /// The signature ends in Z, a Java boolean, so the call goes through
        /// InvokeVirtualBooleanMethod and the result arrives as a C# bool.
        /// </summary>
        [global::Android.Runtime.Register("fileExists", "(Ljava/lang/String;)Z", "GetFileExists_Ljava_lang_String_Handler")]
        public virtual unsafe bool FileExists(string p0)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                // The result is stored in a local and returned from inside the try. The finally
                // still runs and frees the local reference before the caller sees the value.
                bool __ret = _members.InstanceMethods.InvokeVirtualBooleanMethod("fileExists.(Ljava/lang/String;)Z", this, __args);
                return __ret;
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Returns the managed result to Java; the bool maps to the Z return of _JniMarshal_PPL_Z.
        /// </summary>
        static bool n_FileExists_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.FileExists (p0);
            return __ret;
        }

        static Delegate? GetFileExists_Ljava_lang_String_Handler ()
        {
            if (cb_fileExists_Ljava_lang_String_ == null)
                cb_fileExists_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_FileExists_Ljava_lang_String_);
            return cb_fileExists_Ljava_lang_String_;
        }

        /// <summary>
        /// The signature (Ljava/lang/String;Ljava/lang/String;Z)Z takes two Strings and a boolean
        /// and returns a boolean.
        /// </summary>
        [global::Android.Runtime.Register("fileMatchesMask", "(Ljava/lang/String;Ljava/lang/String;Z)Z", "GetFileMatchesMask_Ljava_lang_String_Ljava_lang_String_ZHandler")]
        public virtual unsafe bool FileMatchesMask(string p0, string p1, bool p2)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString(p1);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_p1);
                // The bool goes into its slot by value as a JNI boolean and needs no cleanup.
                __args[2] = new global::Java.Interop.JniArgumentValue(p2);
                bool __ret = _members.InstanceMethods.InvokeVirtualBooleanMethod("fileMatchesMask.(Ljava/lang/String;Ljava/lang/String;Z)Z", this, __args);
                return __ret;
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Both strings are copied into managed strings, and the bool passes straight through to
        /// the virtual call.
        /// </summary>
        static bool n_FileMatchesMask_Ljava_lang_String_Ljava_lang_String_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, bool p2)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.FileMatchesMask (p0, p1, p2);
            return __ret;
        }

        static Delegate? GetFileMatchesMask_Ljava_lang_String_Ljava_lang_String_ZHandler ()
        {
            if (cb_fileMatchesMask_Ljava_lang_String_Ljava_lang_String_Z == null)
                cb_fileMatchesMask_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_Z) n_FileMatchesMask_Ljava_lang_String_Ljava_lang_String_Z);
            return cb_fileMatchesMask_Ljava_lang_String_Ljava_lang_String_Z;
        }

        /// <summary>
        /// Has the same parameter layout as DeleteFileTag (String, int, String) but returns a
        /// boolean. So the marshal type is _JniMarshal_PPLIL_Z instead of _JniMarshal_PPLIL_V.
        /// </summary>
        [global::Android.Runtime.Register("fileTagExists", "(Ljava/lang/String;ILjava/lang/String;)Z", "GetFileTagExists_Ljava_lang_String_ILjava_lang_String_Handler")]
        public virtual unsafe bool FileTagExists(string p0, int p1, string p2)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString(p2);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                __args[1] = new global::Java.Interop.JniArgumentValue(p1);
                __args[2] = new global::Java.Interop.JniArgumentValue(native_p2);
                bool __ret = _members.InstanceMethods.InvokeVirtualBooleanMethod("fileTagExists.(Ljava/lang/String;ILjava/lang/String;)Z", this, __args);
                return __ret;
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        static bool n_FileTagExists_Ljava_lang_String_ILjava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, global::System.IntPtr native_p2)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.FileTagExists (p0, p1, p2);
            return __ret;
        }

        static Delegate? GetFileTagExists_Ljava_lang_String_ILjava_lang_String_Handler ()
        {
            if (cb_fileTagExists_Ljava_lang_String_ILjava_lang_String_ == null)
                cb_fileTagExists_Ljava_lang_String_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_FileTagExists_Ljava_lang_String_ILjava_lang_String_);
            return cb_fileTagExists_Ljava_lang_String_ILjava_lang_String_;
        }

        [global::Android.Runtime.Register("fileTimeToNanoseconds", "(Ljava/util/Date;)I", "GetFileTimeToNanoseconds_Ljava_util_Date_Handler")]
        public virtual unsafe int FileTimeToNanoseconds(global::Java.Util.Date? p0)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null Date is sent as IntPtr.Zero, which JNI reads as Java null. Otherwise the
                // peer's Handle is used directly.
                __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                int __ret = _members.InstanceMethods.InvokeVirtualInt32Method("fileTimeToNanoseconds.(Ljava/util/Date;)I", this, __args);
                return __ret;
            }
            finally
            {
                // KeepAlive keeps the Date peer reachable until the Java call returns. Without it,
                // the collector could finalize p0 as soon as its Handle was read, and the handle
                // in __args could become invalid during the call.
                global::System.GC.KeepAlive (p0);
            }
        }

        static int n_FileTimeToNanoseconds_Ljava_util_Date_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            // Turns the Date handle into a managed peer; a zero handle gives null, which is why p0
            // is typed as nullable.
            global::Java.Util.Date? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            int __ret = __this.FileTimeToNanoseconds (p0);
            return __ret;
        }

        static Delegate? GetFileTimeToNanoseconds_Ljava_util_Date_Handler ()
        {
            if (cb_fileTimeToNanoseconds_Ljava_util_Date_ == null)
                cb_fileTimeToNanoseconds_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_FileTimeToNanoseconds_Ljava_util_Date_);
            return cb_fileTimeToNanoseconds_Ljava_util_Date_;
        }

        /// <summary>
        /// Has the same shape as FileTimeToNanoseconds, but the signature ends in J, a Java long.
        /// So the call uses InvokeVirtualInt64Method and the managed result is a long.
        /// </summary>
        [global::Android.Runtime.Register("fileTimeToUnixTime", "(Ljava/util/Date;)J", "GetFileTimeToUnixTime_Ljava_util_Date_Handler")]
        public virtual unsafe long FileTimeToUnixTime(global::Java.Util.Date? p0)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                long __ret = _members.InstanceMethods.InvokeVirtualInt64Method("fileTimeToUnixTime.(Ljava/util/Date;)J", this, __args);
                return __ret;
            }
            finally
            {
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Converts the Date handle to a peer, calls the virtual method, and hands the long result
        /// back to Java as the J return of _JniMarshal_PPL_J.
        /// </summary>
        static long n_FileTimeToUnixTime_Ljava_util_Date_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Util.Date? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            long __ret = __this.FileTimeToUnixTime (p0);
            return __ret;
        }

        static Delegate? GetFileTimeToUnixTime_Ljava_util_Date_Handler ()
        {
            if (cb_fileTimeToUnixTime_Ljava_util_Date_ == null)
                cb_fileTimeToUnixTime_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_FileTimeToUnixTime_Ljava_util_Date_);
            return cb_fileTimeToUnixTime_Ljava_util_Date_;
        }

        /// <summary>
        /// The signature (J)V takes one Java long and returns void. This long has the same type
        /// that FindFirst and FindFirstByQuery return and FindNext accepts, and it is passed
        /// through unchanged.
        /// </summary>
        [global::Android.Runtime.Register("findClose", "(J)V", "GetFindClose_JHandler")]
        public virtual unsafe void FindClose(long p0)
        {
            // Only primitives are involved, so nothing is allocated that needs releasing and there
            // is no try/finally.
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            __args[0] = new global::Java.Interop.JniArgumentValue(p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod("findClose.(J)V", this, __args);
        }

        static void n_FindClose_J (global::System.IntPtr jnienv, global::System.IntPtr native__this, long p0)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            __this.FindClose (p0);
        }

        static Delegate? GetFindClose_JHandler ()
        {
            if (cb_findClose_J == null)
                cb_findClose_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_FindClose_J);
            return cb_findClose_J;
        }

        /// <summary>
        /// The signature (Ljava/lang/String;II)J takes a String and two ints and returns a Java
        /// long, which comes back as a C# long.
        /// </summary>
        [global::Android.Runtime.Register("findFirst", "(Ljava/lang/String;II)J", "GetFindFirst_Ljava_lang_String_IIHandler")]
        public virtual unsafe long FindFirst(string p0, int p1, int p2)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                __args[1] = new global::Java.Interop.JniArgumentValue(p1);
                __args[2] = new global::Java.Interop.JniArgumentValue(p2);
                // The 64-bit value from Java is returned as it is; the wrapper neither checks nor
                // interprets it.
                long __ret = _members.InstanceMethods.InvokeVirtualInt64Method("findFirst.(Ljava/lang/String;II)J", this, __args);
                return __ret;
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// The marshal type _JniMarshal_PPLII_J means one reference, two ints and a long return,
        /// matching this parameter list in order.
        /// </summary>
        static long n_FindFirst_Ljava_lang_String_II (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, int p2)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            long __ret = __this.FindFirst (p0, p1, p2);
            return __ret;
        }

        static Delegate? GetFindFirst_Ljava_lang_String_IIHandler ()
        {
            if (cb_findFirst_Ljava_lang_String_II == null)
                cb_findFirst_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_J) n_FindFirst_Ljava_lang_String_II);
            return cb_findFirst_Ljava_lang_String_II;
        }

        /// <summary>
        /// The signature (Ljava/lang/String;Ljava/lang/String;I)J takes two Strings and an int and
        /// returns a long. Both strings get local references, which the finally releases.
        /// </summary>
        [global::Android.Runtime.Register("findFirstByQuery", "(Ljava/lang/String;Ljava/lang/String;I)J", "GetFindFirstByQuery_Ljava_lang_String_Ljava_lang_String_IHandler")]
        public virtual unsafe long FindFirstByQuery(string p0, string p1, int p2)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString(p1);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_p1);
                __args[2] = new global::Java.Interop.JniArgumentValue(p2);
                long __ret = _members.InstanceMethods.InvokeVirtualInt64Method("findFirstByQuery.(Ljava/lang/String;Ljava/lang/String;I)J", this, __args);
                return __ret;
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        static long n_FindFirstByQuery_Ljava_lang_String_Ljava_lang_String_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, int p2)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            long __ret = __this.FindFirstByQuery (p0, p1, p2);
            return __ret;
        }

        static Delegate? GetFindFirstByQuery_Ljava_lang_String_Ljava_lang_String_IHandler ()
        {
            if (cb_findFirstByQuery_Ljava_lang_String_Ljava_lang_String_I == null)
                cb_findFirstByQuery_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_J) n_FindFirstByQuery_Ljava_lang_String_Ljava_lang_String_I);
            return cb_findFirstByQuery_Ljava_lang_String_Ljava_lang_String_I;
        }

        /// <summary>
        /// The signature (J)Z takes the long and returns a boolean. Like FindClose, it needs no
        /// cleanup because only primitives cross the boundary.
        /// </summary>
        [global::Android.Runtime.Register("findNext", "(J)Z", "GetFindNext_JHandler")]
        public virtual unsafe bool FindNext(long p0)
        {
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            __args[0] = new global::Java.Interop.JniArgumentValue(p0);
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod("findNext.(J)Z", this, __args);
            return __rm;
        }

        static bool n_FindNext_J (global::System.IntPtr jnienv, global::System.IntPtr native__this, long p0)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            bool __ret = __this.FindNext (p0);
            return __ret;
        }

        static Delegate? GetFindNext_JHandler ()
        {
            if (cb_findNext_J == null)
                cb_findNext_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_Z) n_FindNext_J);
            return cb_findNext_J;
        }

        /// <summary>
        /// The signature (Ljava/nio/ByteBuffer;ILjava/nio/ByteBuffer;[II[I)V takes two ByteBuffers,
        /// two ints and two int arrays. The buffers are existing Java objects passed by handle. The
        /// int arrays are managed arrays that must be copied into new Java arrays and then copied
        /// back.
        /// </summary>
        [global::Android.Runtime.Register("fireDataCompress", "(Ljava/nio/ByteBuffer;ILjava/nio/ByteBuffer;[II[I)V", "GetFireDataCompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIIarrayIHandler")]
        public virtual unsafe void FireDataCompress(global::Java.Nio.ByteBuffer? p0, int p1, global::Java.Nio.ByteBuffer? p2, int[]? p3, int p4, int[]? p5)
        {
            // NewArray copies each managed int array into a new Java int[] with its own local
            // reference, so Java works on a copy rather than on the managed array.
            IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewArray(p3);
            IntPtr native_p5 = global::Android.Runtime.JNIEnv.NewArray(p5);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[6];
                // Each ByteBuffer is passed by its existing handle, or by IntPtr.Zero for null; no
                // copy of the buffer is made here.
                __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue(p1);
                __args[2] = new global::Java.Interop.JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                __args[3] = new global::Java.Interop.JniArgumentValue(native_p3);
                __args[4] = new global::Java.Interop.JniArgumentValue(p4);
                __args[5] = new global::Java.Interop.JniArgumentValue(native_p5);
                _members.InstanceMethods.InvokeVirtualVoidMethod("fireDataCompress.(Ljava/nio/ByteBuffer;ILjava/nio/ByteBuffer;[II[I)V", this, __args);
            }
            finally
            {
                // After the call, the contents of the Java array are copied back into the managed
                // array, so values Java wrote reach the caller; then the local reference is freed.
                // For example, if p3 is new int[1] and Java stores 42 in it, p3[0] is 42 on
                // return. Both steps run only for a non-null array.
                if (p3 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray(native_p3, p3);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p3);
                }
                if (p5 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray(native_p5, p5);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p5);
                }
                // All four reference arguments stay reachable until this point, so their handles
                // and the Java arrays built from them remain valid for the whole call.
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p2);
                global::System.GC.KeepAlive(p3);
                global::System.GC.KeepAlive(p5);
            }
        }

        /// <summary>
        /// Java reaches this method when fireDataCompress is bound to managed code. Its parameters
        /// run reference, int, reference, reference, int, reference, which matches
        /// _JniMarshal_PPLILLIL_V.
        /// </summary>
        static void n_FireDataCompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIIarrayI (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, global::System.IntPtr native_p2, global::System.IntPtr native_p3, int p4, global::System.IntPtr native_p5)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.ByteBuffer? p2 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // GetArray copies each Java int[] into a new managed int[]; typeof(int) selects the
            // element type.
            int[]? p3 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (int));
            int[]? p5 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p5, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (int));
            __this.FireDataCompress (p0, p1, p2, p3, p4, p5);
            // The override may write into p3 and p5, so the managed arrays are copied back into
            // the Java arrays that came in. Without this, any output the override sets would never
            // reach the Java caller.
            if (p3 != null)
                 global::Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
            if (p5 != null)
                 global::Android.Runtime.JNIEnv.CopyArray (p5, native_p5);
        }

        /// <summary>
        /// Caches the delegate for the compress callback. The cast to _JniMarshal_PPLILLIL_V must
        /// match the parameters of the n_ method exactly for the delegate to be created.
        /// </summary>
        static Delegate? GetFireDataCompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIIarrayIHandler ()
        {
            if (cb_fireDataCompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIIarrayI == null)
                cb_fireDataCompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIIarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILLIL_V) n_FireDataCompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIIarrayI);
            return cb_fireDataCompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIIarrayI;
        }

        /// <summary>
        /// The signature (Ljava/nio/ByteBuffer;ILjava/nio/ByteBuffer;[I[I)V is like
        /// FireDataCompress without the second int, so the two int arrays sit next to each other at
        /// the end.
        /// </summary>
        [global::Android.Runtime.Register("fireDataDecompress", "(Ljava/nio/ByteBuffer;ILjava/nio/ByteBuffer;[I[I)V", "GetFireDataDecompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIarrayIHandler")]
        public virtual unsafe void FireDataDecompress(global::Java.Nio.ByteBuffer? p0, int p1, global::Java.Nio.ByteBuffer? p2, int[]? p3, int[]? p4)
        {
            // The two int arrays get the same handling as in FireDataCompress: copied in before
            // the call and copied back after it.
            IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewArray(p3);
            IntPtr native_p4 = global::Android.Runtime.JNIEnv.NewArray(p4);
            try
            {
                // Five slots, one for each parameter in the signature; the array references go at
                // indices 3 and 4.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[5];
                __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue(p1);
                __args[2] = new global::Java.Interop.JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                __args[3] = new global::Java.Interop.JniArgumentValue(native_p3);
                __args[4] = new global::Java.Interop.JniArgumentValue(native_p4);
                _members.InstanceMethods.InvokeVirtualVoidMethod("fireDataDecompress.(Ljava/nio/ByteBuffer;ILjava/nio/ByteBuffer;[I[I)V", this, __args);
            }
            finally
            {
                // The copy-back happens inside finally, so it also runs if the Java method throws.
                // Whatever Java had written by then still reaches the managed arrays.
                if (p3 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray(native_p3, p3);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p3);
                }
                if (p4 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray(native_p4, p4);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p4);
                }
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p2);
                global::System.GC.KeepAlive(p3);
                global::System.GC.KeepAlive(p4);
            }
        }

        /// <summary>
        /// The parameters run reference, int, reference, reference, reference, which matches
        /// _JniMarshal_PPLILLL_V.
        /// </summary>
        static void n_FireDataDecompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIarrayI (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1, global::System.IntPtr native_p2, global::System.IntPtr native_p3, global::System.IntPtr native_p4)
        {
            global::Tordador.CBVault __this = global::Java.Lang.Object.GetObject<global::Tordador.CBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.ByteBuffer? p2 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            int[]? p3 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (int));
            int[]? p4 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p4, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (int));
            __this.FireDataDecompress (p0, p1, p2, p3, p4);
            // As in the compress callback, changes the override made to the array arguments are
            // written back to the Java arrays.
            if (p3 != null)
                 global::Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
            if (p4 != null)
                 global::Android.Runtime.JNIEnv.CopyArray (p4, native_p4);
        }

        /// <summary>
        /// This connector's name must match the one in the Register attribute on
        /// FireDataDecompress, or Java cannot bind the callback.
        /// </summary>
        static Delegate? GetFireDataDecompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIarrayIHandler ()
        {
            if (cb_fireDataDecompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIarrayI == null)
                cb_fireDataDecompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILLL_V) n_FireDataDecompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIarrayI);
            return cb_fireDataDecompress_Ljava_nio_ByteBuffer_ILjava_nio_ByteBuffer_arrayIarrayI;
        }

    }
}
