/*
 * Wraps a Java object that implements the Java listener interface registered as
 * tordador/CBVaultEventListener, so managed code can hold and call it as an
 * ICBVaultEventListener, and supplies the static entry points through which Java calls reach a
 * managed listener. In the managed-to-Java direction each public method looks up its Java method
 * ID once against the wrapped object's own class, puts the single event argument into a one-slot
 * JValue array and makes a void JNI call. In the Java-to-managed direction each static n_ method
 * resolves the managed objects for the listener and the event and calls the matching interface
 * method. The global class reference made in the constructor is the state every ID lookup depends
 * on, so calls belong between construction and Dispose.
 */
using System;
using Android.Runtime;

namespace Tordador
{
	/// <summary>
	/// Maps this type to the Java type tordador/CBVaultEventListener; DoNotGenerateAcw=true means
	/// no Java callable wrapper class is produced for it, because it only wraps Java objects that
	/// already exist.
	/// </summary>
	[global::Android.Runtime.Register ("tordador/CBVaultEventListener", DoNotGenerateAcw=true)]
	internal class ICBVaultEventListenerInvoker : global::Java.Lang.Object, ICBVaultEventListener {
		/// <summary>
		/// Shared by every instance: it pairs the Java type name with this managed type, and
		/// java_class_ref, JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("tordador/CBVaultEventListener", typeof (ICBVaultEventListenerInvoker));

		/// <summary>
		/// The class of the interface itself, used only by Validate for the instance check; this is
		/// not the same as class_ref, which is the concrete class of one wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// JNI global reference to the runtime class of the wrapped object, created in the
		/// constructor and released in Dispose; every GetMethodID call below resolves against it,
		/// so the IDs found belong to the implementing class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject with new so callers get the result typed as the interface;
		/// transfer says whether ownership of the caller's JNI handle passes to the returned
		/// wrapper.
		/// </summary>
		public static new ICBVaultEventListener? GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so the type check happens before
		/// Java.Lang.Object takes the handle; a handle whose object is not an instance of the
		/// interface throws InvalidCastException naming its real Java class, and a passing handle
		/// is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "tordador.CBVaultEventListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference only when one is held, then zeroes it so a second
		/// Dispose cannot delete it twice; base.Dispose runs last, so the class reference is
		/// released before the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate has already accepted the handle by the time this body runs, so Handle refers to
		/// an instance of the listener interface.
		/// </summary>
		public ICBVaultEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only within the current JNI frame;
			// promoting it to a global keeps it for the life of this wrapper and usable from other
			// threads, and deleting the local one at once stops the local reference table from
			// filling when many wrappers are built in one native frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java calls to dataCompress; it stays null until the first handler
		/// request and is then reused, and holding it in a static field keeps the delegate
		/// reachable while native code may still call through it.
		/// </summary>
		static Delegate? cb_dataCompress_Ltordador_CBVaultDataCompressEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only on the first call and returns that same instance afterwards;
		/// the cast to _JniMarshal_PPL_V compiles only because n_DataCompress takes three IntPtr
		/// values and returns void.
		/// </summary>
		static Delegate GetDataCompress_Ltordador_CBVaultDataCompressEvent_Handler ()
		{
			if (cb_dataCompress_Ltordador_CBVaultDataCompressEvent_ == null)
				cb_dataCompress_Ltordador_CBVaultDataCompressEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DataCompress_Ltordador_CBVaultDataCompressEvent_);
			return cb_dataCompress_Ltordador_CBVaultDataCompressEvent_;
		}

