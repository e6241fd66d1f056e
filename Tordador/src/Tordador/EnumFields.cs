namespace Tordador {
	/// <summary>
	/// A predefined set of compression levels.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultCompressionLevel {
		None = 0,
		Low = 1,
		High = 2,
	}

	/// <summary>
	/// Identifies the compression format.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultCompressionFormat {
		None = 0,
		Zip = 1,
		Bzip2 = 2,
		GZip = 3,
		Lzx = 4,
		Xz = 5,
	}

	/// <summary>
	/// Identifies the key derivation function (KDF) that will be used to create password-derived cryptographic keys.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultKeyDerivationFunction {
		RawBytes = 0,
		PBKDF2 = 1,
		PBKDF1 = 2,
	}

	/// <summary>
	/// Identifies the key length that will be used for the provided key derivation function (KDF).
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultKeyDerivationLength {
		Key128Bits = 0,
		Key192Bits = 1,
		Key256Bits = 2,
	}

	/// <summary>
	/// The cryptographic engine used to encrypt the data.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultEncryptionAlgorithm {
		None = 0,
		AES = 1,
		Rabbit = 2,
	}

	/// <summary>
	/// The operation mode to use with the block cipher algorithm, if the selected cipher requires one.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultBlockCipherMode {
		ECB = 0,
		CBC = 1,
	}

	/// <summary>
	/// The hashing engine to use.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultHashAlgorithm {
		None = 0,
		MD2 = 1,
		MD5 = 2,
		SHA160 = 3,
		SHA256 = 4,
		SHA384 = 5,
		SHA512 = 6,
		MAC = 7,
		CRC32 = 8,
	}

	/// <summary>
	/// The message authentication code algorithm engine to use.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultMessageAuthenticationCode {
		MD2 = 0,
		MD5 = 1,
		SHA160 = 2,
		SHA256 = 3,
		SHA384 = 4,
		SHA512 = 5,
	}

	/// <summary>
	/// Controls how an open request should be processed.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultOpenAction {
		OpenFile = 0,
		CreateNewFileMustNotExist = 1,
		CreateNewFileOverwriteIfExist = 2,
	}

	/// <summary>
	/// Identifies the action to take when the file already exists in the vault.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultFileConflictAction {
		StopOperation = 0,
		RenameSource = 1,
		RenameExisting = 2,
		Overwrite = 3,
	}

	/// <summary>
	/// The current status code of the long-running operation.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultLongOperationStatus {
		Idle = 0,
		Flushing = 1,
		Compressing = 2,
		Decompressing = 3,
		Rekeying = 4,
	}

	/// <summary>
	/// Indicates the current operation being processed, if the CBVault.Compressing or CBVault.Decompressing.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultLongOperationStage {
		Compacting = 0,
		CheckingFiles = 1,
		RemovingDeleted = 2,
		AddingFiles = 3,
		GeneratingRootHashes = 4,
		GeneratingHmac = 5,
		ApplyingChanges = 6,
		UpdatingIndexes = 7,
		Cleanup = 8,
		ReadingHeader = 9,
		PreparingToCreate = 10,
		Done = 11,
	}

	/// <summary>
	/// The action to take in response to the key derivation function (KDF).
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultProceedAction {
		Stop = 0,
		Continue = 1,
	}

	/// <summary>
	/// The action to take when copying a file and the target file already exists.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultCopyAction {
		Abort = 0,
		Skip = 1,
		Overwrite = 2,
		Fail = 3,
	}

	/// <summary>
	/// The operation to perform.
	/// </summary>
	/// <format type="text/csharp" />
	public enum CBVaultHashOperation {
		StartHashing = 0,
		UpdateHash = 1,
		CloseHash = 2,
	}
}
