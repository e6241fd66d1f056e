/*
 * Lets .NET code call the overloaded Java instance methods a and b on the Java object behind a
 * CCBVault, and lets Java reach .NET overrides of them. Each overload has two halves. A public
 * virtual method turns managed arguments into JNI values, invokes the Java method by name and JNI
 * signature through _members, and frees the local references it made. A static n_ callback, which
 * Java enters, rebuilds managed arguments from raw handles, calls the virtual method on the
 * managed peer and converts the result back. A Get...Handler named in each Register attribute
 * builds that callback delegate once and caches it in a cb_ field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Core
{
    public partial class CCBVault : global::Core.Cnx, global::Java.IO.ICloseable {

        /// <summary>
        /// Java enters here when a managed subclass overrides A(string, string, long). The incoming
        /// handles belong to the JNI frame for this call only, so every read uses DoNotTransfer and
        /// nothing here frees them.
        /// </summary>
        static void n_A_Ljava_lang_String_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2)
        {
            // Finds the managed peer for the Java object that received the call, so virtual
            // dispatch then reaches the most derived .NET override of A.
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java string's characters into a new managed string; the Java handle stays
            // owned by the caller's frame.
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The long needs no conversion because JNI passes it by value.
            __this.A (p0!, p1!, p2);
        }

        /// <summary>
        /// Reading the signature: two String references, J for a 64-bit long, and V for a void
        /// result. Java resolves overloads by this exact string, so it must match the Java method.
        /// The last argument names the method that supplies the callback delegate.
        /// </summary>
        [global::Android.Runtime.Register ("a", "(Ljava/lang/String;Ljava/lang/String;J)V", "GetA_Ljava_lang_String_Ljava_lang_String_JHandler")]
        public virtual unsafe void A (string p0, string p1, long p2)
        {
            // Each NewString creates a local reference that must be released. Both are made before
            // the try so that the finally can always delete them.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
            try {
                // The slot count equals the parameter count, and slots are filled in signature
                // order. A wrong count or order would hand Java values in the wrong positions.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                __args [2] = new JniArgumentValue (p2);
                // The lookup key is the method name, a dot and the JNI signature. It must match
                // the Register attribute, or the method cannot be found at run time.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("a.(Ljava/lang/String;Ljava/lang/String;J)V", this, __args);
            } finally {
                // Deleting in finally releases the references even when the Java call throws.
                // Local reference tables are bounded, so references leaked across many calls could
                // exhaust them.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// Creates the callback delegate on first request and returns the cached instance
        /// afterwards. The delegate type PPLL_V matches the callback: two pointers (env and this),
        /// two references and a void result.
        /// </summary>
        static Delegate GetA_Ljava_lang_String_Ljava_util_Date_Handler ()
        {
            if (cb_a_Ljava_lang_String_Ljava_util_Date_ == null)
                cb_a_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_A_Ljava_lang_String_Ljava_util_Date_);
            return cb_a_Ljava_lang_String_Ljava_util_Date_;
        }

        /// <summary>
        /// Callback for A(string, Date). The Date arrives as an object reference, not as a value.
        /// </summary>
        static void n_A_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The Java Date is not copied. GetObject yields a managed peer that wraps the existing
            // Java object, so the override sees the same Date the Java caller holds.
            global::Java.Util.Date? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.A (p0!, p1!);
        }

        [global::Android.Runtime.Register ("a", "(Ljava/lang/String;Ljava/util/Date;)V", "GetA_Ljava_lang_String_Ljava_util_Date_Handler")]
        public virtual unsafe void A (string p0, global::Java.Util.Date? p1)
        {
            // Only the string needs a new local reference. The Date already is a Java object and
            // is passed by its existing Handle.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                // A null Date is sent as a null reference (IntPtr.Zero) instead of reading Handle
                // from a null object.
                __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("a.(Ljava/lang/String;Ljava/util/Date;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                // KeepAlive keeps p1 reachable until the Java call has returned. Without it the
                // peer could be collected mid-call and its handle released while Java is still
                // using it.
                global::System.GC.KeepAlive (p1);
            }
        }

        /// <summary>
        /// PPLJL_V lists the callback's arguments in order: two pointers, a reference, a J long and
        /// another reference, with a void result.
        /// </summary>
        static Delegate GetA_Ljava_lang_String_JLjava_lang_String_Handler ()
        {
            if (cb_a_Ljava_lang_String_JLjava_lang_String_ == null)
                cb_a_Ljava_lang_String_JLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJL_V) n_A_Ljava_lang_String_JLjava_lang_String_);
            return cb_a_Ljava_lang_String_JLjava_lang_String_;
        }

        /// <summary>
        /// Shares the name and argument types of the first A overload but in a different order,
        /// with the long between the two strings. Java tells overloads apart by signature, so each
        /// order needs its own callback.
        /// </summary>
        static void n_A_Ljava_lang_String_JLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string? p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Arguments are passed in the Java order: string, long, string.
            __this.A (p0!, p1, p2!);
        }

        [global::Android.Runtime.Register ("a", "(Ljava/lang/String;JLjava/lang/String;)V", "GetA_Ljava_lang_String_JLjava_lang_String_Handler")]
        public virtual unsafe void A (string p0, long p1, string p2)
        {
            // Local references are made only for the two strings. The long in the middle needs
            // none.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                // Slot 1 holds the long, matching the J in the middle of the signature. Swapping
                // slots would give Java a string handle where it expects a number.
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("a.(Ljava/lang/String;JLjava/lang/String;)V", this, __args);
            } finally {
                // Both string references are deleted here, but the long needs no cleanup.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// PPL_I marks a callback with one reference argument and an int result.
        /// </summary>
        static Delegate GetA_Ljava_util_Date_Handler ()
        {
            if (cb_a_Ljava_util_Date_ == null)
                cb_a_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_A_Ljava_util_Date_);
            return cb_a_Ljava_util_Date_;
        }

        /// <summary>
        /// Callback for A(Date), which returns an int to Java.
        /// </summary>
        static int n_A_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Util.Date? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The int result goes back to Java as a plain value, so no handle has to be created
            // for it.
            int __ret = __this.A (p0!);
            return __ret;
        }

        [global::Android.Runtime.Register ("a", "(Ljava/util/Date;)I", "GetA_Ljava_util_Date_Handler")]
        public virtual unsafe int A (global::Java.Util.Date? p0)
        {
            // No local reference is made here. The finally exists only to keep the Date peer alive
            // through the call.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The invoke kind must match the I (int) return type in the signature; an object
                // or void invoke would not fit this method.
                return _members.InstanceMethods.InvokeVirtualInt32Method ("a.(Ljava/util/Date;)I", this, __args);
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// PPJ_V marks a callback with one long argument and no result.
        /// </summary>
        static Delegate GetA_JHandler ()
        {
            if (cb_a_J == null)
                cb_a_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_A_J);
            return cb_a_J;
        }

        /// <summary>
        /// Takes only a primitive, so the peer lookup is the only conversion needed.
        /// </summary>
        static void n_A_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            __this.A (p0);
        }

        [global::Android.Runtime.Register ("a", "(J)V", "GetA_JHandler")]
        public virtual unsafe void A (long p0)
        {
            // There is no try/finally because the single argument is a primitive and no reference
            // is created.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("a.(J)V", this, __args);
        }

        /// <summary>
        /// PPJI_L marks a callback taking a long and an int and returning a reference.
        /// </summary>
        static Delegate GetA_JIHandler ()
        {
            if (cb_a_JI == null)
                cb_a_JI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJI_L) n_A_JI);
            return cb_a_JI;
        }

        /// <summary>
        /// Returns a raw JNI handle rather than a managed object, because Java expects an object
        /// reference as the result.
        /// </summary>
        static IntPtr n_A_JI (IntPtr jnienv, IntPtr native__this, long p0, int p1)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Util.Date? __ret = __this.A (p0, p1);
            // Makes a new local reference for the Date the override returned. Java receives it as
            // the method result, so it is not deleted here.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
        }

        [global::Android.Runtime.Register ("a", "(JI)Ljava/util/Date;", "GetA_JIHandler")]
        public virtual unsafe global::Java.Util.Date? A (long p0, int p1)
        {
            // Both arguments are primitives, so they go straight into the slots with nothing to
            // release afterwards.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (p0);
            __args [1] = new JniArgumentValue (p1);
            // The Date comes back as a JNI local reference that this method now owns.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("a.(JI)Ljava/util/Date;", this, __args);
            // TransferLocalRef passes that reference to the managed wrapper, which becomes
            // responsible for releasing it. It is therefore never deleted here.
            return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// PPJLLLLLLLLL_V matches the callback: two pointers, one long, nine references for the
        /// nine arrays, and a void result.
        /// </summary>
        static Delegate GetA_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJHandler ()
        {
            if (cb_a_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ == null)
                cb_a_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJLLLLLLLLL_V) n_A_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ);
            return cb_a_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ;
        }

        /// <summary>
        /// Callback for the ten-argument overload: a long, then arrays of strings, ints, longs and
        /// Dates, all in one fixed order.
        /// </summary>
        static void n_A_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6, IntPtr native_p7, IntPtr native_p8, IntPtr native_p9)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            // GetArray copies the Java array into a new managed array. The override therefore
            // works on a copy, not on the Java array itself.
            string[]? p1 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
            string[]? p2 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
            int[]? p3 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (int));
            long[]? p4 = (long[]?) global::Android.Runtime.JNIEnv.GetArray (native_p4, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (long));
            // A Date array becomes an array of managed peers, each wrapping a Java Date element.
            global::Java.Util.Date[]? p5 = (global::Java.Util.Date[]?) global::Android.Runtime.JNIEnv.GetArray (native_p5, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Date));
            global::Java.Util.Date[]? p6 = (global::Java.Util.Date[]?) global::Android.Runtime.JNIEnv.GetArray (native_p6, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Date));
            global::Java.Util.Date[]? p7 = (global::Java.Util.Date[]?) global::Android.Runtime.JNIEnv.GetArray (native_p7, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Date));
            string[]? p8 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p8, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
            long[]? p9 = (long[]?) global::Android.Runtime.JNIEnv.GetArray (native_p9, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (long));
            // The override runs on the managed copies. Anything it writes to them stays in managed
            // memory until the copy-back below.
            __this.A (p0, p1!, p2!, p3!, p4!, p5!, p6!, p7!, p8!, p9!);
            // Copying back makes element changes from the override visible to the Java caller, so
            // the arrays behave as in/out parameters. For example, if Java passes an int[] of {1,
            // 2} and the override sets element 0 to 5, the Java caller reads {5, 2} after the
            // call. A null managed array is skipped.
            if (p1 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
            if (p2 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
            if (p3 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
            if (p4 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p4, native_p4);
            if (p5 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p5, native_p5);
            if (p6 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p6, native_p6);
            if (p7 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p7, native_p7);
            if (p8 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p8, native_p8);
            if (p9 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p9, native_p9);
        }

        /// <summary>
        /// Reading the signature: J is the long, and each [ marks an array. In order, the arrays
        /// are String[], String[], int[], long[], three Date[], String[] and long[], and the method
        /// returns void.
        /// </summary>
        [global::Android.Runtime.Register ("a", "(J[Ljava/lang/String;[Ljava/lang/String;[I[J[Ljava/util/Date;[Ljava/util/Date;[Ljava/util/Date;[Ljava/lang/String;[J)V", "GetA_JarrayLjava_lang_String_arrayLjava_lang_String_arrayIarrayJarrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_util_Date_arrayLjava_lang_String_arrayJHandler")]
        public virtual unsafe void A (long p0, string[]? p1, string[]? p2, int[]? p3, long[]? p4, global::Java.Util.Date[]? p5, global::Java.Util.Date[]? p6, global::Java.Util.Date[]? p7, string[]? p8, long[]? p9)
        {
            // Each NewArray builds a Java array holding a copy of the managed array's elements, as
            // a local reference. All nine are made before the try so the finally can handle each
            // one.
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewArray (p2);
            IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewArray (p3);
            IntPtr native_p4 = global::Android.Runtime.JNIEnv.NewArray (p4);
            IntPtr native_p5 = global::Android.Runtime.JNIEnv.NewArray (p5);
            IntPtr native_p6 = global::Android.Runtime.JNIEnv.NewArray (p6);
            IntPtr native_p7 = global::Android.Runtime.JNIEnv.NewArray (p7);
            IntPtr native_p8 = global::Android.Runtime.JNIEnv.NewArray (p8);
            IntPtr native_p9 = global::Android.Runtime.JNIEnv.NewArray (p9);
            try {
                // Ten slots hold the long at index 0 and the nine array handles at indexes 1 to 9,
                // in signature order.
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
                _members.InstanceMethods.InvokeVirtualVoidMethod ("a.(J[Ljava/lang/String;[Ljava/lang/String;[I[J[Ljava/util/Date;[Ljava/util/Date;[Ljava/util/Date;[Ljava/lang/String;[J)V", this, __args);
            } finally {
                // After Java returns, its array contents are copied back into the managed array,
                // so element changes made by Java reach the .NET caller. For example, a long[]
                // passed as {10} that Java sets to {20} reads {20} in p4 afterwards. The reference
                // is deleted only after the copy, because the copy reads through it.
                if (p1 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
                }

                // Every array follows the same copy-then-delete step. A null managed argument is
                // skipped for both.
                if (p2 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p2, p2);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
                }

                if (p3 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p3, p3);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
                }

                if (p4 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p4, p4);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p4);
                }

                if (p5 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p5, p5);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p5);
                }

                if (p6 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p6, p6);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p6);
                }

                if (p7 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p7, p7);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p7);
                }

                if (p8 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p8, p8);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p8);
                }

                if (p9 != null) {
                    global::Android.Runtime.JNIEnv.CopyArray (native_p9, p9);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p9);
                }

                // Keeps every array argument reachable until the whole finally block has finished.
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

        /// <summary>
        /// PPZ_V marks a callback with one boolean argument and no result.
        /// </summary>
        static Delegate GetB_ZHandler ()
        {
            if (cb_b_Z == null)
                cb_b_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_B_Z);
            return cb_b_Z;
        }

        /// <summary>
        /// The Z boolean arrives already converted to a managed bool.
        /// </summary>
        static void n_B_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            __this.B (p0);
        }

        [global::Android.Runtime.Register ("b", "(Z)V", "GetB_ZHandler")]
        public virtual unsafe void B (bool p0)
        {
            // The argument is primitive, so no reference is created and none has to be released.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("b.(Z)V", this, __args);
        }

        static Delegate GetB_IHandler ()
        {
            if (cb_b_I == null)
                cb_b_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_B_I);
            return cb_b_I;
        }

        static void n_B_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            __this.B (p0);
        }

        [global::Android.Runtime.Register ("b", "(I)V", "GetB_IHandler")]
        public virtual unsafe void B (int p0)
        {
            // The argument is primitive, so the call needs no cleanup.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("b.(I)V", this, __args);
        }

        static Delegate GetB_Ljava_lang_String_Handler ()
        {
            if (cb_b_Ljava_lang_String_ == null)
                cb_b_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_B_Ljava_lang_String_);
            return cb_b_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for B(string), which converts a single string argument.
        /// </summary>
        static void n_B_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.B (p0!);
        }

        [global::Android.Runtime.Register ("b", "(Ljava/lang/String;)V", "GetB_Ljava_lang_String_Handler")]
        public virtual unsafe void B (string p0)
        {
            // The local reference is released in the finally, even when the Java call throws.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("b.(Ljava/lang/String;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate GetB_Ljava_lang_String_ZHandler ()
        {
            if (cb_b_Ljava_lang_String_Z == null)
                cb_b_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_L) n_B_Ljava_lang_String_Z);
            return cb_b_Ljava_lang_String_Z;
        }

        /// <summary>
        /// Callback for B(string, bool), which returns a string to Java.
        /// </summary>
        static IntPtr n_B_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string __ret = __this.B (p0!, p1);
            // NewString makes a local reference that Java receives as the method result, so it is
            // returned rather than deleted.
            return global::Android.Runtime.JNIEnv.NewString (__ret);
        }

        [global::Android.Runtime.Register ("b", "(Ljava/lang/String;Z)Ljava/lang/String;", "GetB_Ljava_lang_String_ZHandler")]
        public virtual unsafe string B (string p0, bool p1)
        {
            // Only the string argument needs a local reference. The bool goes into its slot by
            // value.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                // The String result arrives as a local reference that this method owns.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("b.(Ljava/lang/String;Z)Ljava/lang/String;", this, __args);
                // TransferLocalRef lets GetString read the characters and then take ownership of
                // the returned reference. The finally therefore deletes only the argument
                // reference.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate GetB_Ljava_lang_String_IHandler ()
        {
            if (cb_b_Ljava_lang_String_I == null)
                cb_b_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_B_Ljava_lang_String_I);
            return cb_b_Ljava_lang_String_I;
        }

        /// <summary>
        /// The int result is returned to Java directly, with no conversion.
        /// </summary>
        static int n_B_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            int __ret = __this.B (p0!, p1);
            return __ret;
        }

        [global::Android.Runtime.Register ("b", "(Ljava/lang/String;I)I", "GetB_Ljava_lang_String_IHandler")]
        public virtual unsafe int B (string p0, int p1)
        {
            // The string argument's local reference is released in the finally after the int
            // result has been read.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                return _members.InstanceMethods.InvokeVirtualInt32Method ("b.(Ljava/lang/String;I)I", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate GetB_Ljava_lang_String_ILjava_lang_String_Handler ()
        {
            if (cb_b_Ljava_lang_String_ILjava_lang_String_ == null)
                cb_b_Ljava_lang_String_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_B_Ljava_lang_String_ILjava_lang_String_);
            return cb_b_Ljava_lang_String_ILjava_lang_String_;
        }

        /// <summary>
        /// Callback for B(string, int, string). Its Z return type becomes the bool returned here.
        /// </summary>
        static bool n_B_Ljava_lang_String_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string? p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Arguments are passed in the Java order: string, int, string.
            bool __ret = __this.B (p0!, p1, p2!);
            return __ret;
        }

        [global::Android.Runtime.Register ("b", "(Ljava/lang/String;ILjava/lang/String;)Z", "GetB_Ljava_lang_String_ILjava_lang_String_Handler")]
        public virtual unsafe bool B (string p0, int p1, string p2)
        {
            // References are made for the two strings but not for the int between them.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                // The invoke kind must match the Z (boolean) return type in the signature.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod ("b.(Ljava/lang/String;ILjava/lang/String;)Z", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        static Delegate GetB_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_b_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_b_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_B_Ljava_lang_String_Ljava_lang_String_);
            return cb_b_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for B(string, string), which converts both string handles.
        /// </summary>
        static void n_B_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.B (p0!, p1!);
        }

        [global::Android.Runtime.Register ("b", "(Ljava/lang/String;Ljava/lang/String;)V", "GetB_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void B (string p0, string p1)
        {
            // Both string references are released in the finally once the Java call ends.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("b.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        static Delegate GetB_Ljava_lang_String_Ljava_lang_String_ZHandler ()
        {
            if (cb_b_Ljava_lang_String_Ljava_lang_String_Z == null)
                cb_b_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_B_Ljava_lang_String_Ljava_lang_String_Z);
            return cb_b_Ljava_lang_String_Ljava_lang_String_Z;
        }

        /// <summary>
        /// Callback for B(string, string, bool). The bool arrives as a plain value after the two
        /// string handles.
        /// </summary>
        static void n_B_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            global::Core.CCBVault __this = global::Java.Lang.Object.GetObject<global::Core.CCBVault> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.B (p0!, p1!, p2);
        }

        [global::Android.Runtime.Register ("b", "(Ljava/lang/String;Ljava/lang/String;Z)V", "GetB_Ljava_lang_String_Ljava_lang_String_ZHandler")]
        public virtual unsafe void B (string p0, string p1, bool p2)
        {
            // The two strings get local references. The bool in slot 2 needs none.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                __args [2] = new JniArgumentValue (p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("b.(Ljava/lang/String;Ljava/lang/String;Z)V", this, __args);
            } finally {
                // Only the two string references are deleted. The bool needs no cleanup.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

    }
}