		/// <summary>
		/// Entry point for a Java call: jnienv is the calling thread's JNI environment,
		/// native__this the Java listener and native_p0 the event object.
		/// </summary>
		static void n_DataCompress_Ltordador_CBVaultDataCompressEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both lookups pass DoNotTransfer, so the JNI references stay owned by the Java caller
			// and are not deleted here; the trailing ! only silences the nullable warning and
			// performs no check.
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultDataCompressEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.DataCompress (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the Java method ID; IntPtr.Zero means it has not been looked up
		/// yet for this wrapper's class.
		/// </summary>
		IntPtr id_dataCompress_Ltordador_CBVaultDataCompressEvent_;
		public unsafe void DataCompress (Tordador.CBVaultDataCompressEvent p0)
		{
			// The descriptor reads as one parameter of object type
			// tordador/CBVaultDataCompressEvent (L...;) and a void return (V); it must match the
			// Java declaration exactly or the lookup fails.
			if (id_dataCompress_Ltordador_CBVaultDataCompressEvent_ == IntPtr.Zero)
				id_dataCompress_Ltordador_CBVaultDataCompressEvent_ = JNIEnv.GetMethodID (class_ref, "dataCompress", "(Ltordador/CBVaultDataCompressEvent;)V");
			// One JValue slot on the stack, freed when the method returns, so the call needs no
			// heap allocation; the pointer is why the method is marked unsafe.
			JValue* __args = stackalloc JValue [1];
			// The JValue carries p0's JNI handle, so the Java method receives the same Java event
			// object that p0 wraps, not a copy.
			__args [0] = new JValue (p0);
			// Invokes the method on Handle, the wrapped listener; because the ID was found on the
			// concrete class, the call reaches that class's implementation.
			JNIEnv.CallVoidMethod  (Handle, id_dataCompress_Ltordador_CBVaultDataCompressEvent_, __args);
		}

		/// <summary>
		/// Each event has its own static delegate field, so asking for the dataDecompress handler
		/// never creates the delegates for other events.
		/// </summary>
		static Delegate? cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_;
#pragma warning disable 0169
		static Delegate GetDataDecompress_Ltordador_CBVaultDataDecompressEvent_Handler ()
		{
			if (cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_ == null)
				cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DataDecompress_Ltordador_CBVaultDataDecompressEvent_);
			return cb_dataDecompress_Ltordador_CBVaultDataDecompressEvent_;
		}

		/// <summary>
		/// Same marshalling shape as the compress path; only the event class given to GetObject and
		/// the interface method called differ.
		/// </summary>
		static void n_DataDecompress_Ltordador_CBVaultDataDecompressEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultDataDecompressEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.DataDecompress (p0);
		}
#pragma warning restore 0169

		IntPtr id_dataDecompress_Ltordador_CBVaultDataDecompressEvent_;
		public unsafe void DataDecompress (Tordador.CBVaultDataDecompressEvent p0)
		{
			if (id_dataDecompress_Ltordador_CBVaultDataDecompressEvent_ == IntPtr.Zero)
				id_dataDecompress_Ltordador_CBVaultDataDecompressEvent_ = JNIEnv.GetMethodID (class_ref, "dataDecompress", "(Ltordador/CBVaultDataDecompressEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// CallVoidMethod is synchronous, so DataDecompress returns only after the Java handler
			// has finished with the event.
			JNIEnv.CallVoidMethod  (Handle, id_dataDecompress_Ltordador_CBVaultDataDecompressEvent_, __args);
		}

		/// <summary>
		/// Lazily filled like the other delegate caches; two threads asking at once may each create
		/// a delegate, and whichever assignment lands last is the one kept.
		/// </summary>
		static Delegate? cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_;
#pragma warning disable 0169
		static Delegate GetDataDecrypt_Ltordador_CBVaultDataDecryptEvent_Handler ()
		{
			if (cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_ == null)
				cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DataDecrypt_Ltordador_CBVaultDataDecryptEvent_);
			return cb_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_;
		}

		static void n_DataDecrypt_Ltordador_CBVaultDataDecryptEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultDataDecryptEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.DataDecrypt (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID caches are instance fields, not static, because class_ref differs per wrapped object:
		/// two wrappers around different implementing classes each keep IDs found on their own
		/// class.
		/// </summary>
		IntPtr id_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_;
		public unsafe void DataDecrypt (Tordador.CBVaultDataDecryptEvent p0)
		{
			if (id_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_ == IntPtr.Zero)
				id_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_ = JNIEnv.GetMethodID (class_ref, "dataDecrypt", "(Ltordador/CBVaultDataDecryptEvent;)V");
			JValue* __args = stackalloc JValue [1];
			// The event is passed through as-is; nothing in this wrapper reads, checks or changes
			// its contents before the Java handler sees it.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_dataDecrypt_Ltordador_CBVaultDataDecryptEvent_, __args);
		}

		static Delegate? cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_;
#pragma warning disable 0169
		static Delegate GetDataEncrypt_Ltordador_CBVaultDataEncryptEvent_Handler ()
		{
			if (cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_ == null)
				cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DataEncrypt_Ltordador_CBVaultDataEncryptEvent_);
			return cb_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_;
		}

		/// <summary>
		/// Resolves the event wrapper before calling DataEncrypt, so the managed handler always
		/// receives a CBVaultDataEncryptEvent view of the Java object passed in.
		/// </summary>
		static void n_DataEncrypt_Ltordador_CBVaultDataEncryptEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultDataEncryptEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.DataEncrypt (p0);
		}
