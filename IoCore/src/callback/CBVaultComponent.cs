using System;
using System.ComponentModel;
using VaultInterop;
namespace callback {
  namespace TordaDor {

    /// <summary>
    /// The vault component that the clients use to keep downloaded course files: it opens a vault
    /// file, reads its root data, checks the vault password, opens files inside it as streams, reads
    /// and sets file tags, and closes it. Like CBVaultDrive, every member forwards to its engine
    /// object (VaultHandle) and rethrows the engine's VaultException as TordaDorException. It holds
    /// the members its callers use; it raises no events, so the engine's callbacks are acknowledged
    /// with no action.
    /// </summary>
    [LicenseProvider(typeof(CBVaultExtraValues))]
    public class CBVault : Component, IVaultFileEventSink {
      private VaultHandle obj;
      private object syncObj;

      public CBVault() : this((IContainer)null, (string)null) { }

      public CBVault(String rtk) : this((IContainer)null, rtk) { }

      /// <summary>
      /// As in CBVaultDrive, a VaultException during setup is swallowed, and the path separator
      /// starts as a backslash (92).
      /// </summary>
      public CBVault(IContainer container, String rtk) {
        if (container != null) {
          container.Add(this);
        }
        try {
          syncObj = new object();
          obj = new VaultHandle(this, syncObj, rtk);
          obj.SetMaxFileSize(92);
        } catch (VaultException) {
        }
      }

      protected override void Dispose(bool disposing) {
        try {
          if (obj != null) {
            obj.Dispose();
          }
        }
        finally {
          base.Dispose(disposing);
        }
      }

      // VaultHandle numbers its properties in the order of the component's property names, as
      // VaultDrive does for CBVaultDrive (Active 1, PathSeparator 13, ReadOnly 16, UseAccessTime 18,
      // VaultEncryption 20, VaultFile 21, VaultPassword 23); the runtime key is 8001 on both.
      public bool Active { get { try { return this.obj.IsReadOnly(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }
      public int PathSeparator { get { try { return this.obj.GetMaxFileSize(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } set { try { this.obj.SetMaxFileSize(value); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }
      public bool ReadOnly { get { try { return this.obj.IsOpen(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } set { try { this.obj.SetOpen(value); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }
      public string RuntimeLicense { get { try { return this.obj.GetVaultName(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } set { try { this.obj.SetVaultName(value); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }
      public bool UseAccessTime { get { try { return this.obj.IsAutoFlush(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } set { try { this.obj.SetAutoFlush(value); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }
      public int VaultEncryption { get { try { return this.obj.GetThreadCount(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } set { try { this.obj.SetThreadCount(value); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }
      public string VaultFile { get { try { return this.obj.GetTempPath(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } set { try { this.obj.SetTempPath(value); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }
      public string VaultPassword { get { try { return this.obj.GetDescription(); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } set { try { this.obj.SetDescription(value); } catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); } } }

      public bool CheckVaultPassword(String password) {
        try { return this.obj.CheckVaultPassword(password); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public void CloseVault(bool force = false) {
        try { this.obj.CloseVault(force); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public void DeleteFile(String fileName) {
        try { this.obj.DeleteFile(fileName); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public bool FileExists(String fileName) {
        try { return this.obj.FileExists(fileName); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public bool FileTagExists(String fileName, int tagId, String tagName) {
        try { return this.obj.FileTagExists(fileName, tagId, tagName); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public bool GetFileTagAsBoolean(String fileName, String tagName) {
        try { return this.obj.GetFileTagAsBoolean(fileName, tagName); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public long GetFileTagAsNumber(String fileName, String tagName) {
        try { return this.obj.GetFileTagAsNumber(fileName, tagName); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      /// <summary>
      /// A tag of the vault itself (its root), read by name; the default value when the vault has no such tag.
      /// A plain default (the callers' "(key, default)") is the boolean's.
      /// </summary>
      [System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
      public bool GetFileTagAsBoolean(String tagName, bool defaultValue) {
        var root = ((char)PathSeparator).ToString();
        return FileTagExists(root, 0, tagName) ? GetFileTagAsBoolean(root, tagName) : defaultValue;
      }

      public long GetFileTagAsNumber(String tagName, long defaultValue) {
        var root = ((char)PathSeparator).ToString();
        return FileTagExists(root, 0, tagName) ? GetFileTagAsNumber(root, tagName) : defaultValue;
      }

      public String GetFileTagAsString(String fileName, String tagName) {
        try { return this.obj.GetFileTagAsString(fileName, tagName); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public TordaDorStream OpenFile(String fileName, int openMode, bool readEnabled, bool writeEnabled, String password) {
        try { return new TordaDorStream(this.obj.OpenFile(fileName, openMode, readEnabled, writeEnabled, password)); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public TordaDorStream OpenFileEx(String fileName, int openMode, bool readEnabled, bool writeEnabled, bool shareDenyRead, bool shareDenyWrite, int encryption, String password, int compression, int compressionLevel, int pagesPerBlock) {
        try { return new TordaDorStream(this.obj.OpenFileEx(fileName, openMode, readEnabled, writeEnabled, shareDenyRead, shareDenyWrite, encryption, password, compression, compressionLevel, pagesPerBlock)); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public TordaDorStream OpenRootData() {
        try { return new TordaDorStream(this.obj.OpenRootData()); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public void OpenVault(int openMode, int journalingMode) {
        try { this.obj.OpenVault(openMode, journalingMode); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      public void SetFileTagAsBoolean(String fileName, String tagName, bool value) {
        try { this.obj.SetFileTagAsBoolean(fileName, tagName, value); }
        catch (VaultException _ex) { throw new TordaDorException(_ex, "CBVault"); }
      }

      unsafe void IVaultFileEventSink.FireDataCompress(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireDataDecompress(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireDataDecrypt(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireDataEncrypt(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireError(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireFileAfterCopy(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireFileBeforeCopy(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireFilePasswordNeeded(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireHashCalculate(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireKeyDerive(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireProgress(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultClose(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultDelete(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultFlush(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultGetParentSize(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultGetSize(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultOpen(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultRead(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultSetSize(int cparam, IntPtr* param, int* cbparam) { }
      unsafe void IVaultFileEventSink.FireVaultWrite(int cparam, IntPtr* param, int* cbparam) { }
    }
  }
}
