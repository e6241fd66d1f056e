using System;
using System.Runtime.InteropServices;

namespace VaultInterop {
/// <summary>
/// The drive methods of VaultDrive, the half that CBVaultDrive calls. Each one is a call of the
/// engine's Do entry point with a method number (1 to 100, in the order below) and its arguments
/// laid out by NativeArgs; a nonzero result, or an error an event handler left behind, is thrown
/// as a VaultException. A method returning a stream gets the engine's stream handle back.
/// </summary>
internal partial class VaultDrive {
    internal void AddDeniedProcess(string processFileName, int processId, bool childProcesses, int desiredAccess) { Call(1, processFileName, processId, childProcesses, desiredAccess); }
    internal void AddGrantedProcess(string processFileName, int processId, bool childProcesses, int desiredAccess) { Call(2, processFileName, processId, childProcesses, desiredAccess); }
    internal void AddMountingPoint(string mountingPoint, int flags, long authenticationId) { Call(3, mountingPoint, flags, authenticationId); }
    internal void CacheFilePassword(string fileName, string password, int TTLInCache, bool removeFromCache) { Call(4, fileName, password, TTLInCache, removeFromCache); }
    internal void CheckAndRepair(int flags) { Call(5, flags); }
    internal bool CheckFilePassword(string fileName, string password) { return Call(6, fileName, password) != 0; }
    internal bool CheckVaultPassword(string password) { return Call(7, password) != 0; }
    internal void CloseOpenedFilesSnapshot() { Call(8); }
    internal void CloseVault(bool force) { Call(9, force); }
    internal bool CompactVault() { return Call(10) != 0; }
    internal string Config(string configurationString) { return CallText(11, configurationString); }
    internal string ConvertToDrivePath(string vaultFilePath) { return CallText(12, vaultFilePath); }
    internal string ConvertToVaultPath(string virtualFilePath) { return CallText(13, virtualFilePath); }
    internal void CreateDirectory(string directory, bool createParents) { Call(14, directory, createParents); }
    internal void CreateLink(string linkName, string destinationName) { Call(15, linkName, destinationName); }
    internal void CreateMemoryVault() { Call(16); }
    internal void CreateOpenedFilesSnapshot() { Call(17); }
    internal void DeleteFile(string fileName) { Call(18, fileName); }
    internal void DeleteFileTag(string fileName, int tagId, string tagName) { Call(19, fileName, tagId, tagName); }
    internal void EjectVolume(bool force) { Call(20, force); }
    internal bool FileExists(string fileName) { return Call(21, fileName) != 0; }
    internal bool FileMatchesMask(string mask, string fileName, bool caseSensitive) { return Call(22, mask, fileName, caseSensitive) != 0; }
    internal bool FileTagExists(string fileName, int tagId, string tagName) { return Call(23, fileName, tagId, tagName) != 0; }
    internal int FileTimeToNanoseconds(DateTime fileTime) { return (int)Call(24, fileTime); }
    internal long FileTimeToUnixTime(DateTime fileTime) { return Call(25, fileTime); }
    internal void FindClose(long searchId) { Call(26, searchId); }
    internal long FindFirst(string fileMask, int attributes, int flags) { return Call(27, fileMask, attributes, flags); }
    internal long FindFirstByQuery(string directory, string query, int flags) { return Call(28, directory, query, flags); }
    internal bool FindNext(long searchId) { return Call(29, searchId) != 0; }
    internal void ForceUnmount(string vaultFile) { Call(30, vaultFile); }
    internal void FormatVolume(string volumeName, int flags) { Call(31, volumeName, flags); }
    internal int GetDriverStatus(string productGUID, int module) { return (int)Call(32, productGUID, module); }
    internal int GetFileAttributes(string fileName) { return (int)Call(33, fileName); }
    internal int GetFileCompression(string fileName) { return (int)Call(34, fileName); }
    internal DateTime GetFileCreationTime(string fileName) { return DateTime.FromFileTimeUtc(Call(35, fileName)); }
    internal int GetFileEncryption(string fileName) { return (int)Call(36, fileName); }
    internal DateTime GetFileLastAccessTime(string fileName) { return DateTime.FromFileTimeUtc(Call(37, fileName)); }
    internal DateTime GetFileModificationTime(string fileName) { return DateTime.FromFileTimeUtc(Call(38, fileName)); }
    internal long GetFileSize(string fileName) { return Call(39, fileName); }
    internal byte[] GetFileTag(string fileName, int tagId) { return CallBytes(40, fileName, tagId); }
    internal string GetFileTagAsAnsiString(string fileName, string tagName) { return CallText(41, fileName, tagName); }
    internal bool GetFileTagAsBoolean(string fileName, string tagName) { return Call(42, fileName, tagName) != 0; }
    internal DateTime GetFileTagAsDateTime(string fileName, string tagName) { return DateTime.FromFileTimeUtc(Call(43, fileName, tagName)); }
    internal long GetFileTagAsNumber(string fileName, string tagName) { return Call(44, fileName, tagName); }
    internal string GetFileTagAsString(string fileName, string tagName) { return CallText(45, fileName, tagName); }
    internal int GetFileTagDataType(string fileName, string tagName) { return (int)Call(46, fileName, tagName); }
    internal int GetFileTagSize(string fileName, int tagId) { return (int)Call(47, fileName, tagId); }
    internal long GetModuleVersion(string productGUID, int module) { return Call(48, productGUID, module); }
    internal int GetOriginatorProcessId() { return (int)Call(49); }
    internal string GetOriginatorProcessName() { return CallText(50); }
    internal int GetOriginatorThreadId() { return (int)Call(51); }
    internal long GetOriginatorToken() { return Call(52); }
    internal int GetSearchResultAttributes(long searchId) { return (int)Call(53, searchId); }
    internal DateTime GetSearchResultCreationTime(long searchId) { return DateTime.FromFileTimeUtc(Call(54, searchId)); }
    internal string GetSearchResultFullName(long searchId) { return CallText(55, searchId); }
    internal DateTime GetSearchResultLastAccessTime(long searchId) { return DateTime.FromFileTimeUtc(Call(56, searchId)); }
    internal string GetSearchResultLinkDestination(long searchId) { return CallText(57, searchId); }
    internal long GetSearchResultMetadataSize(long searchId) { return Call(58, searchId); }
    internal DateTime GetSearchResultModificationTime(long searchId) { return DateTime.FromFileTimeUtc(Call(59, searchId)); }
    internal string GetSearchResultName(long searchId) { return CallText(60, searchId); }
    internal long GetSearchResultSize(long searchId) { return Call(61, searchId); }
    internal void Initialize(string productGUID) { Call(62, productGUID); }
    internal int Install(string cabFileName, string productGUID, string pathToInstall, int modulesToInstall, int flags) { return (int)Call(63, cabFileName, productGUID, pathToInstall, modulesToInstall, flags); }
    internal bool IsDirectoryEmpty(string directory) { return Call(64, directory) != 0; }
    internal bool IsIconRegistered(string iconId) { return Call(65, iconId) != 0; }
    internal bool IsValidVault() { return Call(66) != 0; }
    internal bool IsValidVaultVolume(string volumeName) { return Call(67, volumeName) != 0; }
    internal void LoadMemoryVault(string fileName) { Call(68, fileName); }
    internal void MoveFile(string oldFileName, string newFileName, bool overwrite) { Call(69, oldFileName, newFileName, overwrite); }
    internal DefaultVaultStream OpenFile(string fileName, int openMode, bool readEnabled, bool writeEnabled, string password) { return new DefaultVaultStream((IntPtr)Call(70, fileName, openMode, readEnabled, writeEnabled, password)); }
    internal DefaultVaultStream OpenFileEx(string fileName, int openMode, bool readEnabled, bool writeEnabled, bool shareDenyRead, bool shareDenyWrite, int encryption, string password, int compression, int compressionLevel, int pagesPerBlock) { return new DefaultVaultStream((IntPtr)Call(71, fileName, openMode, readEnabled, writeEnabled, shareDenyRead, shareDenyWrite, encryption, password, compression, compressionLevel, pagesPerBlock)); }
    internal DefaultVaultStream OpenRootData() { return new DefaultVaultStream((IntPtr)Call(72)); }
    internal void OpenVault(int openMode, int journalingMode) { Call(73, openMode, journalingMode); }
    internal void OpenVolume(string volumeName, int journalingMode) { Call(74, volumeName, journalingMode); }
    internal bool RegisterIcon(string iconPath, string productGUID, string iconId) { return Call(75, iconPath, productGUID, iconId) != 0; }
    internal void RemoveDeniedProcess(string processFileName, int processId) { Call(76, processFileName, processId); }
    internal void RemoveGrantedProcess(string processFileName, int processId) { Call(77, processFileName, processId); }
    internal void RemoveMountingPoint(int index, string mountingPoint, int flags, long authenticationId) { Call(78, index, mountingPoint, flags, authenticationId); }
    internal void ResetIcon() { Call(79); }
    internal string ResolveLink(string linkName, bool normalize) { return CallText(80, linkName, normalize); }
    internal void SaveMemoryVault(string fileName) { Call(81, fileName); }
    internal void SetFileAttributes(string fileName, int attributes) { Call(82, fileName, attributes); }
    internal void SetFileCompression(string fileName, int compression, int compressionLevel, int pagesPerBlock, string password) { Call(83, fileName, compression, compressionLevel, pagesPerBlock, password); }
    internal void SetFileCreationTime(string fileName, DateTime creationTime) { Call(84, fileName, creationTime); }
    internal void SetFileEncryption(string fileName, int encryption, string oldPassword, string newPassword) { Call(85, fileName, encryption, oldPassword, newPassword); }
    internal void SetFileLastAccessTime(string fileName, DateTime lastAccessTime) { Call(86, fileName, lastAccessTime); }
    internal void SetFileModificationTime(string fileName, DateTime modificationTime) { Call(87, fileName, modificationTime); }
    internal void SetFileSize(string fileName, long size, string password) { Call(88, fileName, size, password); }
    internal void SetFileTag(string fileName, int tagId, byte[] data) { Call(89, fileName, tagId, data); }
    internal void SetFileTagAsAnsiString(string fileName, string tagName, string value) { Call(90, fileName, tagName, value); }
    internal void SetFileTagAsBoolean(string fileName, string tagName, bool value) { Call(91, fileName, tagName, value); }
    internal void SetFileTagAsDateTime(string fileName, string tagName, DateTime value) { Call(92, fileName, tagName, value); }
    internal void SetFileTagAsNumber(string fileName, string tagName, long value) { Call(93, fileName, tagName, value); }
    internal void SetFileTagAsString(string fileName, string tagName, string value) { Call(94, fileName, tagName, value); }
    internal void SetIcon(string iconId) { Call(95, iconId); }
    internal bool ShutdownSystem(string shutdownPrompt, int timeout, bool forceCloseApps, bool reboot) { return Call(96, shutdownPrompt, timeout, forceCloseApps, reboot) != 0; }
    internal int Uninstall(string cabFileName, string productGUID, string installedPath, int flags) { return (int)Call(97, cabFileName, productGUID, installedPath, flags); }
    internal DateTime UnixTimeToFileTime(long unixTime, int nanoseconds) { return DateTime.FromFileTimeUtc(Call(98, unixTime, nanoseconds)); }
    internal bool UnregisterIcon(string productGUID, string iconId) { return Call(99, productGUID, iconId) != 0; }
    internal void UpdateVaultEncryption(int encryption, string oldPassword, string newPassword) { Call(100, encryption, oldPassword, newPassword); }