#pragma warning restore 0169

		IntPtr id_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_;
		/// <summary>
		/// The Java method returns void (the trailing V in the descriptor), so any outcome of
		/// handling has to travel through the event object or through other side effects.
		/// </summary>
		public unsafe void DataEncrypt (Tordador.CBVaultDataEncryptEvent p0)
		{
			if (id_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_ == IntPtr.Zero)
				id_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_ = JNIEnv.GetMethodID (class_ref, "dataEncrypt", "(Ltordador/CBVaultDataEncryptEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_dataEncrypt_Ltordador_CBVaultDataEncryptEvent_, __args);
		}

		static Delegate? cb_error_Ltordador_CBVaultErrorEvent_;
#pragma warning disable 0169
		static Delegate GetError_Ltordador_CBVaultErrorEvent_Handler ()
		{
			if (cb_error_Ltordador_CBVaultErrorEvent_ == null)
				cb_error_Ltordador_CBVaultErrorEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Error_Ltordador_CBVaultErrorEvent_);
			return cb_error_Ltordador_CBVaultErrorEvent_;
		}

		/// <summary>
		/// Error events arrive through the same marshalling shape as every other event; this
		/// wrapper does nothing special for them beyond choosing the error method and event class.
		/// </summary>
		static void n_Error_Ltordador_CBVaultErrorEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultErrorEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Error (p0);
		}
#pragma warning restore 0169

		IntPtr id_error_Ltordador_CBVaultErrorEvent_;
		public unsafe void Error (Tordador.CBVaultErrorEvent p0)
		{
			// Java method name error paired with parameter type tordador/CBVaultErrorEvent; both
			// parts of the descriptor take part in finding the method.
			if (id_error_Ltordador_CBVaultErrorEvent_ == IntPtr.Zero)
				id_error_Ltordador_CBVaultErrorEvent_ = JNIEnv.GetMethodID (class_ref, "error", "(Ltordador/CBVaultErrorEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_error_Ltordador_CBVaultErrorEvent_, __args);
		}

		/// <summary>
		/// Delegate cache for the after-copy callback, kept apart from the before-copy cache just
		/// below.
		/// </summary>
		static Delegate? cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_;
#pragma warning disable 0169
		static Delegate GetFileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_Handler ()
		{
			if (cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ == null)
				cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_);
			return cb_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_;
		}

		/// <summary>
		/// Java reports the finished copy step here; the managed FileAfterCopy runs on the thread
		/// that made the Java call.
		/// </summary>
		static void n_FileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultFileAfterCopyEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.FileAfterCopy (p0);
		}
#pragma warning restore 0169

		IntPtr id_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_;
		public unsafe void FileAfterCopy (Tordador.CBVaultFileAfterCopyEvent p0)
		{
			if (id_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ == IntPtr.Zero)
				id_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_ = JNIEnv.GetMethodID (class_ref, "fileAfterCopy", "(Ltordador/CBVaultFileAfterCopyEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_fileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_, __args);
		}

		/// <summary>
		/// Before-copy and after-copy are separate Java methods with separate delegates and IDs;
		/// the wrapper keeps no link between a before event and its matching after event, so any
		/// pairing is left to the handlers.
		/// </summary>
		static Delegate? cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_;
#pragma warning disable 0169
		static Delegate GetFileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_Handler ()
		{
			if (cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ == null)
				cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_);
			return cb_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_;
		}

		static void n_FileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultFileBeforeCopyEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.FileBeforeCopy (p0);
		}
