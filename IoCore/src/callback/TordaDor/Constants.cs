/*
 * Gathers the integer codes the public API passes around: negative error codes, bit-flag sets and
 * plain enumerated values. Flag groups use distinct powers of two, so several flags can be set
 * together with OR and tested with AND. Enumerated groups use consecutive small numbers, where
 * OR-ing two values yields another, unrelated value. Several groups reuse the same numbers, so a
 * value only has meaning together with the parameter or property it is passed to.
 */
using System;

#region Naming namespace
namespace callback.TordaDor {
#endregion
	/// <summary>
	/// Holds only const fields. Their values are copied into calling assemblies at build time, so
	/// changing one here needs those callers rebuilt.
	/// </summary>
	public class Constants {
		// Errors
		public const int VAULT_ERR_INVALID_VAULT_FILE = -1;
  		/// <summary>
  		/// Error codes are negative, from -1 down to -43, and skip -34 and -36.
  		/// TordaDorException.Code is -1 when no code was given, which equals
  		/// VAULT_ERR_INVALID_VAULT_FILE.
  		/// </summary>
  		public const int VAULT_ERR_INVALID_PAGE_SIZE = -2;
  		public const int VAULT_ERR_VAULT_CORRUPTED = -3;
  		public const int VAULT_ERR_TOO_MANY_TRANSACTIONS = -4;
  		public const int VAULT_ERR_FILE_ALREADY_EXISTS = -5;
  		public const int VAULT_ERR_TRANSACTIONS_STILL_ACTIVE = -6;
  		public const int VAULT_ERR_TAG_ALREADY_EXISTS = -7;
  		public const int VAULT_ERR_FILE_NOT_FOUND = -8;
  		public const int VAULT_ERR_PATH_NOT_FOUND = -9;
  		public const int VAULT_ERR_SHARING_VIOLATION = -10;
  		public const int VAULT_ERR_SEEK_BEYOND_EOF = -11;
  		public const int VAULT_ERR_NO_MORE_FILES = -12;
  		public const int VAULT_ERR_INVALID_FILE_NAME = -13;
  		public const int VAULT_ERR_VAULT_ACTIVE = -14;
  		public const int VAULT_ERR_VAULT_NOT_ACTIVE = -15;
  		public const int VAULT_ERR_INVALID_PASSWORD = -16;
  		public const int VAULT_ERR_VAULT_READ_ONLY = -17;
  		public const int VAULT_ERR_NO_ENCRYPTION_HANDLERS = -18;
  		public const int VAULT_ERR_OUT_OF_MEMORY = -19;
  		public const int VAULT_ERR_SYMLINK_DESTINATION_NOT_FOUND = -20;
		public const int VAULT_ERR_FILE_IS_NOT_SYMLINK = -21;
		public const int VAULT_ERR_BUFFER_TOO_SMALL = -22;
		public const int VAULT_ERR_BAD_COMPRESSED_DATA = -23;
		public const int VAULT_ERR_INVALID_PARAMETER = -24;
		public const int VAULT_ERR_VAULT_FULL = -25;
		public const int VAULT_ERR_INTERRUPTED_BY_USER = -26;
		public const int VAULT_ERR_TAG_NOT_FOUND = -27;
		public const int VAULT_ERR_DIRECTORY_NOT_EMPTY = -28;
		public const int VAULT_ERR_HANDLE_CLOSED = -29;
		public const int VAULT_ERR_INVALID_STREAM_HANDLE = -30;
		public const int VAULT_ERR_FILE_ACCESS_DENIED = -31;
		public const int VAULT_ERR_NO_COMPRESSION_HANDLERS = -32;
		public const int VAULT_ERR_NOT_IMPLEMENTED = -33;
		public const int VAULT_ERR_DRIVER_NOT_INSTALLED = -35;
		public const int VAULT_ERR_NEW_VAULT_VERSION = -37;
		public const int VAULT_ERR_FILE_IS_NOT_DIRECTORY = -38;
		public const int VAULT_ERR_INVALID_TAG_DATA_TYPE = -39;
		public const int VAULT_ERR_VAULT_FILE_DOES_NOT_EXIST = -40;
		public const int VAULT_ERR_VAULT_FILE_ALREADY_EXISTS = -41;
		public const int VAULT_ERR_CALLBACK_MODE_FAILURE = -42;
		public const int VAULT_ERR_EXTERNAL_ERROR = -43;

