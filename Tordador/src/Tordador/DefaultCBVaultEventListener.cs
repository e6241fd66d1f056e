/*
 * Exposes a Java event-listener class to C# so that C# subclasses can receive its callbacks, and
 * lets C# code call its Java methods. Each event has three cooperating parts: a delegate that is
 * built lazily and cached, a static n_ method that Java reaches through that delegate, and a
 * public virtual method. When Java raises a callback on an object whose C# subclass overrides the
 * matching method, control passes through the registered delegate into the n_ method, which finds
 * the C# peer and the event wrapper and calls the override. Calling the virtual method from C#,
 * including as base from an override, goes the other way and invokes the Java method through JNI.
 * All JNI lookups share the single static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Tordador
{
    /// <summary>
    /// DoNotGenerateAcw means no Java callable wrapper is generated for this class itself, because
    /// the Java class named here already exists. C# subclasses still get their own generated
    /// wrappers, and those wrappers are what route overridden callbacks back into C#.
    /// </summary>
    [Register ("tordador/DefaultCBVaultEventListener", DoNotGenerateAcw = true)]
    public class DefaultCBVaultEventListener : Java.Lang.Object, ICBVaultEventListener, Java.Util.IEventListener
    {
        /// <summary>
        /// Per-type JNI metadata shared by every instance. It resolves the Java class once and
        /// caches method IDs keyed by the "name.signature" strings used below, so instances and
        /// callbacks all reuse one lookup table.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("tordador/DefaultCBVaultEventListener", typeof (DefaultCBVaultEventListener));

        /// <summary>
        /// Each of these fields caches the delegate handed to JNI for one callback. Because the
        /// field is static, the delegate stays reachable for the life of the process, and the
        /// function pointer that Java holds never refers to a collected delegate.
        /// </summary>
        static Delegate cb_dataCompress_Ltordador_CBVaultDataCompressEvent_;
        static Delegate cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_;
        static Delegate cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_;
        static Delegate cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_;
        static Delegate cb_error_Ltordador_CBVaultErrorEvent_;
        static Delegate cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_;
        static Delegate cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_;
        static Delegate cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_;
        static Delegate cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_;
        static Delegate cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_;
        static Delegate cb_progress_Ltordador_CBVaultProgressEvent_;
        static Delegate cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_;
        static Delegate cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_;
        static Delegate cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_;
        static Delegate cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_;
        static Delegate cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_;
        static Delegate cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_;
        static Delegate cb_vaultRead_Ltordador_CBVaultVaultReadEvent_;
        static Delegate cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_;
        static Delegate cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_;

        /// <summary>
        /// Raw JNI handle of the Java class, read from the shared peer-member table instead of
        /// being looked up again.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Lets the inherited Java.Lang.Object plumbing find this type's method table. Returning
        /// the static _members ties every instance, including subclass instances, to the method IDs
        /// of the tordador class.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark the boundary between this binding class and C#
        /// subclasses. The runtime compares against them to decide whether a call into Java needs
        /// virtual or nonvirtual dispatch.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Pairs with ThresholdClass: it is the C# type whose Java class holds the bound methods.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime calls this constructor when an existing Java instance must be wrapped in a
        /// C# object; it creates no Java object. The ownership argument decides whether the wrapper
        /// takes over the JNI reference it is given.
        /// </summary>
        protected DefaultCBVaultEventListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates the Java object behind a new C# instance. Passing IntPtr.Zero to the base
        /// constructor leaves Handle unset until the steps below fill it in.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public unsafe DefaultCBVaultEventListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // JNI signature of the no-argument Java constructor: an empty parameter list and a
            // void return.
            const string id = "()V";
            // Handle is already set when the Java side created the object first and this
            // constructor runs only to activate its C# peer. Creating another Java object in that
            // case would leave two Java instances for one C# object.
            if (Handle != IntPtr.Zero)
                return;

            // Uses GetType() rather than this class. For a subclass, the Java object created is
            // the subclass's generated wrapper type, which is what lets overridden callbacks reach
            // C#; for this class itself it is tordador/DefaultCBVaultEventListener.
            var reference = _members.InstanceMethods.StartCreateInstance (id, GetType (), null);
            // TransferLocalRef hands the local reference returned by the creation step to this
            // object. The object keeps its own reference and releases the local one, so creation
            // leaks no local reference.
            SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java constructor on the object that is now bound to this peer. It must come
            // after SetHandle so the runtime can map the new Java object back to this C# instance.
            _members.InstanceMethods.FinishCreateInstance (id, this, null);
        }

        /// <summary>
        /// Connector named in the Register attribute of DataCompress. The runtime calls it by that
        /// exact name when it registers the native method for a subclass that overrides
        /// DataCompress, so renaming it breaks registration.
        /// </summary>
        static Delegate GetDataCompress_Ltordador_CBVaultDataCompressEvent_Handler ()
        {
            // The first call builds the delegate and every later call returns the cached one.
            // JNINativeWrapper.CreateDelegate wraps n_DataCompress so the runtime deals with
            // managed exceptions raised inside it instead of letting them unwind into Java frames.
            if (cb_dataCompress_Ltordador_CBVaultDataCompressEvent_ == null)
                cb_dataCompress_Ltordador_CBVaultDataCompressEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_DataCompress_Ltordador_CBVaultDataCompressEvent_));
            return cb_dataCompress_Ltordador_CBVaultDataCompressEvent_;
        }

        /// <summary>
        /// Entry point that Java reaches for dataCompress. jnienv is the calling thread's JNI
        /// environment, native__this is the Java listener and native_p0 is the event object, all as
        /// raw JNI references.
        /// </summary>
        static void n_DataCompress_Ltordador_CBVaultDataCompressEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer is used because both references belong to the Java caller's frame, and
            // the wrappers returned here must not release them. For a subclass instance this
            // returns the existing C# object, so its fields are visible to the override.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultDataCompressEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Virtual dispatch sends the call to the subclass override; this is where control
            // coming from Java enters user code.
            listener.DataCompress (e);
        }

        /// <summary>
        /// Gives the Java method name, its JNI signature (one tordador/CBVaultDataCompressEvent
        /// argument, void return) and the connector that supplies the native callback.
        /// </summary>
        [Register ("dataCompress", "(Ltordador/CBVaultDataCompressEvent;)V", "GetDataCompress_Ltordador_CBVaultDataCompressEvent_Handler")]
        public virtual unsafe void DataCompress (CBVaultDataCompressEvent p0)
        {
            // Key into the method-ID cache of _members: the Java name, a dot, then the JNI
            // signature.
            const string id = "dataCompress.(Ltordador/CBVaultDataCompressEvent;)V";
            try {
                // Reserves a single argument slot on the stack, so the call allocates nothing on
                // the managed heap.
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                // A null event becomes IntPtr.Zero, which JNI passes to Java as null; otherwise
                // the event wrapper's own JNI handle is passed.
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // When this object is a subclass instance, the call is made nonvirtually to the
                // Java method of this class. An override that calls base therefore reaches Java
                // instead of looping back into itself through the generated wrapper.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                // Keeps the event wrapper alive until the JNI call returns. Once its Handle has
                // been read nothing else refers to p0, and collecting it during the call could
                // release the reference Java is using.
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetDataDecompress_Ltordador_CBVaultDataDecompressEvent_Handler ()
        {
            // The field is assigned only while it is null, so the dataDecompress delegate is built
            // when first requested and reused after that.
            if (cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_ == null)
                cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_DataDecompress_Ltordador_CBVaultDataDecompressEvent_));
            return cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_;
        }

        /// <summary>
        /// Example: Java calls dataDecompress(e) on an object created from a C# subclass that
        /// overrides DataDecompress. JNI enters here, the two lookups turn the raw references into
        /// that subclass instance and a CBVaultDataDecompressEvent wrapper, and the override
        /// receives the wrapper.
        /// </summary>
        static void n_DataDecompress_Ltordador_CBVaultDataDecompressEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultDataDecompressEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.DataDecompress (e);
        }

        /// <summary>
        /// Overriding this in a subclass is what makes its generated Java wrapper route
        /// dataDecompress into C#. A subclass that does not override it leaves the call entirely on
        /// the Java side, and n_DataDecompress is never reached.
        /// </summary>
        [Register ("dataDecompress", "(Ltordador/CBVaultDataDecompressEvent;)V", "GetDataDecompress_Ltordador_CBVaultDataDecompressEvent_Handler")]
        public virtual unsafe void DataDecompress (CBVaultDataDecompressEvent p0)
        {
            const string id = "dataDecompress.(Ltordador/CBVaultDataDecompressEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                // Uses the same null mapping as the other event methods: p0 == null sends a Java
                // null.
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Connector for dataDecrypt; its name must match the third argument of the Register
        /// attribute below.
        /// </summary>
        static Delegate GetDataDecrypt_Ltordador_CBVaultDataDecryptEvent_Handler ()
        {
            if (cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_ == null)
                cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_DataDecrypt_Ltordador_CBVaultDataDecryptEvent_));
            return cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_;
        }

        static void n_DataDecrypt_Ltordador_CBVaultDataDecryptEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Resolves the listener with the overload that takes jnienv. The event on the next
            // line uses the overload without it; both use DoNotTransfer.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultDataDecryptEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.DataDecrypt (e);
        }

        [Register ("dataDecrypt", "(Ltordador/CBVaultDataDecryptEvent;)V", "GetDataDecrypt_Ltordador_CBVaultDataDecryptEvent_Handler")]
        public virtual unsafe void DataDecrypt (CBVaultDataDecryptEvent p0)
        {
            // This string splits into the name dataDecrypt and the signature
            // (Ltordador/CBVaultDataDecryptEvent;)V. Together they select exactly one Java
            // method, even if Java overloads exist.
            const string id = "dataDecrypt.(Ltordador/CBVaultDataDecryptEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                // Because this runs in finally, the keep-alive also covers the case where the Java
                // call throws.
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetDataEncrypt_Ltordador_CBVaultDataEncryptEvent_Handler ()
        {
            // After the first call, the same delegate object is returned every time, so JNI and
            // the static field always refer to one instance.
            if (cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_ == null)
                cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_DataEncrypt_Ltordador_CBVaultDataEncryptEvent_));
            return cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_;
        }

        static void n_DataEncrypt_Ltordador_CBVaultDataEncryptEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The listener lookup must succeed for the call below to work: Java reaches this
            // method only through a registered subclass wrapper, and that wrapper has a C# peer.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultDataEncryptEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.DataEncrypt (e);
        }

        /// <summary>
        /// Has the same shape as the other event methods; only the Java name, the signature and the
        /// event type differ.
        /// </summary>
        [Register ("dataEncrypt", "(Ltordador/CBVaultDataEncryptEvent;)V", "GetDataEncrypt_Ltordador_CBVaultDataEncryptEvent_Handler")]
        public virtual unsafe void DataEncrypt (CBVaultDataEncryptEvent p0)
        {
            const string id = "dataEncrypt.(Ltordador/CBVaultDataEncryptEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // The method ID for dataEncrypt is resolved from the id string on first use and
                // comes from the cache on later calls.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Connector for the error callback, built the same way as the others and cached in
        /// cb_error_Ltordador_CBVaultErrorEvent_.
        /// </summary>
        static Delegate GetError_Ltordador_CBVaultErrorEvent_Handler ()
        {
            if (cb_error_Ltordador_CBVaultErrorEvent_ == null)
                cb_error_Ltordador_CBVaultErrorEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Error_Ltordador_CBVaultErrorEvent_));
            return cb_error_Ltordador_CBVaultErrorEvent_;
        }

        /// <summary>
        /// Runs on whichever thread Java used to raise the error; jnienv is valid only on that
        /// thread.
        /// </summary>
        static void n_Error_Ltordador_CBVaultErrorEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultErrorEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.Error (e);
        }

        /// <summary>
        /// An override that handles the error without calling base keeps the call on the C# side.
        /// Calling base passes the same event object on to the Java error method.
        /// </summary>
        [Register ("error", "(Ltordador/CBVaultErrorEvent;)V", "GetError_Ltordador_CBVaultErrorEvent_Handler")]
        public virtual unsafe void Error (CBVaultErrorEvent p0)
        {
            const string id = "error.(Ltordador/CBVaultErrorEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                // The cast to Java.Lang.Object reads the JNI handle held by the event wrapper.
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetFileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_Handler ()
        {
            // Uses the delegate type that takes three IntPtr values and returns nothing, which
            // matches the parameter list of n_FileAfterCopy exactly; a mismatch would corrupt the
            // native call.
            if (cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ == null)
                cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_FileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_));
            return cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_;
        }

        static void n_FileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Returns the C# subclass instance already paired with native__this, not a new
            // wrapper, so any state the app stored on its listener is available to the override.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultFileAfterCopyEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.FileAfterCopy (e);
        }

        /// <summary>
        /// The fileAfterCopy callback is registered only for subclasses that override
        /// FileAfterCopy.
        /// </summary>
        [Register ("fileAfterCopy", "(Ltordador/CBVaultFileAfterCopyEvent;)V", "GetFileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_Handler")]
        public virtual unsafe void FileAfterCopy (CBVaultFileAfterCopyEvent p0)
        {
            const string id = "fileAfterCopy.(Ltordador/CBVaultFileAfterCopyEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // The invocation goes through _members, so the method ID is found from the id
                // string above and cached for later calls.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetFileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_Handler ()
        {
            // This lazy pattern is repeated for every event: each Get…Handler method owns exactly
            // one of the static fields declared at the top.
            if (cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ == null)
                cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_FileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_));
            return cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_;
        }

        /// <summary>
        /// Trace: Java calls fileBeforeCopy(e) on a subclass instance, JNI enters here with three
        /// raw references, the first two lookups produce C# objects, and FileBeforeCopy is called
        /// on the listener with the wrapper for e.
        /// </summary>
        static void n_FileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultFileBeforeCopyEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.FileBeforeCopy (e);
        }

        /// <summary>
        /// The JNI signature must match the Java declaration exactly. If the parameter class name
        /// differed, registration and the method-ID lookup would both fail to find the method.
        /// </summary>
        [Register ("fileBeforeCopy", "(Ltordador/CBVaultFileBeforeCopyEvent;)V", "GetFileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_Handler")]
        public virtual unsafe void FileBeforeCopy (CBVaultFileBeforeCopyEvent p0)
        {
            const string id = "fileBeforeCopy.(Ltordador/CBVaultFileBeforeCopyEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // The pointer to the stackalloc buffer is valid only inside this method, and the
                // call completes before the method returns.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetFilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_Handler ()
        {
            // Connector for filePasswordNeeded, cached in its own static field like the other
            // callbacks.
            if (cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ == null)
                cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_FilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_));
            return cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_;
        }

        static void n_FilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Both lookups pass DoNotTransfer, so the JNI local references stay owned by the Java
            // caller and are released when its frame ends.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultFilePasswordNeededEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.FilePasswordNeeded (e);
        }

        /// <summary>
        /// When C# code passes a null event here, Java receives null, just as for the other events.
        /// </summary>
        [Register ("filePasswordNeeded", "(Ltordador/CBVaultFilePasswordNeededEvent;)V", "GetFilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_Handler")]
        public virtual unsafe void FilePasswordNeeded (CBVaultFilePasswordNeededEvent p0)
        {
            const string id = "filePasswordNeeded.(Ltordador/CBVaultFilePasswordNeededEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                // p0 is kept alive until the call returns, whether the Java method completes or
                // throws.
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetHashCalculate_Ltordador_CBVaultHashCalculateEvent_Handler ()
        {
            // Assigned only while null, so the hashCalculate delegate is built when first
            // requested and then reused.
            if (cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_ == null)
                cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_HashCalculate_Ltordador_CBVaultHashCalculateEvent_));
            return cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_;
        }

        static void n_HashCalculate_Ltordador_CBVaultHashCalculateEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // native__this is the Java listener that raised hashCalculate; the lookup returns its
            // C# peer so that virtual dispatch can reach the override.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultHashCalculateEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.HashCalculate (e);
        }

        /// <summary>
        /// The name hashCalculate and its one-argument void signature tie this method to the Java
        /// callback of the same name.
        /// </summary>
        [Register ("hashCalculate", "(Ltordador/CBVaultHashCalculateEvent;)V", "GetHashCalculate_Ltordador_CBVaultHashCalculateEvent_Handler")]
        public virtual unsafe void HashCalculate (CBVaultHashCalculateEvent p0)
        {
            const string id = "hashCalculate.(Ltordador/CBVaultHashCalculateEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Dispatch is virtual when this object is exactly DefaultCBVaultEventListener, and
                // nonvirtual to this class's Java method when it is a subclass instance.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetKeyDerive_Ltordador_CBVaultKeyDeriveEvent_Handler ()
        {
            // Connector for keyDerive; the runtime finds it through the string in the Register
            // attribute below, not by a direct call.
            if (cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_ == null)
                cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_KeyDerive_Ltordador_CBVaultKeyDeriveEvent_));
            return cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_;
        }

        static void n_KeyDerive_Ltordador_CBVaultKeyDeriveEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The listener and the event are resolved before the call, so the override receives C#
            // objects rather than raw JNI references.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultKeyDeriveEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.KeyDerive (e);
        }

        /// <summary>
        /// Overriding KeyDerive is what causes keyDerive calls from Java to arrive in C#; without
        /// an override, this binding only forwards C# calls to Java.
        /// </summary>
        [Register ("keyDerive", "(Ltordador/CBVaultKeyDeriveEvent;)V", "GetKeyDerive_Ltordador_CBVaultKeyDeriveEvent_Handler")]
        public virtual unsafe void KeyDerive (CBVaultKeyDeriveEvent p0)
        {
            const string id = "keyDerive.(Ltordador/CBVaultKeyDeriveEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // The single argument is the event handle built on the line above; for a null
                // event it is IntPtr.Zero.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetProgress_Ltordador_CBVaultProgressEvent_Handler ()
        {
            // The progress callback may be raised often, and the cached delegate means it is
            // created only once rather than on every registration request.
            if (cb_progress_Ltordador_CBVaultProgressEvent_ == null)
                cb_progress_Ltordador_CBVaultProgressEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Progress_Ltordador_CBVaultProgressEvent_));
            return cb_progress_Ltordador_CBVaultProgressEvent_;
        }

        static void n_Progress_Ltordador_CBVaultProgressEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Every progress call from Java passes through this lookup before reaching the
            // override.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultProgressEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.Progress (e);
        }

        /// <summary>
        /// JNI name and signature of the progress callback; the connector must stay in step with
        /// the method name below.
        /// </summary>
        [Register ("progress", "(Ltordador/CBVaultProgressEvent;)V", "GetProgress_Ltordador_CBVaultProgressEvent_Handler")]
        public virtual unsafe void Progress (CBVaultProgressEvent p0)
        {
            const string id = "progress.(Ltordador/CBVaultProgressEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Forwards a C# call to the Java progress method with the event handle as its only
                // argument.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultClose_Ltordador_CBVaultVaultCloseEvent_Handler ()
        {
            // Connector for vaultClose; it follows the same create-once, return-cached logic as
            // the other Get…Handler methods.
            if (cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_ == null)
                cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultClose_Ltordador_CBVaultVaultCloseEvent_));
            return cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_;
        }

        static void n_VaultClose_Ltordador_CBVaultVaultCloseEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer leaves ownership of native__this with the Java caller.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultCloseEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultClose (e);
        }

        /// <summary>
        /// A subclass that overrides VaultClose receives the close event from Java through
        /// n_VaultClose.
        /// </summary>
        [Register ("vaultClose", "(Ltordador/CBVaultVaultCloseEvent;)V", "GetVaultClose_Ltordador_CBVaultVaultCloseEvent_Handler")]
        public virtual unsafe void VaultClose (CBVaultVaultCloseEvent p0)
        {
            const string id = "vaultClose.(Ltordador/CBVaultVaultCloseEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // The Java vaultClose method is found from the id string through the shared method
                // cache.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultDelete_Ltordador_CBVaultVaultDeleteEvent_Handler ()
        {
            // Connector for vaultDelete; its delegate is cached in
            // cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_.
            if (cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_ == null)
                cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultDelete_Ltordador_CBVaultVaultDeleteEvent_));
            return cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_;
        }

        static void n_VaultDelete_Ltordador_CBVaultVaultDeleteEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The peer returned here is the same C# object the app created, because the Java
            // object was created through that object's constructor.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultDeleteEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultDelete (e);
        }

        /// <summary>
        /// The event object carries the delete request into C#; its JNI type must match the class
        /// given in the signature.
        /// </summary>
        [Register ("vaultDelete", "(Ltordador/CBVaultVaultDeleteEvent;)V", "GetVaultDelete_Ltordador_CBVaultVaultDeleteEvent_Handler")]
        public virtual unsafe void VaultDelete (CBVaultVaultDeleteEvent p0)
        {
            const string id = "vaultDelete.(Ltordador/CBVaultVaultDeleteEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Calling base from a VaultDelete override reaches this line and forwards the
                // event to Java.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultFlush_Ltordador_CBVaultVaultFlushEvent_Handler ()
        {
            // Connector for vaultFlush, created when first requested and cached afterward.
            if (cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_ == null)
                cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultFlush_Ltordador_CBVaultVaultFlushEvent_));
            return cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_;
        }

        static void n_VaultFlush_Ltordador_CBVaultVaultFlushEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Resolves the Java listener to the C# subclass instance that will handle the flush.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultFlushEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultFlush (e);
        }

        /// <summary>
        /// Registers the binding between the Java vaultFlush method and this virtual method.
        /// </summary>
        [Register ("vaultFlush", "(Ltordador/CBVaultVaultFlushEvent;)V", "GetVaultFlush_Ltordador_CBVaultVaultFlushEvent_Handler")]
        public virtual unsafe void VaultFlush (CBVaultVaultFlushEvent p0)
        {
            const string id = "vaultFlush.(Ltordador/CBVaultVaultFlushEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Invokes Java vaultFlush with the event handle, dispatched virtually or
                // nonvirtually as described for the other methods.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_Handler ()
        {
            // Connector for vaultGetParentSize; the delegate it returns is what JNI registers as
            // the native callback.
            if (cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ == null)
                cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_));
            return cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_;
        }

        static void n_VaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The first step of every callback: turn native__this into its C# listener.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultGetParentSizeEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultGetParentSize (e);
        }

        /// <summary>
        /// One-argument void signature, like all the other events; the only value exchanged is the
        /// event object.
        /// </summary>
        [Register ("vaultGetParentSize", "(Ltordador/CBVaultVaultGetParentSizeEvent;)V", "GetVaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_Handler")]
        public virtual unsafe void VaultGetParentSize (CBVaultVaultGetParentSizeEvent p0)
        {
            const string id = "vaultGetParentSize.(Ltordador/CBVaultVaultGetParentSizeEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Forwards vaultGetParentSize to Java with the same argument handling as every
                // other event method.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_Handler ()
        {
            // Connector for vaultGetSize, cached in
            // cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_.
            if (cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ == null)
                cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_));
            return cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_;
        }

        static void n_VaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Wraps the Java listener reference without taking ownership of it.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultGetSizeEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultGetSize (e);
        }

        /// <summary>
        /// The Register attribute connects the Java vaultGetSize callback to this override point.
        /// </summary>
        [Register ("vaultGetSize", "(Ltordador/CBVaultVaultGetSizeEvent;)V", "GetVaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_Handler")]
        public virtual unsafe void VaultGetSize (CBVaultVaultGetSizeEvent p0)
        {
            const string id = "vaultGetSize.(Ltordador/CBVaultVaultGetSizeEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Invokes Java vaultGetSize; the result, if any, travels through the event object,
                // because the call returns void.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultOpen_Ltordador_CBVaultVaultOpenEvent_Handler ()
        {
            // Connector for vaultOpen; like the others, it hands JNI the cached delegate.
            if (cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_ == null)
                cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultOpen_Ltordador_CBVaultVaultOpenEvent_));
            return cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_;
        }

        static void n_VaultOpen_Ltordador_CBVaultVaultOpenEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Maps the listener reference to its C# peer before the open event is dispatched.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultOpenEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultOpen (e);
        }

        /// <summary>
        /// A subclass overriding VaultOpen receives every vaultOpen call that Java makes on its
        /// instance.
        /// </summary>
        [Register ("vaultOpen", "(Ltordador/CBVaultVaultOpenEvent;)V", "GetVaultOpen_Ltordador_CBVaultVaultOpenEvent_Handler")]
        public virtual unsafe void VaultOpen (CBVaultVaultOpenEvent p0)
        {
            const string id = "vaultOpen.(Ltordador/CBVaultVaultOpenEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Calls Java vaultOpen with the event handle, or with null when p0 is null.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultRead_Ltordador_CBVaultVaultReadEvent_Handler ()
        {
            // Connector for vaultRead, built only when the field is still null.
            if (cb_vaultRead_Ltordador_CBVaultVaultReadEvent_ == null)
                cb_vaultRead_Ltordador_CBVaultVaultReadEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultRead_Ltordador_CBVaultVaultReadEvent_));
            return cb_vaultRead_Ltordador_CBVaultVaultReadEvent_;
        }

        static void n_VaultRead_Ltordador_CBVaultVaultReadEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The same lookup that every n_ method performs, here for vaultRead callbacks.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultReadEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultRead (e);
        }

        /// <summary>
        /// Binds vaultRead with its one-event, void-returning signature.
        /// </summary>
        [Register ("vaultRead", "(Ltordador/CBVaultVaultReadEvent;)V", "GetVaultRead_Ltordador_CBVaultVaultReadEvent_Handler")]
        public virtual unsafe void VaultRead (CBVaultVaultReadEvent p0)
        {
            const string id = "vaultRead.(Ltordador/CBVaultVaultReadEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Forwards to Java vaultRead; GC.KeepAlive in finally keeps the wrapper alive
                // until this returns.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_Handler ()
        {
            // Connector for vaultSetSize, cached after its first creation.
            if (cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ == null)
                cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_));
            return cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_;
        }

        static void n_VaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Resolves the listener that will receive the vaultSetSize event.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultSetSizeEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultSetSize (e);
        }

        /// <summary>
        /// Overriding VaultSetSize routes resize events from Java into C#.
        /// </summary>
        [Register ("vaultSetSize", "(Ltordador/CBVaultVaultSetSizeEvent;)V", "GetVaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_Handler")]
        public virtual unsafe void VaultSetSize (CBVaultVaultSetSizeEvent p0)
        {
            const string id = "vaultSetSize.(Ltordador/CBVaultVaultSetSizeEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Calls Java vaultSetSize; the id string's signature must match the one in the
                // attribute above.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetVaultWrite_Ltordador_CBVaultVaultWriteEvent_Handler ()
        {
            // Connector for vaultWrite, the last of the twenty; it fills
            // cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_ once.
            if (cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_ == null)
                cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_VaultWrite_Ltordador_CBVaultVaultWriteEvent_));
            return cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_;
        }

        static void n_VaultWrite_Ltordador_CBVaultVaultWriteEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Turns native__this into the C# listener; DoNotTransfer keeps the JNI reference with
            // Java.
            var listener = Java.Lang.Object.GetObject<DefaultCBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var e = Java.Lang.Object.GetObject<CBVaultVaultWriteEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            listener.VaultWrite (e);
        }

        /// <summary>
        /// Binds the vaultWrite callback; this is the final event registered on the class.
        /// </summary>
        [Register ("vaultWrite", "(Ltordador/CBVaultVaultWriteEvent;)V", "GetVaultWrite_Ltordador_CBVaultVaultWriteEvent_Handler")]
        public virtual unsafe void VaultWrite (CBVaultVaultWriteEvent p0)
        {
            const string id = "vaultWrite.(Ltordador/CBVaultVaultWriteEvent;)V";
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // Forwards to Java vaultWrite with the event handle, as every event method here
                // does.
                _members.InstanceMethods.InvokeVirtualVoidMethod (id, this, args);
            } finally {
                GC.KeepAlive (p0);
            }
        }
    }
}