#pragma warning restore 0169

		IntPtr id_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_;
		/// <summary>
		/// Forwards the before-copy step to the Java listener; like every forwarder here it blocks
		/// until the Java method returns.
		/// </summary>
		public unsafe void FileBeforeCopy (Tordador.CBVaultFileBeforeCopyEvent p0)
		{
			if (id_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ == IntPtr.Zero)
				id_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_ = JNIEnv.GetMethodID (class_ref, "fileBeforeCopy", "(Ltordador/CBVaultFileBeforeCopyEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_fileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_, __args);
		}

		static Delegate? cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_;
#pragma warning disable 0169
		static Delegate GetFilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_Handler ()
		{
			if (cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ == null)
				cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_);
			return cb_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_;
		}

		/// <summary>
		/// A password request from Java lands here and goes to the managed FilePasswordNeeded with
		/// the Java event object wrapped, not copied, so values set on it reach the Java side.
		/// </summary>
		static void n_FilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultFilePasswordNeededEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.FilePasswordNeeded (p0);
		}
#pragma warning restore 0169

		IntPtr id_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_;
		/// <summary>
		/// The call is synchronous: CallVoidMethod returns only after the Java handler finishes, so
		/// anything that handler stores in the event object is in place when this method returns.
		/// </summary>
		public unsafe void FilePasswordNeeded (Tordador.CBVaultFilePasswordNeededEvent p0)
		{
			if (id_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ == IntPtr.Zero)
				id_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_ = JNIEnv.GetMethodID (class_ref, "filePasswordNeeded", "(Ltordador/CBVaultFilePasswordNeededEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_filePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_, __args);
		}

		static Delegate? cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_;
#pragma warning disable 0169
		static Delegate GetHashCalculate_Ltordador_CBVaultHashCalculateEvent_Handler ()
		{
			if (cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_ == null)
				cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HashCalculate_Ltordador_CBVaultHashCalculateEvent_);
			return cb_hashCalculate_Ltordador_CBVaultHashCalculateEvent_;
		}

		/// <summary>
		/// Runs on whichever thread Java calls from; jnienv belongs to that thread and is used only
		/// for resolving the listener here.
		/// </summary>
		static void n_HashCalculate_Ltordador_CBVaultHashCalculateEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultHashCalculateEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.HashCalculate (p0);
		}
#pragma warning restore 0169

		IntPtr id_hashCalculate_Ltordador_CBVaultHashCalculateEvent_;
		/// <summary>
		/// The first HashCalculate call on a wrapper pays for GetMethodID; later calls only compare
		/// the cached ID with zero.
		/// </summary>
		public unsafe void HashCalculate (Tordador.CBVaultHashCalculateEvent p0)
		{
			if (id_hashCalculate_Ltordador_CBVaultHashCalculateEvent_ == IntPtr.Zero)
				id_hashCalculate_Ltordador_CBVaultHashCalculateEvent_ = JNIEnv.GetMethodID (class_ref, "hashCalculate", "(Ltordador/CBVaultHashCalculateEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_hashCalculate_Ltordador_CBVaultHashCalculateEvent_, __args);
		}

		static Delegate? cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_;
#pragma warning disable 0169
		static Delegate GetKeyDerive_Ltordador_CBVaultKeyDeriveEvent_Handler ()
		{
			if (cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_ == null)
				cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_KeyDerive_Ltordador_CBVaultKeyDeriveEvent_);
			return cb_keyDerive_Ltordador_CBVaultKeyDeriveEvent_;
		}

		/// <summary>
		/// Key derivation requests are resolved and forwarded the same way; the wrapper adds no
		/// state between successive calls.
		/// </summary>
		static void n_KeyDerive_Ltordador_CBVaultKeyDeriveEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultKeyDeriveEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.KeyDerive (p0);
		}