		// File attributes
		public const int VAULT_FATTR_FILE = 1;
		/// <summary>
		/// Attribute bits from 1 to 32768 are single flags. NO_USER_CHANGE, 61503, is the sum of
		/// the six lowest bits (1 through 32) and the four reserved bits (4096 through 32768).
		/// USER_DEFINED, 2146435072, covers bits 20 through 30. ANY_FILE is int.MaxValue, every bit
		/// except the sign bit.
		/// </summary>
		public const int VAULT_FATTR_DIRECTORY = 2;
		public const int VAULT_FATTR_DATA_STREAM = 4;
		public const int VAULT_FATTR_COMPRESSED = 8;
		public const int VAULT_FATTR_ENCRYPTED = 16;
		public const int VAULT_FATTR_SYMLINK = 32;
		public const int VAULT_FATTR_READONLY = 64;
		public const int VAULT_FATTR_ARCHIVE = 128;
		public const int VAULT_FATTR_HIDDEN = 256;
		public const int VAULT_FATTR_SYSTEM = 512;
		public const int VAULT_FATTR_TEMPORARY = 1024;
		public const int VAULT_FATTR_DELETE_ON_CLOSE = 2048;
		public const int VAULT_FATTR_RESERVED_0 = 4096;
		public const int VAULT_FATTR_RESERVED_1 = 8192;
		public const int VAULT_FATTR_RESERVED_2 = 16384;
		public const int VAULT_FATTR_RESERVED_3 = 32768;
		public const int VAULT_FATTR_NO_USER_CHANGE = 61503;
		public const int VAULT_FATTR_USER_DEFINED = 2146435072;
  		public const int VAULT_FATTR_ANY_FILE = 2147483647;

		// Check and repair flags
		public const int VAULT_CR_CHECK_ONLY = 1;
		/// <summary>
		/// Check-and-repair flags are bits and can be combined; CHECK_ONLY | CHECK_ALL_PAGES gives
		/// 3.
		/// </summary>
		public const int VAULT_CR_CHECK_ALL_PAGES = 2;

		// Format-related flags
		public const int VAULT_FMF_FAST_FORMAT = 1;
		/// <summary>
		/// The JM values are consecutive, not bits. METADATA | FULL gives 3, which matches none of
		/// them.
		/// </summary>
		public const int VAULT_JM_NONE = 0;
		public const int VAULT_JM_METADATA = 1;
		public const int VAULT_JM_FULL = 2;

		// Find file flags
		public const int VAULT_FF_NEED_NAME = 1;
		/// <summary>
		/// Find flags are distinct bits. For example, NEED_NAME | NEED_SIZE | RECURSIVE gives 1 + 8
		/// + 8192 = 8201. The values 128, 256 and 2048 are not assigned here.
		/// </summary>
		public const int VAULT_FF_NEED_FULL_NAME = 2;
		public const int VAULT_FF_NEED_ATTRIBUTES = 4;
		public const int VAULT_FF_NEED_SIZE = 8;
		public const int VAULT_FF_NEED_METADATA_SIZE = 16;
		public const int VAULT_FF_NEED_TIMES = 32;
		public const int VAULT_FF_NEED_LINK_DEST = 64;
		public const int VAULT_FF_DONT_NEED_ENCRYPTION = 512;
		public const int VAULT_FF_DONT_NEED_COMPRESSION = 1024;
		public const int VAULT_FF_EMULATE_FAT = 4096;
		public const int VAULT_FF_RECURSIVE = 8192;
		public const int VAULT_FF_CASE_INSENSITIVE = 16384;

