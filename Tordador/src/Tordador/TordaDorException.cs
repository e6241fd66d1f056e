/*
 * Binds a Java exception class that wraps a CoreException and exposes a numeric code and a source
 * string. Its two constructors create the Java object in two steps through the shared _members
 * table, passing the wrapped exception by handle and an optional message as a JNI string. Code and
 * Source each have a managed-to-Java getter and a Java-to-managed callback, and each callback
 * delegate is built lazily by the handler method named in its Register attribute.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Core;

namespace Tordador
{
    [Register("tordador/TordaDorException", DoNotGenerateAcw = true)]
    public class TordaDorException : Java.Lang.Exception
    {
        /// <summary>
        /// Keyed to the Java class name in the Register attribute; every constructor and getter
        /// below depends on it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("tordador/TordaDorException", typeof(TordaDorException));

        /// <summary>
        /// Callback delegates for the two overridable getters, each created on first request.
        /// </summary>
        static Delegate cb_getCode;
        static Delegate cb_getSource;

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
        /// Used when a Java exception of this class reaches managed code and needs a wrapper around
        /// its existing handle.
        /// </summary>
        protected TordaDorException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcore/CoreException;)V", "")]
        public unsafe TordaDorException(CoreException origException) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcore/CoreException;)V";
            // Creation is skipped when the runtime has already attached a Java object to this
            // wrapper.
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // The CoreException is passed by its JNI handle, and a null argument becomes a
                // null Java reference.
                args[0] = new JniArgumentValue(origException == null ? IntPtr.Zero : origException.Handle);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Keeps origException alive through the JNI call so its handle stays valid.
                GC.KeepAlive(origException);
            }
        }

        [Register(".ctor", "(Lcore/CoreException;Ljava/lang/String;)V", "")]
        public unsafe TordaDorException(CoreException origException, string message) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcore/CoreException;Ljava/lang/String;)V";
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            // This local reference is freed in finally even when construction fails.
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(origException == null ? IntPtr.Zero : origException.Handle);
                args[1] = new JniArgumentValue(nativeMessage);
                // Allocate the object, bind the handle with ownership of the local reference, then
                // finish the constructor, so the wrapper is registered before any Java constructor
                // code runs.
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMessage);
                GC.KeepAlive(origException);
            }
        }

        /// <summary>
        /// Named by the getCode Register attribute; creates the delegate once and returns the
        /// cached one afterwards.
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
        /// Called from Java; returns the managed Code, so a managed override takes effect.
        /// </summary>
        static int n_GetCode(IntPtr jnienv, IntPtr native__this)
        {
            TordaDorException instance = Java.Lang.Object.GetObject<TordaDorException>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return instance.Code;
        }

        public virtual unsafe int Code
        {
            [Register("getCode", "()I", "GetGetCodeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getCode.()I", this, null);
            }
        }

        /// <summary>
        /// Same lazy pattern as the code handler, but for getSource.
        /// </summary>
        static Delegate GetGetSourceHandler()
        {
            if (cb_getSource == null)
            {
                cb_getSource = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetSource));
            }
            return cb_getSource;
        }

        /// <summary>
        /// Returns a new JNI string built from the managed Source, and that reference becomes the
        /// Java method's return value.
        /// </summary>
        static IntPtr n_GetSource(IntPtr jnienv, IntPtr native__this)
        {
            TordaDorException instance = Java.Lang.Object.GetObject<TordaDorException>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(instance.Source);
        }

        /// <summary>
        /// Fetched from Java on each access and copied into a managed string, with the local
        /// reference freed after the copy.
        /// </summary>
        public virtual unsafe string Source
        {
            [Register("getSource", "()Ljava/lang/String;", "GetGetSourceHandler")]
            get
            {
                return JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getSource.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