#pragma warning restore 0169

		IntPtr id_keyDerive_Ltordador_CBVaultKeyDeriveEvent_;
		/// <summary>
		/// Nothing here validates p0; whatever event reference the managed caller supplies is
		/// handed to Java as it stands.
		/// </summary>
		public unsafe void KeyDerive (Tordador.CBVaultKeyDeriveEvent p0)
		{
			if (id_keyDerive_Ltordador_CBVaultKeyDeriveEvent_ == IntPtr.Zero)
				id_keyDerive_Ltordador_CBVaultKeyDeriveEvent_ = JNIEnv.GetMethodID (class_ref, "keyDerive", "(Ltordador/CBVaultKeyDeriveEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_keyDerive_Ltordador_CBVaultKeyDeriveEvent_, __args);
		}

		/// <summary>
		/// Progress callbacks may arrive often, so reusing one cached delegate avoids building a
		/// new wrapper per report.
		/// </summary>
		static Delegate? cb_progress_Ltordador_CBVaultProgressEvent_;
#pragma warning disable 0169
		static Delegate GetProgress_Ltordador_CBVaultProgressEvent_Handler ()
		{
			if (cb_progress_Ltordador_CBVaultProgressEvent_ == null)
				cb_progress_Ltordador_CBVaultProgressEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Progress_Ltordador_CBVaultProgressEvent_);
			return cb_progress_Ltordador_CBVaultProgressEvent_;
		}

		/// <summary>
		/// Each Java progress report resolves its own CBVaultProgressEvent wrapper for the event
		/// object passed in that call.
		/// </summary>
		static void n_Progress_Ltordador_CBVaultProgressEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultProgressEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Progress (p0);
		}