		// File open modes
		public const int VAULT_OM_CREATE_NEW = 0;
		/// <summary>
		/// Open modes are consecutive values 0 to 3 and are used one at a time. The VAULT_FOM_*
		/// group below repeats the same four numbers.
		/// </summary>
		public const int VAULT_OM_CREATE_ALWAYS = 1;
		public const int VAULT_OM_OPEN_EXISTING = 2;
		public const int VAULT_OM_OPEN_ALWAYS = 3;

		// Vault state flags
		public const int VAULT_ST_FIXED_SIZE = 1;
		/// <summary>
		/// State flags are bits, so a state value is tested with AND, for example state &amp;
		/// VAULT_ST_ENCRYPTED being nonzero.
		/// </summary>
		public const int VAULT_ST_READ_ONLY = 2;
		public const int VAULT_ST_CORRUPTED = 4;
		public const int VAULT_ST_TRANSACTIONS_USED = 8;
		public const int VAULT_ST_ACCESS_TIME_USED = 16;
		public const int VAULT_ST_ENCRYPTED = 32;
		public const int VAULT_ST_VALID_PASSWORD_SET = 64;
		public const int VAULT_ST_PHYSICAL_VOLUME = 128;
		public const int VAULT_ST_PARTED = 256;

		// Metadata tag data types
		public const int VAULT_TDT_RAWDATA = 0;
		/// <summary>
		/// Tag data types run consecutively from 0 to 5 and are not bits.
		/// </summary>
		public const int VAULT_TDT_BOOLEAN = 1;
		public const int VAULT_TDT_STRING = 2;
		public const int VAULT_TDT_DATETIME = 3;
		public const int VAULT_TDT_NUMBER = 4;
		public const int VAULT_TDT_ANSISTRING = 5;
		/// <summary>
		/// The two path-separator values are the character codes of backslash (92) and slash (47).
		/// </summary>
		public const int VAULT_PSC_BACKSLASH = 92;
		public const int VAULT_PSC_SLASH = 47;

		// Compression methods
		public const int VAULT_CM_NONE = 0;
		/// <summary>
		/// Compression methods are consecutive values 0 to 4, not bits.
		/// </summary>
		public const int VAULT_CM_DEFAULT = 1;
		public const int VAULT_CM_CUSTOM = 2;
		public const int VAULT_CM_ZLIB = 3;
		public const int VAULT_CM_RLE = 4;


		// Encryption methods
		public const int VAULT_EM_NONE = 0;
		/// <summary>
		/// Encryption methods are distinct values, not combinable bits. They fall in the ranges 0
		/// to 5, 35 to 37 and 67 to 69, with 255 set apart.
		/// </summary>
		public const int VAULT_EM_DEFAULT = 1;
		public const int VAULT_EM_XTS_AES256_PBKDF2_HMAC_SHA256 = 2;
		public const int VAULT_EM_CUSTOM256_PBKDF2_HMAC_SHA256 = 3;
		public const int VAULT_EM_CUSTOM512_PBKDF2_HMAC_SHA256 = 4;
		public const int VAULT_EM_CUSTOM1024_PBKDF2_HMAC_SHA256 = 5;
		public const int VAULT_EM_CUSTOM256_CUSTOM_KEY_DERIVE = 35;
		public const int VAULT_EM_CUSTOM512_CUSTOM_KEY_DERIVE = 36;
		public const int VAULT_EM_CUSTOM1024_CUSTOM_KEY_DERIVE = 37;
		public const int VAULT_EM_CUSTOM256_DIRECT_KEY = 67;
		public const int VAULT_EM_CUSTOM512_DIRECT_KEY = 68;
		public const int VAULT_EM_CUSTOM1024_DIRECT_KEY = 69;
		public const int VAULT_EM_UNKNOWN = 255;

