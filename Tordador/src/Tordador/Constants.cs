/*
 * Maps named integer codes from the Java class tordador/Constants onto C# constants so that
 * managed code can pass and compare the same numbers as the Java side. The class is a Java.Interop
 * peer. A static member table resolves the Java class once, and the constructor either keeps an
 * existing handle or creates a new Java instance through that table. All other members are
 * compile-time constants grouped by name prefix. Most groups are bit flags meant to be OR-ed
 * together, while others are plain enumerations or negative error codes.
 */
namespace Tordador;

using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

/// <summary>
/// DoNotGenerateAcw stops the build from generating an Android callable wrapper, so this type binds
/// to the existing Java class named in the attribute rather than defining a new one.
/// </summary>
[Register("tordador/Constants", DoNotGenerateAcw = true)]
public class Constants : Java.Lang.Object
{
	/// <summary>
	/// The JNI lookup table for tordador/Constants is built once per process and shared by every
	/// instance; the handle, threshold and constructor members below all read from it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("tordador/Constants", typeof (Constants));

	/// <summary>
	/// Raw JNI class handle, resolved lazily through the shared member table; the result is the
	/// same handle that ThresholdClass returns.
	/// </summary>
	internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	[EditorBrowsable (EditorBrowsableState.Never)]
	public override JniPeerMembers JniPeerMembers {
	get { return _members; }
	}

	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	[EditorBrowsable (EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
	get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	[EditorBrowsable (EditorBrowsableState.Never)]
	protected override Type ThresholdType {
	get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
	/// wrapper takes over the JNI reference or only borrows it.
	/// </summary>
	protected Constants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[Register (".ctor", "()V", "")]
	public unsafe Constants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// An already-set handle means a Java object is bound to this wrapper, and creating another
		// one would orphan it.
		if (Handle != IntPtr.Zero) {
			return;
		}
		// Passing GetType() rather than typeof(Constants) lets a managed subclass have its own
		// Java type constructed with the no-argument signature.
		var __ctorm = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		// The local reference from creation is handed to the wrapper, which becomes responsible
		// for it. This must happen before FinishCreateInstance, which runs the Java constructor on
		// this handle.
		SetHandle (__ctorm.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}
	/// <summary>
	/// Sharing flags are single bits (read 1, write 2, delete 4) and can be combined, e.g. read
	/// plus write is 3.
	/// </summary>
	[Register ("FILE_SYS_SHARE_DELETE")]
	public const int FileSysShareDelete = 4;
	[Register ("FILE_SYS_SHARE_READ")]
	public const int FileSysShareRead = 1;
	[Register ("FILE_SYS_SHARE_WRITE")]
	public const int FileSysShareWrite = 2;
	/// <summary>
	/// Install options are single bits, 1, 2 and 4, and may be OR-ed together.
	/// </summary>
	[Register ("INSTALL_KEEP_START_TYPE")]
	public const int InstallKeepStartType = 2;
	[Register ("INSTALL_OVERWRITE_SAME_VERSION")]
	public const int InstallOverwriteSameVersion = 4;
	[Register ("INSTALL_REMOVE_OLD_VERSIONS")]
	public const int InstallRemoveOldVersions = 1;
	/// <summary>
	/// Module selectors are bits: the three drivers use 1, 2 and 4, and the helper uses bit 16
	/// (65536). A set of modules can therefore be passed as one value, e.g. 1|4 = 5.
	/// </summary>
	[Register ("MODULE_DRIVER_BLOCK")]
	public const int ModuleDriverBlock = 2;
	[Register ("MODULE_DRIVER_FS")]
	public const int ModuleDriverFs = 4;
	[Register ("MODULE_DRIVER_PNP_BUS")]
	public const int ModuleDriverPnpBus = 1;
	[Register ("MODULE_HELPER_DLL")]
	public const int ModuleHelperDll = 65536;
	/// <summary>
	/// The status values 0, 1 and 4 are distinct codes.
	/// </summary>
	[Register ("MODULE_STATUS_NOT_PRESENT")]
	public const int ModuleStatusNotPresent = 0;
	[Register ("MODULE_STATUS_RUNNING")]
	public const int ModuleStatusRunning = 4;
	[Register ("MODULE_STATUS_STOPPED")]
	public const int ModuleStatusStopped = 1;
	/// <summary>
	/// Storage characteristic flags occupy separate bits. Low bits hold media traits (1, 2, 8, 16),
	/// and the higher bits 13 to 17 hold drive-letter, ejection and reserved flags.
	/// </summary>
	[Register ("STGC_ALLOW_EJECTION")]
	public const int StgcAllowEjection = 32768;
	[Register ("STGC_AUTOCREATE_DRIVE_LETTER")]
	public const int StgcAutocreateDriveLetter = 8192;
	[Register ("STGC_FLOPPY_DISKETTE")]
	public const int StgcFloppyDiskette = 1;
	[Register ("STGC_READONLY_DEVICE")]
	public const int StgcReadonlyDevice = 2;
	[Register ("STGC_REMOVABLE_MEDIA")]
	public const int StgcRemovableMedia = 16;
	[Register ("STGC_RESERVED_1")]
	public const int StgcReserved1 = 65536;
	[Register ("STGC_RESERVED_2")]
	public const int StgcReserved2 = 131072;
	[Register ("STGC_SHOW_IN_EJECTION_TRAY")]
	public const int StgcShowInEjectionTray = 16384;
	[Register ("STGC_WRITE_ONCE_MEDIA")]
	public const int StgcWriteOnceMedia = 8;
	/// <summary>
	/// Several mount-point flags share a value with another name: LOCAL and LOCAL_FUSE are both
	/// 268435456, NETWORK and NETWORK_MACOS are both 262144, AUTOCREATE_DRIVE_LETTER equals
	/// SYMLINK_DEBUG, and DRIVE_LETTER_NOTIFY_ASYNC equals SYMLINK_SYSTEM_DEBUG. A received value
	/// cannot be mapped back to just one of these names.
	/// </summary>
	[Register ("STGMP_AUTOCREATE_DRIVE_LETTER")]
	public const int StgmpAutocreateDriveLetter = 1073741824;
	[Register ("STGMP_DRIVE_LETTER_NOTIFY_ASYNC")]
	public const int StgmpDriveLetterNotifyAsync = 536870912;
	[Register ("STGMP_LOCAL")]
	public const int StgmpLocal = 268435456;
	[Register ("STGMP_LOCAL_FUSE")]
	public const int StgmpLocalFuse = 268435456;
	[Register ("STGMP_MOUNT_MANAGER")]
	public const int StgmpMountManager = 131072;
	[Register ("STGMP_NETWORK")]
	public const int StgmpNetwork = 262144;
	/// <summary>
	/// The network sub-options use the low bits 1, 2, 4, 8 and 16, below the mount-type bits at
	/// 65536 and above, so the two kinds can be combined in one value.
	/// </summary>
	[Register ("STGMP_NETWORK_ALLOW_MAP_AS_DRIVE")]
	public const int StgmpNetworkAllowMapAsDrive = 1;
	[Register ("STGMP_NETWORK_CLAIM_SERVER_NAME")]
	public const int StgmpNetworkClaimServerName = 16;
	[Register ("STGMP_NETWORK_HIDDEN_SHARE")]
	public const int StgmpNetworkHiddenShare = 2;
	[Register ("STGMP_NETWORK_MACOS")]
	public const int StgmpNetworkMacos = 262144;
	[Register ("STGMP_NETWORK_READ_ACCESS")]
	public const int StgmpNetworkReadAccess = 4;
	[Register ("STGMP_NETWORK_WRITE_ACCESS")]
	public const int StgmpNetworkWriteAccess = 8;
	[Register ("STGMP_SIMPLE")]
	public const int StgmpSimple = 65536;
	[Register ("STGMP_SYMLINK_DEBUG")]
	public const int StgmpSymlinkDebug = 1073741824;
	[Register ("STGMP_SYMLINK_SYSTEM_DEBUG")]
	public const int StgmpSymlinkSystemDebug = 536870912;
	/// <summary>
	/// Storage types are plain codes (0, 1, 3), not bits, so they are compared for equality rather
	/// than masked.
	/// </summary>
	[Register ("STGT_CDROM")]
	public const int StgtCdrom = 1;
	[Register ("STGT_DISK")]
	public const int StgtDisk = 0;
	[Register ("STGT_DISK_PNP")]
	public const int StgtDiskPnp = 3;
	[Register ("STG_DACCESS_READ")]
	public const int StgDaccessRead = 1;
	/// <summary>
	/// READWRITE is 3, the OR of READ (1) and WRITE (2), so testing a value with a mask of 1 or 2
	/// also matches READWRITE.
	/// </summary>
	[Register ("STG_DACCESS_READWRITE")]
	public const int StgDaccessReadwrite = 3;
	[Register ("STG_DACCESS_WRITE")]
	public const int StgDaccessWrite = 2;
	/// <summary>
	/// ALL is 3, the OR of PREVIOUS (1) and CURRENT (2).
	/// </summary>
	[Register ("UNINSTALL_VERSION_ALL")]
	public const int UninstallVersionAll = 3;
	[Register ("UNINSTALL_VERSION_CURRENT")]
	public const int UninstallVersionCurrent = 2;
	[Register ("UNINSTALL_VERSION_PREVIOUS")]
	public const int UninstallVersionPrevious = 1;
	/// <summary>
	/// The copy-flag values fall into two parts. Overwrite modes are 0, 1 and 2 in the low bits,
	/// and the include, copy-structure and event flags sit at 65536 and above, so one overwrite
	/// mode can be OR-ed with any of them. For example, OVERWRITE_IF_NEWER |
	/// INCLUDE_SUBDIRS_WITH_CONTENTS = 65537.
	/// </summary>
	[Register ("VAULT_CFF_COPY_DIRS_STRUCTURE")]
	public const int VaultCffCopyDirsStructure = 262144;
	[Register ("VAULT_CFF_COPY_STRUCTURE")]
	public const int VaultCffCopyStructure = 524288;
	[Register ("VAULT_CFF_FIRE_COPY_EVENTS")]
	public const int VaultCffFireCopyEvents = 1073741824;
	[Register ("VAULT_CFF_INCLUDE_SUBDIRS_NO_CONTENTS")]
	public const int VaultCffIncludeSubdirsNoContents = 131072;
	[Register ("VAULT_CFF_INCLUDE_SUBDIRS_WITH_CONTENTS")]
	public const int VaultCffIncludeSubdirsWithContents = 65536;
	[Register ("VAULT_CFF_OVERWRITE_ALL")]
	public const int VaultCffOverwriteAll = 2;
	[Register ("VAULT_CFF_OVERWRITE_IF_NEWER")]
	public const int VaultCffOverwriteIfNewer = 1;
	[Register ("VAULT_CFF_OVERWRITE_NONE")]
	public const int VaultCffOverwriteNone = 0;
	/// <summary>
	/// Compression modes are an enumeration (0 to 4), not bits; exactly one is chosen.
	/// </summary>
	[Register ("VAULT_CM_CUSTOM")]
	public const int VaultCmCustom = 2;
	[Register ("VAULT_CM_DEFAULT")]
	public const int VaultCmDefault = 1;
	[Register ("VAULT_CM_NONE")]
	public const int VaultCmNone = 0;
	[Register ("VAULT_CM_RLE")]
	public const int VaultCmRle = 4;
	[Register ("VAULT_CM_ZLIB")]
	public const int VaultCmZlib = 3;
	/// <summary>
	/// The check options are 1 and 2.
	/// </summary>
	[Register ("VAULT_CR_CHECK_ALL_PAGES")]
	public const int VaultCrCheckAllPages = 2;
	[Register ("VAULT_CR_CHECK_ONLY")]
	public const int VaultCrCheckOnly = 1;
	/// <summary>
	/// The encryption mode codes follow a pattern by key length. PBKDF2 variants for 256, 512 and
	/// 1024 are 3, 4 and 5. The custom-derive variants add 32 (35, 36, 37), and the direct-key
	/// variants add 64 (67, 68, 69). So 37 &amp; 31 = 5 gives the 1024 base, and bits 32 or 64 give
	/// the key handling.
	/// </summary>
	[Register ("VAULT_EM_CUSTOM1024_CUSTOM_KEY_DERIVE")]
	public const int VaultEmCustom1024CustomKeyDerive = 37;
	[Register ("VAULT_EM_CUSTOM1024_DIRECT_KEY")]
	public const int VaultEmCustom1024DirectKey = 69;
	[Register ("VAULT_EM_CUSTOM1024_PBKDF2_HMAC_SHA256")]
	public const int VaultEmCustom1024Pbkdf2HmacSha256 = 5;
	[Register ("VAULT_EM_CUSTOM256_CUSTOM_KEY_DERIVE")]
	public const int VaultEmCustom256CustomKeyDerive = 35;
	[Register ("VAULT_EM_CUSTOM256_DIRECT_KEY")]
	public const int VaultEmCustom256DirectKey = 67;
	[Register ("VAULT_EM_CUSTOM256_PBKDF2_HMAC_SHA256")]
	public const int VaultEmCustom256Pbkdf2HmacSha256 = 3;
	[Register ("VAULT_EM_CUSTOM512_CUSTOM_KEY_DERIVE")]
	public const int VaultEmCustom512CustomKeyDerive = 36;
	[Register ("VAULT_EM_CUSTOM512_DIRECT_KEY")]
	public const int VaultEmCustom512DirectKey = 68;
	[Register ("VAULT_EM_CUSTOM512_PBKDF2_HMAC_SHA256")]
	public const int VaultEmCustom512Pbkdf2HmacSha256 = 4;
	[Register ("VAULT_EM_DEFAULT")]
	public const int VaultEmDefault = 1;
	[Register ("VAULT_EM_NONE")]
	public const int VaultEmNone = 0;
	/// <summary>
	/// UNKNOWN is 255, outside the ranges used by the other encryption modes.
	/// </summary>
	[Register ("VAULT_EM_UNKNOWN")]
	public const int VaultEmUnknown = 255;
	[Register ("VAULT_EM_XTS_AES256_PBKDF2_HMAC_SHA256")]
	public const int VaultEmXtsAes256Pbkdf2HmacSha256 = 2;
	/// <summary>
	/// Error codes are all negative, from -1 to -43, which keeps them apart from the zero and
	/// positive values used elsewhere. They are listed by name, not by number, and some numbers in
	/// the range have no name here.
	/// </summary>
	[Register ("VAULT_ERR_BAD_COMPRESSED_DATA")]
	public const int VaultErrBadCompressedData = -23;
	[Register ("VAULT_ERR_BUFFER_TOO_SMALL")]
	public const int VaultErrBufferTooSmall = -22;
	[Register ("VAULT_ERR_CALLBACK_MODE_FAILURE")]
	public const int VaultErrCallbackModeFailure = -42;
	[Register ("VAULT_ERR_DIRECTORY_NOT_EMPTY")]
	public const int VaultErrDirectoryNotEmpty = -28;
	[Register ("VAULT_ERR_DRIVER_NOT_INSTALLED")]
	public const int VaultErrDriverNotInstalled = -35;
	[Register ("VAULT_ERR_EXTERNAL_ERROR")]
	public const int VaultErrExternalError = -43;
	[Register ("VAULT_ERR_FILE_ACCESS_DENIED")]
	public const int VaultErrFileAccessDenied = -31;
	[Register ("VAULT_ERR_FILE_ALREADY_EXISTS")]
	public const int VaultErrFileAlreadyExists = -5;
	[Register ("VAULT_ERR_FILE_IS_NOT_DIRECTORY")]
	public const int VaultErrFileIsNotDirectory = -38;
	[Register ("VAULT_ERR_FILE_IS_NOT_SYMLINK")]
	public const int VaultErrFileIsNotSymlink = -21;
	[Register ("VAULT_ERR_FILE_NOT_FOUND")]
	public const int VaultErrFileNotFound = -8;
	[Register ("VAULT_ERR_HANDLE_CLOSED")]
	public const int VaultErrHandleClosed = -29;
	[Register ("VAULT_ERR_INTERRUPTED_BY_USER")]
	public const int VaultErrInterruptedByUser = -26;
	[Register ("VAULT_ERR_INVALID_FILE_NAME")]
	public const int VaultErrInvalidFileName = -13;
	[Register ("VAULT_ERR_INVALID_PAGE_SIZE")]
	public const int VaultErrInvalidPageSize = -2;
	[Register ("VAULT_ERR_INVALID_PARAMETER")]
	public const int VaultErrInvalidParameter = -24;
	[Register ("VAULT_ERR_INVALID_PASSWORD")]
	public const int VaultErrInvalidPassword = -16;
	[Register ("VAULT_ERR_INVALID_STREAM_HANDLE")]
	public const int VaultErrInvalidStreamHandle = -30;
	[Register ("VAULT_ERR_INVALID_TAG_DATA_TYPE")]
	public const int VaultErrInvalidTagDataType = -39;
	[Register ("VAULT_ERR_INVALID_VAULT_FILE")]
	public const int VaultErrInvalidVaultFile = -1;
	[Register ("VAULT_ERR_NEW_VAULT_VERSION")]
	public const int VaultErrNewVaultVersion = -37;
	[Register ("VAULT_ERR_NOT_IMPLEMENTED")]
	public const int VaultErrNotImplemented = -33;
	[Register ("VAULT_ERR_NO_COMPRESSION_HANDLERS")]
	public const int VaultErrNoCompressionHandlers = -32;
	[Register ("VAULT_ERR_NO_ENCRYPTION_HANDLERS")]
	public const int VaultErrNoEncryptionHandlers = -18;
	[Register ("VAULT_ERR_NO_MORE_FILES")]
	public const int VaultErrNoMoreFiles = -12;
	[Register ("VAULT_ERR_OUT_OF_MEMORY")]
	public const int VaultErrOutOfMemory = -19;
	[Register ("VAULT_ERR_PATH_NOT_FOUND")]
	public const int VaultErrPathNotFound = -9;
	[Register ("VAULT_ERR_SEEK_BEYOND_EOF")]
	public const int VaultErrSeekBeyondEof = -11;
	[Register ("VAULT_ERR_SHARING_VIOLATION")]
	public const int VaultErrSharingViolation = -10;
	[Register ("VAULT_ERR_SYMLINK_DESTINATION_NOT_FOUND")]
	public const int VaultErrSymlinkDestinationNotFound = -20;
	[Register ("VAULT_ERR_TAG_ALREADY_EXISTS")]
	public const int VaultErrTagAlreadyExists = -7;
	[Register ("VAULT_ERR_TAG_NOT_FOUND")]
	public const int VaultErrTagNotFound = -27;
	[Register ("VAULT_ERR_TOO_MANY_TRANSACTIONS")]
	public const int VaultErrTooManyTransactions = -4;
	[Register ("VAULT_ERR_TRANSACTIONS_STILL_ACTIVE")]
	public const int VaultErrTransactionsStillActive = -6;
	[Register ("VAULT_ERR_VAULT_ACTIVE")]
	public const int VaultErrVaultActive = -14;
	[Register ("VAULT_ERR_VAULT_CORRUPTED")]
	public const int VaultErrVaultCorrupted = -3;
	[Register ("VAULT_ERR_VAULT_FILE_ALREADY_EXISTS")]
	public const int VaultErrVaultFileAlreadyExists = -41;
	[Register ("VAULT_ERR_VAULT_FILE_DOES_NOT_EXIST")]
	public const int VaultErrVaultFileDoesNotExist = -40;
	[Register ("VAULT_ERR_VAULT_FULL")]
	public const int VaultErrVaultFull = -25;
	[Register ("VAULT_ERR_VAULT_NOT_ACTIVE")]
	public const int VaultErrVaultNotActive = -15;
	[Register ("VAULT_ERR_VAULT_READ_ONLY")]
	public const int VaultErrVaultReadOnly = -17;
	/// <summary>
	/// ANY_FILE is int.MaxValue (0x7FFFFFFF), every bit except the sign bit, so it matches any
	/// combination of the attribute bits below.
	/// </summary>
	[Register ("VAULT_FATTR_ANY_FILE")]
	public const int VaultFattrAnyFile = 2147483647;
	[Register ("VAULT_FATTR_ARCHIVE")]
	public const int VaultFattrArchive = 128;
	[Register ("VAULT_FATTR_COMPRESSED")]
	public const int VaultFattrCompressed = 8;
	[Register ("VAULT_FATTR_DATA_STREAM")]
	public const int VaultFattrDataStream = 4;
	[Register ("VAULT_FATTR_DELETE_ON_CLOSE")]
	public const int VaultFattrDeleteOnClose = 2048;
	[Register ("VAULT_FATTR_DIRECTORY")]
	public const int VaultFattrDirectory = 2;
	[Register ("VAULT_FATTR_ENCRYPTED")]
	public const int VaultFattrEncrypted = 16;
	[Register ("VAULT_FATTR_FILE")]
	public const int VaultFattrFile = 1;
	[Register ("VAULT_FATTR_HIDDEN")]
	public const int VaultFattrHidden = 256;
	/// <summary>
	/// NO_USER_CHANGE is 61503 = 0xF03F. That is the union of FILE, DIRECTORY, DATA_STREAM,
	/// COMPRESSED, ENCRYPTED and SYMLINK (1+2+4+8+16+32 = 63) with the four RESERVED bits
	/// (4096+8192+16384+32768 = 61440).
	/// </summary>
	[Register ("VAULT_FATTR_NO_USER_CHANGE")]
	public const int VaultFattrNoUserChange = 61503;
	[Register ("VAULT_FATTR_READONLY")]
	public const int VaultFattrReadonly = 64;
	[Register ("VAULT_FATTR_RESERVED_0")]
	public const int VaultFattrReserved0 = 4096;
	[Register ("VAULT_FATTR_RESERVED_1")]
	public const int VaultFattrReserved1 = 8192;
	[Register ("VAULT_FATTR_RESERVED_2")]
	public const int VaultFattrReserved2 = 16384;
	[Register ("VAULT_FATTR_RESERVED_3")]
	public const int VaultFattrReserved3 = 32768;
	[Register ("VAULT_FATTR_SYMLINK")]
	public const int VaultFattrSymlink = 32;
	[Register ("VAULT_FATTR_SYSTEM")]
	public const int VaultFattrSystem = 512;
	[Register ("VAULT_FATTR_TEMPORARY")]
	public const int VaultFattrTemporary = 1024;
	/// <summary>
	/// USER_DEFINED is 2146435072 = 0x7FF00000, covering bits 20 through 30. It does not overlap
	/// any named attribute bit, all of which are at or below 32768.
	/// </summary>
	[Register ("VAULT_FATTR_USER_DEFINED")]
	public const int VaultFattrUserDefined = 2146435072;
	/// <summary>
	/// Search flags are single bits. The NEED bits (1 to 64) choose which fields are filled for
	/// each result, and the bits at 512 and above change how the search behaves. For example,
	/// NEED_NAME | NEED_SIZE | RECURSIVE = 8201.
	/// </summary>
	[Register ("VAULT_FF_CASE_INSENSITIVE")]
	public const int VaultFfCaseInsensitive = 16384;
	[Register ("VAULT_FF_DONT_NEED_COMPRESSION")]
	public const int VaultFfDontNeedCompression = 1024;
	[Register ("VAULT_FF_DONT_NEED_ENCRYPTION")]
	public const int VaultFfDontNeedEncryption = 512;
	[Register ("VAULT_FF_EMULATE_FAT")]
	public const int VaultFfEmulateFat = 4096;
	[Register ("VAULT_FF_NEED_ATTRIBUTES")]
	public const int VaultFfNeedAttributes = 4;
	[Register ("VAULT_FF_NEED_FULL_NAME")]
	public const int VaultFfNeedFullName = 2;
	[Register ("VAULT_FF_NEED_LINK_DEST")]
	public const int VaultFfNeedLinkDest = 64;
	[Register ("VAULT_FF_NEED_METADATA_SIZE")]
	public const int VaultFfNeedMetadataSize = 16;
	[Register ("VAULT_FF_NEED_NAME")]
	public const int VaultFfNeedName = 1;
	[Register ("VAULT_FF_NEED_SIZE")]
	public const int VaultFfNeedSize = 8;
	[Register ("VAULT_FF_NEED_TIMES")]
	public const int VaultFfNeedTimes = 32;
	[Register ("VAULT_FF_RECURSIVE")]
	public const int VaultFfRecursive = 8192;
	/// <summary>
	/// The only format flag defined is bit 1.
	/// </summary>
	[Register ("VAULT_FMF_FAST_FORMAT")]
	public const int VaultFmfFastFormat = 1;
	/// <summary>
	/// File open modes are an enumeration (0 to 3), and they use the same numbers as the OM modes
	/// below.
	/// </summary>
	[Register ("VAULT_FOM_CREATE_ALWAYS")]
	public const int VaultFomCreateAlways = 1;
	[Register ("VAULT_FOM_CREATE_NEW")]
	public const int VaultFomCreateNew = 0;
	[Register ("VAULT_FOM_OPEN_ALWAYS")]
	public const int VaultFomOpenAlways = 3;
	[Register ("VAULT_FOM_OPEN_EXISTING")]
	public const int VaultFomOpenExisting = 2;
	/// <summary>
	/// Journaling modes 0, 1 and 2 run from none through metadata only to full; they are codes, not
	/// bits.
	/// </summary>
	[Register ("VAULT_JM_FULL")]
	public const int VaultJmFull = 2;
	[Register ("VAULT_JM_METADATA")]
	public const int VaultJmMetadata = 1;
	[Register ("VAULT_JM_NONE")]
	public const int VaultJmNone = 0;
	/// <summary>
	/// These open-mode codes match the FOM values above one for one.
	/// </summary>
	[Register ("VAULT_OM_CREATE_ALWAYS")]
	public const int VaultOmCreateAlways = 1;
	[Register ("VAULT_OM_CREATE_NEW")]
	public const int VaultOmCreateNew = 0;
	[Register ("VAULT_OM_OPEN_ALWAYS")]
	public const int VaultOmOpenAlways = 3;
	[Register ("VAULT_OM_OPEN_EXISTING")]
	public const int VaultOmOpenExisting = 2;
	/// <summary>
	/// Progress steps are distinct codes, not bits. The five checking passes are 1 to 5, and 6 and
	/// 7 have no name here.
	/// </summary>
	[Register ("VAULT_PO_CALCULATING_SIZE")]
	public const int VaultPoCalculatingSize = 16;
	[Register ("VAULT_PO_CHECKING_1")]
	public const int VaultPoChecking1 = 1;
	[Register ("VAULT_PO_CHECKING_2")]
	public const int VaultPoChecking2 = 2;
	[Register ("VAULT_PO_CHECKING_3")]
	public const int VaultPoChecking3 = 3;
	[Register ("VAULT_PO_CHECKING_4")]
	public const int VaultPoChecking4 = 4;
	[Register ("VAULT_PO_CHECKING_5")]
	public const int VaultPoChecking5 = 5;
	[Register ("VAULT_PO_COMPACTING")]
	public const int VaultPoCompacting = 14;
	[Register ("VAULT_PO_COMPRESSING")]
	public const int VaultPoCompressing = 10;
	[Register ("VAULT_PO_COPYING_FILES_FROM_VAULT")]
	public const int VaultPoCopyingFilesFromVault = 18;
	[Register ("VAULT_PO_COPYING_FILES_TO_VAULT")]
	public const int VaultPoCopyingFilesToVault = 17;
	[Register ("VAULT_PO_DECOMPRESSING")]
	public const int VaultPoDecompressing = 11;
	[Register ("VAULT_PO_DECRYPTING")]
	public const int VaultPoDecrypting = 13;
	[Register ("VAULT_PO_ENCRYPTING")]
	public const int VaultPoEncrypting = 12;
	[Register ("VAULT_PO_FORMATTING")]
	public const int VaultPoFormatting = 0;
	[Register ("VAULT_PO_PAGE_CORRUPTED")]
	public const int VaultPoPageCorrupted = 8;
	[Register ("VAULT_PO_PAGE_ORPHANED")]
	public const int VaultPoPageOrphaned = 9;
	[Register ("VAULT_PO_RESIZING")]
	public const int VaultPoResizing = 15;
	/// <summary>
	/// These are the character codes of '\' (92) and '/' (47), used as the path separator value.
	/// </summary>
	[Register ("VAULT_PSC_BACKSLASH")]
	public const int VaultPscBackslash = 92;
	[Register ("VAULT_PSC_SLASH")]
	public const int VaultPscSlash = 47;
	/// <summary>
	/// State flags are single bits from 1 to 256, so a state value is tested by masking. For
	/// example, 34 means ENCRYPTED (32) plus READ_ONLY (2).
	/// </summary>
	[Register ("VAULT_ST_ACCESS_TIME_USED")]
	public const int VaultStAccessTimeUsed = 16;
	[Register ("VAULT_ST_CORRUPTED")]
	public const int VaultStCorrupted = 4;
	[Register ("VAULT_ST_ENCRYPTED")]
	public const int VaultStEncrypted = 32;
	[Register ("VAULT_ST_FIXED_SIZE")]
	public const int VaultStFixedSize = 1;
	[Register ("VAULT_ST_PARTED")]
	public const int VaultStParted = 256;
	[Register ("VAULT_ST_PHYSICAL_VOLUME")]
	public const int VaultStPhysicalVolume = 128;
	[Register ("VAULT_ST_READ_ONLY")]
	public const int VaultStReadOnly = 2;
	[Register ("VAULT_ST_TRANSACTIONS_USED")]
	public const int VaultStTransactionsUsed = 8;
	[Register ("VAULT_ST_VALID_PASSWORD_SET")]
	public const int VaultStValidPasswordSet = 64;
	/// <summary>
	/// Tag data types are an enumeration from 0 to 5, one per tag, not combinable bits.
	/// </summary>
	[Register ("VAULT_TDT_ANSISTRING")]
	public const int VaultTdtAnsistring = 5;
	[Register ("VAULT_TDT_BOOLEAN")]
	public const int VaultTdtBoolean = 1;
	[Register ("VAULT_TDT_DATETIME")]
	public const int VaultTdtDatetime = 3;
	[Register ("VAULT_TDT_NUMBER")]
	public const int VaultTdtNumber = 4;
	[Register ("VAULT_TDT_RAWDATA")]
	public const int VaultTdtRawdata = 0;
	[Register ("VAULT_TDT_STRING")]
	public const int VaultTdtString = 2;
}
