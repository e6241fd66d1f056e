namespace callback.TordaDor
{
	using System;
	using System.IO;
	using System.Security;
	using System.Security.Cryptography;
	using System.Security.Permissions;
	using VaultInterop;
	using IoCore;

/// <summary>
/// Numeric values cross the native boundary, so existing members must keep their values.
/// </summary>
public enum CBVaultDriveSerializeEvents 
	// Vault drive event handling options
{
	/// <summary>
	/// Handlers may run concurrently in this mode, so any state they share must be synchronized.
	/// </summary>
	seOnMultipleThreads = 0, // Events will be fired on multiple threads simulaneously.
	/// <summary>
	/// Handlers run one at a time on a single thread, so a handler that blocks delays every later
	/// event.
	/// </summary>
	seOnOneWorkerThread = 1, // Events are serialized and fired on a single worker thread.
}

}

namespace VaultInterop
{
	using System;
	using System.IO;
	using System.Security.Permissions;
	using callback.TordaDor;
	using IoCore;
	
	/// <summary>
	/// Lets a lambda transform a value of any type; callers must cast the result back to the
	/// expected type.
	/// </summary>
	internal delegate object ObjectConverter(object o); // A general delegate for lambda expressions, passing the lambda argument explicitly.
	
	/// <summary>
	/// Native engine entry point for all events; event_id selects the event and param holds cparam
	/// slots with byte lengths in cbparam, so both arrays must have at least cparam entries.
	/// </summary>
	internal unsafe delegate int EventCallback(System.IntPtr pObj, int event_id, int cparam, System.IntPtr* param, int* cbparam); // CBVault "C"-style event delegate
	
	/// <summary>
	/// Same native signature as EventCallback. Keeping the two delegate types separate lets each be
	/// passed to native code independently of the other.
	/// </summary>
	internal unsafe delegate int ObjectEventCallback(System.IntPtr pObj, int event_id, int cparam, System.IntPtr* param, int* cbparam);
	
	/// <summary>Defines the values for the buttons displayed on a message.</summary>
	public enum DialogButtons
	{
		OK = 0,                              // The message box shows an OK button.
		OKCancel = 1,                        // The message box shows OK and Cancel buttons.
		AbortRetryIgnore = 2,                // The message box shows Abort, Retry, and Ignore buttons.
		YesNoCancel = 3,                     // The message box shows Yes, No, and Cancel buttons.
		YesNo = 4,                           // The message box shows Yes and No buttons.
		RetryCancel = 5                      // The message box shows Retry and Cancel buttons.
	}

	/// <summary>Contains values specifying which button the user clicked on a message box.</summary>
	public enum DialogAnswer
	{
		None = 0,                            // No selection.
		OK = 1,                              // The OK button was clicked
		Cancel = 2,                          // The Cancel button was clicked.
		Abort = 3,                           // The Abort button was clicked.
		Retry = 4,                           // The Retry button was clicked.
		Ignore = 5,                          // The Ignore button was clicked.
		Yes = 6,                             // The Yes button was clicked.
		No = 7                               // The No button was clicked.
	}

	/// <summary>
	/// Receives error information either as a code with text or as a bare code.
	/// </summary>
	public interface IVaultNotifier
	{
		void ReportMessage(int code, string message);
		void ReportCode(int code);
	}

	/// <summary>
	/// Streams hash input: WriteBytes appends buffer[offset..offset+count), and ReadBytes and
	/// GetSize report the accumulated data.
	/// </summary>
	internal interface IVaultStream
	{
		void WriteBytes(byte[] buffer, int offset, int count);
		byte[] ReadBytes();
		long GetSize();
	}

	/// <summary>An internal interface which defines methods for firing events.</summary>
	internal unsafe interface IVaultDriveEventSink
	{
		// Fires the DataCompress event
		void FireDataCompress(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the DataDecompress event
		void FireDataDecompress(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the DataDecrypt event
		void FireDataDecrypt(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the DataEncrypt event
		void FireDataEncrypt(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the Ejected event
		void FireEjected(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the Error event
		void FireError(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the FileAccess event
		void FireFileAccess(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the FileAfterCopy event
		void FireFileAfterCopy(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the FileBeforeCopy event
		void FireFileBeforeCopy(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the FilePasswordNeeded event
		void FireFilePasswordNeeded(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the HashCalculate event
		void FireHashCalculate(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the KeyDerive event
		void FireKeyDerive(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the Progress event
		void FireProgress(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultClose event
		void FireVaultClose(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultDelete event
		void FireVaultDelete(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultFlush event
		void FireVaultFlush(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultGetParentSize event
		void FireVaultGetParentSize(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultGetSize event
		void FireVaultGetSize(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultOpen event
		void FireVaultOpen(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultRead event
		void FireVaultRead(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultSetSize event
		void FireVaultSetSize(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the VaultWrite event
		void FireVaultWrite(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the WorkerThreadCreation event
		void FireWorkerThreadCreation(int cparam, System.IntPtr* param, int* cbparam);
		// Fires the WorkerThreadTermination event
		void FireWorkerThreadTermination(int cparam, System.IntPtr* param, int* cbparam);
	}

	/// <summary>
	/// Covers the events of the file-level vault; it omits Ejected, FileAccess and the worker
	/// thread events that IVaultDriveEventSink declares, so code firing those must go through the
	/// drive sink.
	/// </summary>
	internal unsafe interface IVaultFileEventSink {
		void FireDataCompress(int cparam, System.IntPtr* param, int* cbparam);
		void FireDataDecompress(int cparam, System.IntPtr* param, int* cbparam);
		void FireDataDecrypt(int cparam, System.IntPtr* param, int* cbparam);
		void FireDataEncrypt(int cparam, System.IntPtr* param, int* cbparam);
		void FireError(int cparam, System.IntPtr* param, int* cbparam);
		void FireFileAfterCopy(int cparam, System.IntPtr* param, int* cbparam);
		void FireFileBeforeCopy(int cparam, System.IntPtr* param, int* cbparam);
		void FireFilePasswordNeeded(int cparam, System.IntPtr* param, int* cbparam);
		void FireHashCalculate(int cparam, System.IntPtr* param, int* cbparam);
		void FireKeyDerive(int cparam, System.IntPtr* param, int* cbparam);
		void FireProgress(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultClose(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultDelete(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultFlush(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultGetParentSize(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultGetSize(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultOpen(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultRead(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultSetSize(int cparam, System.IntPtr* param, int* cbparam);
		void FireVaultWrite(int cparam, System.IntPtr* param, int* cbparam);
	}
}

namespace VaultInterop
{
	/// <summary>This interface generates a list of design-time properties that are different from the ones set by a user.</summary>
	public interface IDescribable
	{
		/// <summary>Generates a list of design-time properties that are different from the currently set component properties.</summary>
		/// <returns>A list of properties to serialize to source code</returns>
		string[] GetDescriptiveProps();
		/// <summary>Quickly determines if there are property values and arrays which need to be serialized.</summary>
		/// <returns>True if there are any properties that need to be serialized.</returns>
		bool GetShouldSerialize();
	}
}

namespace IoCore
{
	/// <summary>
	/// Returns whether a path item passes this validator's rule.
	/// </summary>
	internal interface IVaultItemValidator
	{
		bool Validate(FilePathInfo item);
	}
	/// <summary>
	/// Tests a path item against a supplied value, for example a pattern or name to compare with.
	/// </summary>
	internal interface IVaultItemChecker
	{
		bool CheckItem(FilePathInfo item, string value);
	}
}