		/// <summary>
		/// These four equal VAULT_OM_CREATE_NEW through VAULT_OM_OPEN_ALWAYS one for one, so either
		/// group yields the same numbers.
		/// </summary>
		public const int VAULT_FOM_CREATE_NEW = 0;
		public const int VAULT_FOM_CREATE_ALWAYS = 1;
		public const int VAULT_FOM_OPEN_EXISTING = 2;
		public const int VAULT_FOM_OPEN_ALWAYS = 3;

		// Progress types
		public const int VAULT_PO_FORMATTING = 0;
		/// <summary>
		/// Progress values name the current operation and are not bits. 6 and 7 are not assigned,
		/// and the numbering resumes at 8.
		/// </summary>
		public const int VAULT_PO_CHECKING_1 = 1;
		public const int VAULT_PO_CHECKING_2 = 2;
		public const int VAULT_PO_CHECKING_3 = 3;
		public const int VAULT_PO_CHECKING_4 = 4;
		public const int VAULT_PO_CHECKING_5 = 5;
  		public const int VAULT_PO_PAGE_CORRUPTED = 8;
  		public const int VAULT_PO_PAGE_ORPHANED = 9;
  		public const int VAULT_PO_COMPRESSING = 10;
  		public const int VAULT_PO_DECOMPRESSING = 11;
  		public const int VAULT_PO_ENCRYPTING = 12;
  		public const int VAULT_PO_DECRYPTING = 13;
  		public const int VAULT_PO_COMPACTING = 14;
  		public const int VAULT_PO_RESIZING = 15;
  		public const int VAULT_PO_CALCULATING_SIZE = 16;
  		public const int VAULT_PO_COPYING_FILES_TO_VAULT = 17;
  		public const int VAULT_PO_COPYING_FILES_FROM_VAULT = 18;

