/*
 * Binds a Java event-listener interface from the tordador package to .NET on Android, so a .NET
 * class can receive the vault's callbacks. Every method takes a single event object and returns
 * nothing, and each event type is specific to one callback. The Register attributes tie the
 * interface and each method to its Java name and JNI signature, and name the invoker type and
 * handler getter that carry calls between the two runtimes.
 */
using System;
using Android.Runtime;

namespace Tordador {
	/// <summary>
	/// The first argument is the JNI name of the Java interface and must match it exactly; the
	/// third names the invoker type this binding uses for the interface.
	/// </summary>
	[Register ("tordador/CBVaultEventListener", "", "Tordador.ICBVaultEventListenerInvoker")]
	public interface ICBVaultEventListener : Java.Util.IEventListener
	{
		/// <summary>
		/// The signature "(Ltordador/CBVaultDataCompressEvent;)V" means one argument of that Java
		/// class and a void return; the connector names a handler getter on
		/// ICBVaultEventListenerInvoker in the TordaDorBinding assembly, so changing the method
		/// name or event type means updating all three strings together.
		/// </summary>
		[Register ("dataCompress", "(Ltordador/CBVaultDataCompressEvent;)V", "GetDataCompress_Ltordador_CBVaultDataCompressEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void DataCompress (CBVaultDataCompressEvent e);

		[Register ("dataDecompress", "(Ltordador/CBVaultDataDecompressEvent;)V", "GetDataDecompress_Ltordador_CBVaultDataDecompressEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void DataDecompress (CBVaultDataDecompressEvent e);

		[Register ("dataDecrypt", "(Ltordador/CBVaultDataDecryptEvent;)V", "GetDataDecrypt_Ltordador_CBVaultDataDecryptEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void DataDecrypt (CBVaultDataDecryptEvent e);

		[Register ("dataEncrypt", "(Ltordador/CBVaultDataEncryptEvent;)V", "GetDataEncrypt_Ltordador_CBVaultDataEncryptEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void DataEncrypt (CBVaultDataEncryptEvent e);

		/// <summary>
		/// Java method names start in lower case while the .NET names are Pascal case; the mapping
		/// comes only from the first Register argument, not from the .NET name.
		/// </summary>
		[Register ("error", "(Ltordador/CBVaultErrorEvent;)V", "GetError_Ltordador_CBVaultErrorEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void Error (CBVaultErrorEvent e);

		[Register ("fileAfterCopy", "(Ltordador/CBVaultFileAfterCopyEvent;)V", "GetFileAfterCopy_Ltordador_CBVaultFileAfterCopyEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void FileAfterCopy (CBVaultFileAfterCopyEvent e);

		[Register ("fileBeforeCopy", "(Ltordador/CBVaultFileBeforeCopyEvent;)V", "GetFileBeforeCopy_Ltordador_CBVaultFileBeforeCopyEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void FileBeforeCopy (CBVaultFileBeforeCopyEvent e);

		/// <summary>
		/// Follows the same pattern as the other callbacks: one event object in, nothing returned,
		/// and a connector pointing at a matching handler getter on the invoker.
		/// </summary>
		[Register ("filePasswordNeeded", "(Ltordador/CBVaultFilePasswordNeededEvent;)V", "GetFilePasswordNeeded_Ltordador_CBVaultFilePasswordNeededEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void FilePasswordNeeded (CBVaultFilePasswordNeededEvent e);

		[Register ("hashCalculate", "(Ltordador/CBVaultHashCalculateEvent;)V", "GetHashCalculate_Ltordador_CBVaultHashCalculateEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void HashCalculate (CBVaultHashCalculateEvent e);

		[Register ("keyDerive", "(Ltordador/CBVaultKeyDeriveEvent;)V", "GetKeyDerive_Ltordador_CBVaultKeyDeriveEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void KeyDerive (CBVaultKeyDeriveEvent e);

		[Register ("progress", "(Ltordador/CBVaultProgressEvent;)V", "GetProgress_Ltordador_CBVaultProgressEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void Progress (CBVaultProgressEvent e);

		/// <summary>
		/// The callbacks from here to the end all carry vault-level events, each with its own event
		/// class.
		/// </summary>
		[Register ("vaultClose", "(Ltordador/CBVaultVaultCloseEvent;)V", "GetVaultClose_Ltordador_CBVaultVaultCloseEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultClose (CBVaultVaultCloseEvent e);

		[Register ("vaultDelete", "(Ltordador/CBVaultVaultDeleteEvent;)V", "GetVaultDelete_Ltordador_CBVaultVaultDeleteEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultDelete (CBVaultVaultDeleteEvent e);

		[Register ("vaultFlush", "(Ltordador/CBVaultVaultFlushEvent;)V", "GetVaultFlush_Ltordador_CBVaultVaultFlushEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultFlush (CBVaultVaultFlushEvent e);

		[Register ("vaultGetParentSize", "(Ltordador/CBVaultVaultGetParentSizeEvent;)V", "GetVaultGetParentSize_Ltordador_CBVaultVaultGetParentSizeEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultGetParentSize (CBVaultVaultGetParentSizeEvent e);

		[Register ("vaultGetSize", "(Ltordador/CBVaultVaultGetSizeEvent;)V", "GetVaultGetSize_Ltordador_CBVaultVaultGetSizeEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultGetSize (CBVaultVaultGetSizeEvent e);

		[Register ("vaultOpen", "(Ltordador/CBVaultVaultOpenEvent;)V", "GetVaultOpen_Ltordador_CBVaultVaultOpenEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultOpen (CBVaultVaultOpenEvent e);

		[Register ("vaultRead", "(Ltordador/CBVaultVaultReadEvent;)V", "GetVaultRead_Ltordador_CBVaultVaultReadEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultRead (CBVaultVaultReadEvent e);

		[Register ("vaultSetSize", "(Ltordador/CBVaultVaultSetSizeEvent;)V", "GetVaultSetSize_Ltordador_CBVaultVaultSetSizeEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultSetSize (CBVaultVaultSetSizeEvent e);

		/// <summary>
		/// Any .NET class implementing this interface must provide all of these callbacks, so
		/// adding a member here requires a matching Java method and updates to every
		/// implementation.
		/// </summary>
		[Register ("vaultWrite", "(Ltordador/CBVaultVaultWriteEvent;)V", "GetVaultWrite_Ltordador_CBVaultVaultWriteEvent_Handler:Tordador.ICBVaultEventListenerInvoker, TordaDorBinding")]
		void VaultWrite (CBVaultVaultWriteEvent e);
	}
}