#pragma warning restore 0169

		IntPtr id_progress_Ltordador_CBVaultProgressEvent_;
		/// <summary>
		/// Frequent progress calls reuse the cached method ID, so after the first call each one
		/// costs just the argument setup and the JNI call.
		/// </summary>
		public unsafe void Progress (Tordador.CBVaultProgressEvent p0)
		{
			if (id_progress_Ltordador_CBVaultProgressEvent_ == IntPtr.Zero)
				id_progress_Ltordador_CBVaultProgressEvent_ = JNIEnv.GetMethodID (class_ref, "progress", "(Ltordador/CBVaultProgressEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_progress_Ltordador_CBVaultProgressEvent_, __args);
		}

		static Delegate? cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_;
#pragma warning disable 0169
		static Delegate GetVaultClose_Ltordador_CBVaultVaultCloseEvent_Handler ()
		{
			if (cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_ == null)
				cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultClose_Ltordador_CBVaultVaultCloseEvent_);
			return cb_vaultClose_Ltordador_CBVaultVaultCloseEvent_;
		}

		/// <summary>
		/// Close notifications from Java pass straight to the managed VaultClose; disposing this
		/// wrapper is separate and is not triggered by this event.
		/// </summary>
		static void n_VaultClose_Ltordador_CBVaultVaultCloseEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultCloseEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultClose (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultClose_Ltordador_CBVaultVaultCloseEvent_;
		/// <summary>
		/// Forwarding a close event does not release class_ref or the wrapped handle; the wrapper
		/// stays usable until Dispose.
		/// </summary>
		public unsafe void VaultClose (Tordador.CBVaultVaultCloseEvent p0)
		{
			if (id_vaultClose_Ltordador_CBVaultVaultCloseEvent_ == IntPtr.Zero)
				id_vaultClose_Ltordador_CBVaultVaultCloseEvent_ = JNIEnv.GetMethodID (class_ref, "vaultClose", "(Ltordador/CBVaultVaultCloseEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultClose_Ltordador_CBVaultVaultCloseEvent_, __args);
		}

		static Delegate? cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_;
#pragma warning disable 0169
		static Delegate GetVaultDelete_Ltordador_CBVaultVaultDeleteEvent_Handler ()
		{
			if (cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_ == null)
				cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultDelete_Ltordador_CBVaultVaultDeleteEvent_);
			return cb_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_;
		}

		/// <summary>
		/// Delete events use the same resolve-then-call path; nothing here checks whether other
		/// events came first.
		/// </summary>
		static void n_VaultDelete_Ltordador_CBVaultVaultDeleteEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultDeleteEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultDelete (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_;
		/// <summary>
		/// The descriptor names tordador/CBVaultVaultDeleteEvent, so only a Java method declared
		/// with exactly that parameter type matches.
		/// </summary>
		public unsafe void VaultDelete (Tordador.CBVaultVaultDeleteEvent p0)
		{
			if (id_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_ == IntPtr.Zero)
				id_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_ = JNIEnv.GetMethodID (class_ref, "vaultDelete", "(Ltordador/CBVaultVaultDeleteEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultDelete_Ltordador_CBVaultVaultDeleteEvent_, __args);
		}

		static Delegate? cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_;
#pragma warning disable 0169
		static Delegate GetVaultFlush_Ltordador_CBVaultVaultFlushEvent_Handler ()
		{
			if (cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_ == null)
				cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultFlush_Ltordador_CBVaultVaultFlushEvent_);
			return cb_vaultFlush_Ltordador_CBVaultVaultFlushEvent_;
		}

		/// <summary>
		/// Flush requests from Java are forwarded with the event wrapper; the managed handler
		/// decides what flushing means.
		/// </summary>
		static void n_VaultFlush_Ltordador_CBVaultVaultFlushEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultFlushEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultFlush (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultFlush_Ltordador_CBVaultVaultFlushEvent_;
		/// <summary>
		/// Looks up vaultFlush once per wrapper and then calls it synchronously on the wrapped
		/// listener.
		/// </summary>
		public unsafe void VaultFlush (Tordador.CBVaultVaultFlushEvent p0)
		{
			if (id_vaultFlush_Ltordador_CBVaultVaultFlushEvent_ == IntPtr.Zero)
				id_vaultFlush_Ltordador_CBVaultVaultFlushEvent_ = JNIEnv.GetMethodID (class_ref, "vaultFlush", "(Ltordador/CBVaultVaultFlushEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultFlush_Ltordador_CBVaultVaultFlushEvent_, __args);
		}

		/// <summary>
		/// Parent-size and size requests each have their own delegate and method ID, so a handler
		/// for one is never reached through the other.
		/// </summary>
		static Delegate? cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_;
#pragma warning disable 0169
		static Delegate GetVaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_Handler ()
		{
			if (cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ == null)
				cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_);
			return cb_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_;
		}

		/// <summary>
		/// Resolves the event as CBVaultVaultGetParentSizeEvent; any size the managed handler
		/// reports must be placed on that event object.
		/// </summary>
		static void n_VaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultGetParentSizeEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultGetParentSize (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_;
		public unsafe void VaultGetParentSize (Tordador.CBVaultVaultGetParentSizeEvent p0)
		{
			if (id_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ == IntPtr.Zero)
				id_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_ = JNIEnv.GetMethodID (class_ref, "vaultGetParentSize", "(Ltordador/CBVaultVaultGetParentSizeEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_, __args);
		}

		/// <summary>
		/// Distinct from the parent-size cache above; the two differ only in Java method name and
		/// event class.
		/// </summary>
		static Delegate? cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_;
#pragma warning disable 0169
		static Delegate GetVaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_Handler ()
		{
			if (cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ == null)
				cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_);
			return cb_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_;
		}

		static void n_VaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultGetSizeEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultGetSize (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_;
		/// <summary>
		/// The void return means the requested size cannot come back as a return value; the Java
		/// handler has to place it on the event object p0 wraps.
		/// </summary>
		public unsafe void VaultGetSize (Tordador.CBVaultVaultGetSizeEvent p0)
		{
			if (id_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ == IntPtr.Zero)
				id_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_ = JNIEnv.GetMethodID (class_ref, "vaultGetSize", "(Ltordador/CBVaultVaultGetSizeEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_, __args);
		}

		static Delegate? cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_;
#pragma warning disable 0169
		static Delegate GetVaultOpen_Ltordador_CBVaultVaultOpenEvent_Handler ()
		{
			if (cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_ == null)
				cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultOpen_Ltordador_CBVaultVaultOpenEvent_);
			return cb_vaultOpen_Ltordador_CBVaultVaultOpenEvent_;
		}

		/// <summary>
		/// Open requests follow the shared pattern: resolve the listener peer, resolve the event
		/// wrapper, call VaultOpen.
		/// </summary>
		static void n_VaultOpen_Ltordador_CBVaultVaultOpenEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultOpenEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultOpen (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultOpen_Ltordador_CBVaultVaultOpenEvent_;
		/// <summary>
		/// Calling this before the constructor completes is not possible, so class_ref is always
		/// set for the first lookup unless Dispose has already run.
		/// </summary>
		public unsafe void VaultOpen (Tordador.CBVaultVaultOpenEvent p0)
		{
			if (id_vaultOpen_Ltordador_CBVaultVaultOpenEvent_ == IntPtr.Zero)
				id_vaultOpen_Ltordador_CBVaultVaultOpenEvent_ = JNIEnv.GetMethodID (class_ref, "vaultOpen", "(Ltordador/CBVaultVaultOpenEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultOpen_Ltordador_CBVaultVaultOpenEvent_, __args);
		}

		static Delegate? cb_vaultRead_Ltordador_CBVaultVaultReadEvent_;
#pragma warning disable 0169
		static Delegate GetVaultRead_Ltordador_CBVaultVaultReadEvent_Handler ()
		{
			if (cb_vaultRead_Ltordador_CBVaultVaultReadEvent_ == null)
				cb_vaultRead_Ltordador_CBVaultVaultReadEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultRead_Ltordador_CBVaultVaultReadEvent_);
			return cb_vaultRead_Ltordador_CBVaultVaultReadEvent_;
		}

		/// <summary>
		/// Read requests from Java reach the managed VaultRead with the Java event object wrapped
		/// rather than copied.
		/// </summary>
		static void n_VaultRead_Ltordador_CBVaultVaultReadEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultReadEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultRead (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultRead_Ltordador_CBVaultVaultReadEvent_;
		/// <summary>
		/// The descriptor (Ltordador/CBVaultVaultReadEvent;)V: one object parameter of the read
		/// event class and a void return.
		/// </summary>
		public unsafe void VaultRead (Tordador.CBVaultVaultReadEvent p0)
		{
			if (id_vaultRead_Ltordador_CBVaultVaultReadEvent_ == IntPtr.Zero)
				id_vaultRead_Ltordador_CBVaultVaultReadEvent_ = JNIEnv.GetMethodID (class_ref, "vaultRead", "(Ltordador/CBVaultVaultReadEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultRead_Ltordador_CBVaultVaultReadEvent_, __args);
		}

		static Delegate? cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_;
#pragma warning disable 0169
		static Delegate GetVaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_Handler ()
		{
			if (cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ == null)
				cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_);
			return cb_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_;
		}

		/// <summary>
		/// Resize requests are forwarded unchanged; this wrapper neither checks nor caches the size
		/// carried by the event.
		/// </summary>
		static void n_VaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultSetSizeEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultSetSize (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_;
		/// <summary>
		/// Forwards the set-size event to the Java listener and blocks until that handler returns.
		/// </summary>
		public unsafe void VaultSetSize (Tordador.CBVaultVaultSetSizeEvent p0)
		{
			if (id_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ == IntPtr.Zero)
				id_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_ = JNIEnv.GetMethodID (class_ref, "vaultSetSize", "(Ltordador/CBVaultVaultSetSizeEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_, __args);
		}

		static Delegate? cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_;
#pragma warning disable 0169
		static Delegate GetVaultWrite_Ltordador_CBVaultVaultWriteEvent_Handler ()
		{
			if (cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_ == null)
				cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VaultWrite_Ltordador_CBVaultVaultWriteEvent_);
			return cb_vaultWrite_Ltordador_CBVaultVaultWriteEvent_;
		}

		/// <summary>
		/// Last of the Java entry points; like the others it resolves both references with
		/// DoNotTransfer and leaves their release to the Java caller.
		/// </summary>
		static void n_VaultWrite_Ltordador_CBVaultVaultWriteEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Tordador.ICBVaultEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Tordador.CBVaultVaultWriteEvent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.VaultWrite (p0);
		}
#pragma warning restore 0169

		IntPtr id_vaultWrite_Ltordador_CBVaultVaultWriteEvent_;
		/// <summary>
		/// Same three steps as every forwarder: find the vaultWrite ID once per wrapper, put p0's
		/// handle in a one-slot argument array, and make a synchronous void call on the wrapped
		/// listener.
		/// </summary>
		public unsafe void VaultWrite (Tordador.CBVaultVaultWriteEvent p0)
		{
			if (id_vaultWrite_Ltordador_CBVaultVaultWriteEvent_ == IntPtr.Zero)
				id_vaultWrite_Ltordador_CBVaultVaultWriteEvent_ = JNIEnv.GetMethodID (class_ref, "vaultWrite", "(Ltordador/CBVaultVaultWriteEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_vaultWrite_Ltordador_CBVaultVaultWriteEvent_, __args);
		}
	}
}