    private unsafe long Call(int methodId, NativeArgs args) {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
      long result = 0;
      fixed (IntPtr* param = args.Param) fixed (int* sizes = args.Sizes) {
        int code = InvokeMethod(nativeObject, methodId, args.Count, param, sizes, &result);
        ThrowPendingError();
        if (code != 0) {
          throw new VaultException(code, ReadLastError(nativeObject));
        }
      }
      return result;
    }

    private long Call(int methodId, params object[] args) {
      using (NativeArgs a = new NativeArgs(!IsNonWindows(), args)) return Call(methodId, a);
    }

    private string CallText(int methodId, params object[] args) {
      using (NativeArgs a = new NativeArgs(!IsNonWindows(), args)) { Call(methodId, a); return a.Text(); }
    }

    private byte[] CallBytes(int methodId, params object[] args) {
      using (NativeArgs a = new NativeArgs(!IsNonWindows(), args)) { Call(methodId, a); return a.Bytes(); }
    }

    /// <summary>
    /// Destroys the engine object and frees the handle that kept this instance reachable for its
    /// callbacks. Runs once, whether from Dispose or the finalizer.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (disposed) {
        return;
      }
      disposed = true;
      if (nativeObject != IntPtr.Zero) {
        DestroyDrive(nativeObject);
        nativeObject = IntPtr.Zero;
      }
      if (selfHandle.IsAllocated) {
        selfHandle.Free();
      }
    }
}
}
