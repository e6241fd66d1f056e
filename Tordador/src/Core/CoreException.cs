/*
 * Binds a Java runtime exception class so managed code can create it, read its numeric code and
 * call one static helper, with every call forwarded through JNI via the shared _members table.
 * Each public constructor builds the Java object in two steps, StartCreateInstance then
 * FinishCreateInstance, and attaches the new handle to this managed wrapper between them. Code
 * works in both directions: managed callers invoke the Java getter, while Java calls reach managed
 * code through GetGetCodeHandler and n_GetCode. Managed strings become JNI local references before
 * a call and are released afterwards, and object arguments are kept alive until the call returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Core
{
    /// <summary>
    /// Register ties this type to the Java class named here, and DoNotGenerateAcw means no Java
    /// wrapper class is generated for it.
    /// </summary>
    [Register("core/CoreException", DoNotGenerateAcw = true)]
    public class CoreException : RuntimeException
    {
        /// <summary>
        /// Lookup table for the Java class's constructors and methods, keyed by JNI signature
        /// strings; every constructor and getter below goes through it, so its class name must
        /// match the Register attribute.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("core/CoreException", typeof(CoreException));

        /// <summary>
        /// Marshalling delegate for getCode, built on first request and then reused.
        /// </summary>
        static Delegate cb_getCode;

        /// <summary>
        /// Raw JNI handle of the Java class, for binding code that needs the class reference
        /// itself.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Together with ThresholdType, names the class this binding represents, which the runtime
        /// compares against the object's actual type when it dispatches virtual calls.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object handle instead of creating a new one; the transfer
        /// argument says whether this wrapper takes ownership of that reference.
        /// </summary>
        protected CoreException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(ILjava/lang/String;)V", "")]
        public unsafe CoreException(int code, string message) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(ILjava/lang/String;)V";
            // A handle is already set when the runtime created this wrapper for a Java object that
            // already exists, so construction stops here and no second Java object is made.
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            // The message becomes a JNI local reference, which must be released in finally whether
            // or not construction throws.
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                // Arguments are laid out on the stack in signature order, the int code first and
                // then the message reference, to match (ILjava/lang/String;)V.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(code);
                args[1] = new JniArgumentValue(nativeMessage);
                // StartCreateInstance produces the Java object, and FinishCreateInstance completes
                // the constructor call when the first step only allocated it. SetHandle between
                // them binds the reference to this wrapper and takes ownership of the local
                // reference.
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Runs even if the Java constructor throws, so the string reference never leaks.
                JNIEnv.DeleteLocalRef(nativeMessage);
            }
        }

        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe CoreException(string message) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/lang/String;)V";
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                // Only the message is passed, so whatever Code later returns is decided by the
                // Java constructor.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeMessage);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMessage);
            }
        }

        [Register(".ctor", "(Ljava/lang/Throwable;)V", "")]
        public unsafe CoreException(Throwable cause) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/lang/Throwable;)V";
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null cause is passed to Java as a null reference rather than failing on the
                // managed side.
                args[0] = new JniArgumentValue(cause == null ? IntPtr.Zero : cause.Handle);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Keeps cause reachable until the JNI call ends, so its handle stays valid while
                // Java uses it; no string was created here, so nothing else needs releasing.
                System.GC.KeepAlive(cause);
            }
        }

        [Register(".ctor", "(Ljava/lang/Throwable;ILjava/lang/String;)V", "")]
        public unsafe CoreException(Throwable cause, int code, string message) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/lang/Throwable;ILjava/lang/String;)V";
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                // Order matches the signature: cause, code, then message.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(cause == null ? IntPtr.Zero : cause.Handle);
                args[1] = new JniArgumentValue(code);
                args[2] = new JniArgumentValue(nativeMessage);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Both cleanup steps run even when construction throws.
                JNIEnv.DeleteLocalRef(nativeMessage);
                System.GC.KeepAlive(cause);
            }
        }

        [Register(".ctor", "(Ljava/lang/Throwable;Ljava/lang/String;)V", "")]
        public unsafe CoreException(Throwable cause, string message) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/lang/Throwable;Ljava/lang/String;)V";
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(cause == null ? IntPtr.Zero : cause.Handle);
                args[1] = new JniArgumentValue(nativeMessage);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMessage);
                System.GC.KeepAlive(cause);
            }
        }

        /// <summary>
        /// Named by the getCode Register attribute; wraps n_GetCode once and returns the cached
        /// delegate on later calls.
        /// </summary>
        static Delegate GetGetCodeHandler()
        {
            if (cb_getCode == null)
            {
                cb_getCode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetCode));
            }
            return cb_getCode;
        }

        /// <summary>
        /// Entry point when Java calls getCode on an object that has a managed peer: it finds the
        /// existing wrapper without taking ownership of the reference and returns its Code, so a
        /// managed override is honored.
        /// </summary>
        static int n_GetCode(IntPtr jnienv, IntPtr native__this)
        {
            CoreException instance = Java.Lang.Object.GetObject<CoreException>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return instance.Code;
        }

        /// <summary>
        /// Reads the value through the Java getter on every access, and nothing is cached on the
        /// managed side.
        /// </summary>
        public virtual unsafe int Code
        {
            [Register("getCode", "()I", "GetGetCodeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getCode.()I", this, null);
            }
        }

        [Register("a", "(Ljava/lang/Throwable;)Ljava/lang/String;", "")]
        public static unsafe string DescribeThrowable(Throwable throwable)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(throwable == null ? IntPtr.Zero : throwable.Handle);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("a.(Ljava/lang/Throwable;)Ljava/lang/String;", args);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                System.GC.KeepAlive(throwable);
            }
        }
    }
}