		// Copy Files Flags
		public const int VAULT_CFF_OVERWRITE_NONE = 0;
		/// <summary>
		/// The overwrite choices 0 to 2 are single values: OVERWRITE_IF_NEWER | OVERWRITE_ALL gives
		/// 3, which is none of them. The higher values are bits added to one choice, e.g.
		/// OVERWRITE_ALL | INCLUDE_SUBDIRS_WITH_CONTENTS gives 2 + 65536 = 65538.
		/// </summary>
		public const int VAULT_CFF_OVERWRITE_IF_NEWER = 1;
		public const int VAULT_CFF_OVERWRITE_ALL = 2;
		public const int VAULT_CFF_INCLUDE_SUBDIRS_WITH_CONTENTS = 65536;
		public const int VAULT_CFF_INCLUDE_SUBDIRS_NO_CONTENTS = 131072;
		public const int VAULT_CFF_COPY_DIRS_STRUCTURE = 262144;
		public const int VAULT_CFF_COPY_STRUCTURE = 524288;
		public const int VAULT_CFF_FIRE_COPY_EVENTS = 1073741824;
		/// <summary>
		/// Module identifiers are bits, so one value can name several modules;
		/// MODULE_DRIVER_PNP_BUS | MODULE_DRIVER_FS gives 5.
		/// </summary>
		public const int MODULE_DRIVER_PNP_BUS = 1;
		public const int MODULE_DRIVER_BLOCK = 2;
		public const int MODULE_DRIVER_FS = 4;
		public const int MODULE_HELPER_DLL = 65536;
		public const int STG_DACCESS_READ = 1;
		public const int STG_DACCESS_WRITE = 2;
		/// <summary>
		/// READWRITE is READ | WRITE, that is 1 | 2 = 3.
		/// </summary>
		public const int STG_DACCESS_READWRITE = 3;
		/// <summary>
		/// Install options are bits and can be combined, e.g. 1 | 4 = 5.
		/// </summary>
		public const int INSTALL_REMOVE_OLD_VERSIONS = 1;
		public const int INSTALL_KEEP_START_TYPE = 2;
		public const int INSTALL_OVERWRITE_SAME_VERSION = 4;
		public const int UNINSTALL_VERSION_PREVIOUS = 1;
		public const int UNINSTALL_VERSION_CURRENT = 2;
		/// <summary>
		/// VERSION_ALL is VERSION_PREVIOUS | VERSION_CURRENT, that is 1 | 2 = 3.
		/// </summary>
		public const int UNINSTALL_VERSION_ALL = 3;
		/// <summary>
		/// Status values are 0, 1 and 4; 2 and 3 are not assigned.
		/// </summary>
		public const int MODULE_STATUS_NOT_PRESENT = 0;
		public const int MODULE_STATUS_STOPPED = 1;
		public const int MODULE_STATUS_RUNNING = 4;
		/// <summary>
		/// Mounting-point flags reuse bits across names. LOCAL and LOCAL_FUSE are both 268435456,
		/// and AUTOCREATE_DRIVE_LETTER and SYMLINK_DEBUG are both 1073741824.
		/// DRIVE_LETTER_NOTIFY_ASYNC and SYMLINK_SYSTEM_DEBUG are both 536870912, and NETWORK and
		/// NETWORK_MACOS are both 262144. A bit test for one name is therefore also true for its
		/// twin.
		/// </summary>
		public const int STGMP_SIMPLE = 65536;
		public const int STGMP_MOUNT_MANAGER = 131072;
		public const int STGMP_NETWORK = 262144;
		public const int STGMP_LOCAL = 268435456;
		/// <summary>
		/// The STGMP_NETWORK_* values 1 to 16 sit below the 65536 mount-type bits and can be ORed
		/// with them; STGMP_NETWORK | STGMP_NETWORK_READ_ACCESS gives 262148.
		/// </summary>
		public const int STGMP_NETWORK_ALLOW_MAP_AS_DRIVE = 1;
		public const int STGMP_NETWORK_HIDDEN_SHARE = 2;
		public const int STGMP_NETWORK_READ_ACCESS = 4;
		public const int STGMP_NETWORK_WRITE_ACCESS = 8;
		public const int STGMP_NETWORK_CLAIM_SERVER_NAME = 16;
		public const int STGMP_DRIVE_LETTER_NOTIFY_ASYNC = 536870912;
		public const int STGMP_AUTOCREATE_DRIVE_LETTER = 1073741824;
		public const int STGMP_LOCAL_FUSE = 268435456;
		public const int STGMP_SYMLINK_DEBUG = 1073741824;
		public const int STGMP_SYMLINK_SYSTEM_DEBUG = 536870912;
		public const int STGMP_NETWORK_MACOS = 262144;
		/// <summary>
		/// Storage types are the single values 0, 1 and 3; 2 is not assigned.
		/// </summary>
		public const int STGT_DISK = 0;
		public const int STGT_CDROM = 1;
		public const int STGT_DISK_PNP = 3;
		/// <summary>
		/// Characteristic flags are bits. Values from 32 up to 4096 are not assigned here.
		/// </summary>
		public const int STGC_FLOPPY_DISKETTE = 1;
		public const int STGC_READONLY_DEVICE = 2;
		public const int STGC_WRITE_ONCE_MEDIA = 8;
		public const int STGC_REMOVABLE_MEDIA = 16;
		public const int STGC_AUTOCREATE_DRIVE_LETTER = 8192;
		public const int STGC_SHOW_IN_EJECTION_TRAY = 16384;
		public const int STGC_ALLOW_EJECTION = 32768;
		public const int STGC_RESERVED_1 = 65536;
		public const int STGC_RESERVED_2 = 131072;
		/// <summary>
		/// Share modes are bits, so FILE_SYS_SHARE_READ | FILE_SYS_SHARE_WRITE gives 3 and allows
		/// both.
		/// </summary>
		public const int FILE_SYS_SHARE_READ = 1;
		public const int FILE_SYS_SHARE_WRITE = 2;
		public const int FILE_SYS_SHARE_DELETE = 4;
	}
}
