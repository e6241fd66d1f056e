/*
 * Binds an abstract Java class that exposes a library's about text and version through static
 * getters, along with an overridable instance text getter. Static calls go directly to the Java
 * class through _members.StaticMethods and copy each returned Java string into a managed string.
 * AsText works in both directions: managed callers invoke the Java method virtually, and Java
 * calls reach managed subclasses through GetGetAsTextHandler and n_GetAsText. Because the class is
 * abstract, the runtime uses the invoker type below to wrap Java objects of this class that have
 * no more specific managed type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Tordador
{
    [Register("tordador/AboutPropertyEditor", DoNotGenerateAcw = true)]
    public abstract class AboutPropertyEditor : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("tordador/AboutPropertyEditor", typeof(AboutPropertyEditor));

        static Delegate cb_getAsText;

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

        protected AboutPropertyEditor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Static, so no instance is needed; TransferLocalRef lets GetString free the Java string's
        /// local reference after copying it.
        /// </summary>
        public static unsafe string AboutText
        {
            [Register("getAboutText", "()Ljava/lang/String;", "")]
            get
            {
                return JNIEnv.GetString(_members.StaticMethods.InvokeObjectMethod("getAboutText.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Built on first request and reused; the Register attribute on AsText names this method so
        /// the runtime can find it.
        /// </summary>
        static Delegate GetGetAsTextHandler()
        {
            if (cb_getAsText == null)
            {
                cb_getAsText = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetAsText));
            }
            return cb_getAsText;
        }

        /// <summary>
        /// Java-to-managed path: looks up the wrapper for the Java object and returns its AsText as
        /// a new JNI string, which becomes the Java method's return value.
        /// </summary>
        static IntPtr n_GetAsText(IntPtr jnienv, IntPtr native__this)
        {
            AboutPropertyEditor instance = Java.Lang.Object.GetObject<AboutPropertyEditor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(instance.AsText);
        }

        /// <summary>
        /// Managed subclasses may override this; the base body forwards the call to the Java
        /// implementation.
        /// </summary>
        public virtual unsafe string AsText
        {
            [Register("getAsText", "()Ljava/lang/String;", "GetGetAsTextHandler")]
            get
            {
                return JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getAsText.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public static unsafe string Version
        {
            [Register("getVersion", "()Ljava/lang/String;", "")]
            get
            {
                return JNIEnv.GetString(_members.StaticMethods.InvokeObjectMethod("getVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }

    /// <summary>
    /// Concrete subclass with no behaviour of its own, which the runtime can instantiate around a
    /// Java object of the abstract class.
    /// </summary>
    [Register("tordador/AboutPropertyEditor", DoNotGenerateAcw = true)]
    internal class AboutPropertyEditorInvoker : AboutPropertyEditor
    {
        /// <summary>
        /// Keyed to the invoker type, so ManagedPeerType and ThresholdType report
        /// AboutPropertyEditorInvoker rather than the abstract base.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("tordador/AboutPropertyEditor", typeof(AboutPropertyEditorInvoker));

        public AboutPropertyEditorInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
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
        protected override Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }
    }
}
