/*
 * Defines the argument objects passed to the vault component's events, plus a small object pool
 * for each argument type. Each argument class holds internal fields that the raising code fills
 * in. Inputs are exposed through read-only properties, and setters exist only for values a handler
 * hands back, such as ResultCode, sizes, flags or a password. Each pool keeps finished objects in
 * a lock-guarded ArrayList used as a stack, so Take reuses the most recently returned instance and
 * Return keeps at most twice the processor count. A typical cycle is Take, fill the internal
 * fields, raise the event, read the writable properties, then Return.
 */
using System;
using System.Collections;
using System.ComponentModel;
using static System.Net.Mime.MediaTypeNames;

using Microsoft.Win32;

namespace callback.TordaDor {
/// <summary>
/// Arguments for a compression request: the input region is a native pointer plus an int length,
/// and the output goes through OutData and OutSize. Only OutSize and ResultCode have setters, so a
/// handler can report how many bytes it produced and a status, but it cannot swap in a different
/// output pointer.
/// </summary>
public class CBVaultDataCompressEventArgs : EventArgs
{
	/// <summary>
	/// Internal and not read by any member of this class; every argument class in the file carries
	/// the same field.
	/// </summary>
	internal string Charset;

	/// <summary>
	/// Pointers start as IntPtr.Zero, so a freshly constructed instance reports no buffer until the
	/// raising code assigns one; a pooled instance instead keeps whatever pointer it held last
	/// time.
	/// </summary>
	internal IntPtr _InData = IntPtr.Zero;
	internal int _InSize;
	internal IntPtr _OutData = IntPtr.Zero;
	internal int _OutSize;
	internal int _CompressionLevel;
	internal int _ResultCode;

	public IntPtr InData{
		get { return _InData; }
	}

	public int InSize{
		get { return _InSize; }
	}

	public IntPtr OutData{
		get { return _OutData; }
	}

	/// <summary>
	/// Writable so the handler can store the produced length on the same object it was given.
	/// </summary>
	public int OutSize{
		get { return _OutSize; }
		set { _OutSize = value; }
	}

	public int CompressionLevel{
		get { return _CompressionLevel; }
	}

	/// <summary>
	/// Starts at 0 on a new instance, and a handler stores its status here. On a reused instance it
	/// holds the previous value unless the raising code resets it.
	/// </summary>
	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Bounded recycling stack for compress arguments, safe to reach from several threads because every
/// access goes through lock(items). Return does not clear fields, so whoever takes an instance must
/// overwrite every field it relies on before raising the event.
/// </summary>
internal class CBVaultDataCompressEventArgsPool{
	/// <summary>
	/// Serves both as storage and as the lock object; it is created once in the constructor and
	/// never replaced, which keeps the lock target stable.
	/// </summary>
	private ArrayList items;
	/// <summary>
	/// The initializer value 4 is overwritten in the constructor before any call can use it.
	/// </summary>
	private int maxPoolItems = 4;
	public CBVaultDataCompressEventArgsPool(){
		// The cap scales with cores: on an 8-processor machine the pool keeps up to 16 idle
		// objects. The ArrayList is pre-sized to that cap, so Add never has to grow it while under
		// the cap.
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	/// <summary>
	/// Pops from the end, so removal needs no shifting and the most recently returned object is
	/// reused first. When the list is empty it allocates a new instance, so Take never waits for a
	/// pooled item.
	/// </summary>
	public CBVaultDataCompressEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				// Reading and removing happen inside the same lock, so two threads can never
				// receive the same pooled object from one slot.
				CBVaultDataCompressEventArgs r = (CBVaultDataCompressEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			// Construction also happens inside the lock, but it is only an allocation, so the lock
			// is held briefly.
			return new CBVaultDataCompressEventArgs();
		}
	}

	/// <summary>
	/// Adds obj for reuse if room remains; when the pool already holds maxPoolItems objects, the
	/// argument is dropped for the garbage collector. Nothing checks for null or for an object
	/// already in the list, so each instance should be returned once. A null returned here would
	/// later come back from Take as null through the cast.
	/// </summary>
	public void Return(CBVaultDataCompressEventArgs obj){
		lock (items) {
				// Example with a cap of 16: a Return made while 16 objects are already pooled
				// leaves Count at 16 and discards that object.
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Decompression counterpart of the compress arguments, with the same pointer-and-length layout but
/// no compression level; again only OutSize and ResultCode are writable.
/// </summary>
public class CBVaultDataDecompressEventArgs : EventArgs
{
	internal string Charset;

	internal IntPtr _InData = IntPtr.Zero;
	internal int _InSize;
	internal IntPtr _OutData = IntPtr.Zero;
	internal int _OutSize;
	internal int _ResultCode;

	public IntPtr InData{
		get { return _InData; }
	}

	public int InSize{
		get { return _InSize; }
	}

	public IntPtr OutData{
		get { return _OutData; }
	}

	public int OutSize{
		get { return _OutSize; }
		set { _OutSize = value; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Same stack-style pool as the compress one, holding decompress arguments under its own lock, so
/// contention on one event type does not block another.
/// </summary>
internal class CBVaultDataDecompressEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultDataDecompressEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultDataDecompressEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultDataDecompressEventArgs r = (CBVaultDataDecompressEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultDataDecompressEventArgs();
		}
	}

	public void Return(CBVaultDataDecompressEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Decryption request carrying a key, two salts and a data region, each as a native pointer with an
/// int size. None of the pointers or sizes has a setter, so apart from ResultCode, anything a
/// handler produces can only travel through the memory those pointers reference.
/// </summary>
public class CBVaultDataDecryptEventArgs : EventArgs
{
	internal string Charset;

	/// <summary>
	/// Each pointer is paired with the int field that follows it, and the class does not check that
	/// a pointer and its size agree.
	/// </summary>
	internal IntPtr _Key = IntPtr.Zero;
	internal int _KeyLength;
	internal IntPtr _Salt1 = IntPtr.Zero;
	internal int _Salt1Size;
	internal IntPtr _Salt2 = IntPtr.Zero;
	internal int _Salt2Size;
	internal IntPtr _Data = IntPtr.Zero;
	internal int _DataSize;
	internal int _ResultCode;

	public IntPtr Key{
		get { return _Key; }
	}

	public int KeyLength{
		get { return _KeyLength; }
	}

	public IntPtr Salt1{
		get { return _Salt1; }
	}

	public int Salt1Size{
		get { return _Salt1Size; }
	}

	public IntPtr Salt2{
		get { return _Salt2; }
	}

	public int Salt2Size{
		get { return _Salt2Size; }
	}

	public IntPtr Data{
		get { return _Data; }
	}

	public int DataSize{
		get { return _DataSize; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for decrypt arguments; reused instances still hold the key, salt and data pointers from
/// their previous event until those fields are overwritten.
/// </summary>
internal class CBVaultDataDecryptEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultDataDecryptEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultDataDecryptEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultDataDecryptEventArgs r = (CBVaultDataDecryptEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultDataDecryptEventArgs();
		}
	}

	public void Return(CBVaultDataDecryptEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Encryption request with the same fields as the decrypt arguments; only ResultCode is writable,
/// so any other output goes back through the referenced memory.
/// </summary>
public class CBVaultDataEncryptEventArgs : EventArgs
{
	internal string Charset;

	internal IntPtr _Key = IntPtr.Zero;
	internal int _KeyLength;
	internal IntPtr _Salt1 = IntPtr.Zero;
	internal int _Salt1Size;
	internal IntPtr _Salt2 = IntPtr.Zero;
	internal int _Salt2Size;
	internal IntPtr _Data = IntPtr.Zero;
	internal int _DataSize;
	internal int _ResultCode;

	public IntPtr Key{
		get { return _Key; }
	}

	public int KeyLength{
		get { return _KeyLength; }
	}

	public IntPtr Salt1{
		get { return _Salt1; }
	}

	public int Salt1Size{
		get { return _Salt1Size; }
	}

	public IntPtr Salt2{
		get { return _Salt2; }
	}

	public int Salt2Size{
		get { return _Salt2Size; }
	}

	public IntPtr Data{
		get { return _Data; }
	}

	public int DataSize{
		get { return _DataSize; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for encrypt arguments, capped at twice the processor count like every other pool here.
/// </summary>
internal class CBVaultDataEncryptEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultDataEncryptEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultDataEncryptEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultDataEncryptEventArgs r = (CBVaultDataEncryptEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultDataEncryptEventArgs();
		}
	}

	public void Return(CBVaultDataEncryptEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Error report with a numeric code and a text description; it has no setters, so a handler can
/// only read it.
/// </summary>
public class CBVaultErrorEventArgs : EventArgs
{
	internal string Charset;

	internal int _ErrorCode;
	internal string _Description;

	public int ErrorCode{
		get { return _ErrorCode; }
	}

	public string Description{
		get { return _Description; }
	}
}

/// <summary>
/// Pool for error arguments; because Description is a reference, a pooled instance keeps its last
/// string reachable until the field is overwritten.
/// </summary>
internal class CBVaultErrorEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultErrorEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultErrorEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultErrorEventArgs r = (CBVaultErrorEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultErrorEventArgs();
		}
	}

	public void Return(CBVaultErrorEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Notification after a copy, with source, destination and an int attribute value; only ResultCode
/// is writable.
/// </summary>
public class CBVaultFileAfterCopyEventArgs : EventArgs
{
	internal string Charset;

	internal string _SourcePath;
	internal string _DestinationPath;
	internal int _Attributes;
	internal int _ResultCode;

	public string SourcePath{
		get { return _SourcePath; }
	}

	public string DestinationPath{
		get { return _DestinationPath; }
	}

	public int Attributes{
		get { return _Attributes; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for after-copy arguments, following the same take-from-end, drop-when-full rules.
/// </summary>
internal class CBVaultFileAfterCopyEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultFileAfterCopyEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultFileAfterCopyEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultFileAfterCopyEventArgs r = (CBVaultFileAfterCopyEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultFileAfterCopyEventArgs();
		}
	}

	public void Return(CBVaultFileAfterCopyEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Arguments raised before a copy. Unlike the after-copy arguments, the handler may change
/// Attributes and set Skip, and DestinationExists tells it whether the target is already present.
/// </summary>
public class CBVaultFileBeforeCopyEventArgs : EventArgs
{
	internal string Charset;

	internal string _SourcePath;
	internal string _DestinationPath;
	internal int _Attributes;
	internal bool _DestinationExists;
	internal bool _Skip;
	internal int _ResultCode;

	public string SourcePath{
		get { return _SourcePath; }
	}

	public string DestinationPath{
		get { return _DestinationPath; }
	}

	/// <summary>
	/// Writable here but read-only in the after-copy arguments, so only the before-copy handler can
	/// adjust the attributes.
	/// </summary>
	public int Attributes{
		get { return _Attributes; }
		set { _Attributes = value; }
	}

	public bool DestinationExists{
		get { return _DestinationExists; }
	}

	/// <summary>
	/// A bool defaults to false on a new instance, but a pooled instance keeps a true left by an
	/// earlier handler unless the raising code resets it.
	/// </summary>
	public bool Skip{
		get { return _Skip; }
		set { _Skip = value; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for before-copy arguments.
/// </summary>
internal class CBVaultFileBeforeCopyEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultFileBeforeCopyEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultFileBeforeCopyEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultFileBeforeCopyEventArgs r = (CBVaultFileBeforeCopyEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultFileBeforeCopyEventArgs();
		}
	}

	public void Return(CBVaultFileBeforeCopyEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Asks the handler for a password for FileName. Password and TTLInCache are both writable, so the
/// handler can supply the secret and a cache lifetime in the same call.
/// </summary>
public class CBVaultFilePasswordNeededEventArgs : EventArgs
{
	internal string Charset;

	internal string _FileName;
	internal string _Password;
	internal int _TTLInCache;
	internal int _ResultCode;

	public string FileName{
		get { return _FileName; }
	}

	/// <summary>
	/// Stays null on a new instance until a handler assigns it; a pooled instance can still hold
	/// the password string from its previous use.
	/// </summary>
	public string Password{
		get { return _Password; }
		set { _Password = value; }
	}

	/// <summary>
	/// Plain int with no range check here, so zero or negative values pass through unchanged.
	/// </summary>
	public int TTLInCache{
		get { return _TTLInCache; }
		set { _TTLInCache = value; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for password-request arguments.
/// </summary>
internal class CBVaultFilePasswordNeededEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultFilePasswordNeededEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultFilePasswordNeededEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultFilePasswordNeededEventArgs r = (CBVaultFilePasswordNeededEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultFilePasswordNeededEventArgs();
		}
	}

	public void Return(CBVaultFilePasswordNeededEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Hash request with password, salt and hash regions as pointer-and-size pairs. All of them are
/// read-only, so apart from ResultCode, anything a handler returns has to be written into memory
/// behind these pointers.
/// </summary>
public class CBVaultHashCalculateEventArgs : EventArgs
{
	internal string Charset;

	internal IntPtr _Password = IntPtr.Zero;
	internal int _PasswordSize;
	internal IntPtr _Salt = IntPtr.Zero;
	internal int _SaltSize;
	internal IntPtr _Hash = IntPtr.Zero;
	internal int _HashSize;
	internal int _ResultCode;

	public IntPtr Password{
		get { return _Password; }
	}

	public int PasswordSize{
		get { return _PasswordSize; }
	}

	public IntPtr Salt{
		get { return _Salt; }
	}

	public int SaltSize{
		get { return _SaltSize; }
	}

	public IntPtr Hash{
		get { return _Hash; }
	}

	public int HashSize{
		get { return _HashSize; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for hash arguments.
/// </summary>
internal class CBVaultHashCalculateEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultHashCalculateEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultHashCalculateEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultHashCalculateEventArgs r = (CBVaultHashCalculateEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultHashCalculateEventArgs();
		}
	}

	public void Return(CBVaultHashCalculateEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Key-derivation request shaped like the hash arguments, with Key and KeySize in place of Hash and
/// HashSize.
/// </summary>
public class CBVaultKeyDeriveEventArgs : EventArgs
{
	internal string Charset;

	internal IntPtr _Password = IntPtr.Zero;
	internal int _PasswordSize;
	internal IntPtr _Salt = IntPtr.Zero;
	internal int _SaltSize;
	internal IntPtr _Key = IntPtr.Zero;
	internal int _KeySize;
	internal int _ResultCode;

	public IntPtr Password{
		get { return _Password; }
	}

	public int PasswordSize{
		get { return _PasswordSize; }
	}

	public IntPtr Salt{
		get { return _Salt; }
	}

	public int SaltSize{
		get { return _SaltSize; }
	}

	public IntPtr Key{
		get { return _Key; }
	}

	public int KeySize{
		get { return _KeySize; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for key-derivation arguments.
/// </summary>
internal class CBVaultKeyDeriveEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultKeyDeriveEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultKeyDeriveEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultKeyDeriveEventArgs r = (CBVaultKeyDeriveEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultKeyDeriveEventArgs();
		}
	}

	public void Return(CBVaultKeyDeriveEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Progress report carrying Operation, FileName, Progress and Total. CanStop is read-only while
/// Stop is writable, so the raising code states whether stopping is allowed and the handler can
/// only request it.
/// </summary>
public class CBVaultProgressEventArgs : EventArgs
{
	internal string Charset;

	internal int _Operation;
	internal string _FileName;
	internal int _Progress;
	internal int _Total;
	internal bool _CanStop;
	internal bool _Stop;

	public int Operation{
		get { return _Operation; }
	}

	public string FileName{
		get { return _FileName; }
	}

	/// <summary>
	/// Progress and Total are both int, so counts are limited to int.MaxValue; the class neither
	/// relates the two values nor guards against Total being 0.
	/// </summary>
	public int Progress{
		get { return _Progress; }
	}

	public int Total{
		get { return _Total; }
	}

	public bool CanStop{
		get { return _CanStop; }
	}

	public bool Stop{
		get { return _Stop; }
		set { _Stop = value; }
	}
}

/// <summary>
/// Pool for progress arguments.
/// </summary>
internal class CBVaultProgressEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultProgressEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultProgressEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultProgressEventArgs r = (CBVaultProgressEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultProgressEventArgs();
		}
	}

	public void Return(CBVaultProgressEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Close request that identifies the vault only by a long handle.
/// </summary>
public class CBVaultVaultCloseEventArgs : EventArgs
{
	internal string Charset;

	internal long _VaultHandle;
	internal int _ResultCode;

	public long VaultHandle{
		get { return _VaultHandle; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for close arguments.
/// </summary>
internal class CBVaultVaultCloseEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultCloseEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultCloseEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultCloseEventArgs r = (CBVaultVaultCloseEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultCloseEventArgs();
		}
	}

	public void Return(CBVaultVaultCloseEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Delete request that identifies the vault by its string name; this class has no handle field.
/// </summary>
public class CBVaultVaultDeleteEventArgs : EventArgs
{
	internal string Charset;

	internal string _Vault;
	internal int _ResultCode;

	public string Vault{
		get { return _Vault; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

internal class CBVaultVaultDeleteEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultDeleteEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultDeleteEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultDeleteEventArgs r = (CBVaultVaultDeleteEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultDeleteEventArgs();
		}
	}

	public void Return(CBVaultVaultDeleteEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Flush request identified by handle, like the close arguments.
/// </summary>
public class CBVaultVaultFlushEventArgs : EventArgs
{
	internal string Charset;

	internal long _VaultHandle;
	internal int _ResultCode;

	public long VaultHandle{
		get { return _VaultHandle; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

internal class CBVaultVaultFlushEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultFlushEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultFlushEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultFlushEventArgs r = (CBVaultVaultFlushEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultFlushEventArgs();
		}
	}

	public void Return(CBVaultVaultFlushEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Asks for the free space where the vault lives, giving both its name and its handle. FreeSpace is
/// a writable long, so values above 2 GiB fit.
/// </summary>
public class CBVaultVaultGetParentSizeEventArgs : EventArgs
{
	internal string Charset;

	internal string _Vault;
	internal long _VaultHandle;
	internal long _FreeSpace;
	internal int _ResultCode;

	public string Vault{
		get { return _Vault; }
	}

	public long VaultHandle{
		get { return _VaultHandle; }
	}

	public long FreeSpace{
		get { return _FreeSpace; }
		set { _FreeSpace = value; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

internal class CBVaultVaultGetParentSizeEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultGetParentSizeEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultGetParentSizeEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultGetParentSizeEventArgs r = (CBVaultVaultGetParentSizeEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultGetParentSizeEventArgs();
		}
	}

	public void Return(CBVaultVaultGetParentSizeEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Size query on an open handle; the handler writes the answer to Size.
/// </summary>
public class CBVaultVaultGetSizeEventArgs : EventArgs
{
	internal string Charset;

	internal long _VaultHandle;
	internal long _Size;
	internal int _ResultCode;

	public long VaultHandle{
		get { return _VaultHandle; }
	}

	/// <summary>
	/// A long, so a vault larger than int.MaxValue bytes can still be reported.
	/// </summary>
	public long Size{
		get { return _Size; }
		set { _Size = value; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

internal class CBVaultVaultGetSizeEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultGetSizeEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultGetSizeEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultGetSizeEventArgs r = (CBVaultVaultGetSizeEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultGetSizeEventArgs();
		}
	}

	public void Return(CBVaultVaultGetSizeEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Open request in which the vault name and OpenMode are inputs, while VaultHandle and ReadOnly are
/// writable. This is the only argument class here whose VaultHandle has a setter; every other
/// handle-carrying class exposes it read-only.
/// </summary>
public class CBVaultVaultOpenEventArgs : EventArgs
{
	internal string Charset;

	internal string _Vault;
	internal long _VaultHandle;
	internal int _OpenMode;
	internal bool _ReadOnly;
	internal int _ResultCode;

	public string Vault{
		get { return _Vault; }
	}

	public long VaultHandle{
		get { return _VaultHandle; }
		set { _VaultHandle = value; }
	}

	public int OpenMode{
		get { return _OpenMode; }
	}

	/// <summary>
	/// Writable so the handler can report back that the vault is read-only.
	/// </summary>
	public bool ReadOnly{
		get { return _ReadOnly; }
		set { _ReadOnly = value; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

internal class CBVaultVaultOpenEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultOpenEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultOpenEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultOpenEventArgs r = (CBVaultVaultOpenEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultOpenEventArgs();
		}
	}

	public void Return(CBVaultVaultOpenEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Read request with a long offset and handle plus a native Buffer and an int Count. All of these
/// are read-only, so data travels only through the Buffer memory.
/// </summary>
public class CBVaultVaultReadEventArgs : EventArgs
{
	internal string Charset;

	internal long _VaultHandle;
	/// <summary>
	/// A long so that offsets beyond int.MaxValue (about 2 GiB) can be expressed, while Count per
	/// call stays an int.
	/// </summary>
	internal long _Offset;
	internal IntPtr _Buffer = IntPtr.Zero;
	internal int _Count;
	internal int _ResultCode;

	public long VaultHandle{
		get { return _VaultHandle; }
	}

	public long Offset{
		get { return _Offset; }
	}

	public IntPtr Buffer{
		get { return _Buffer; }
	}

	public int Count{
		get { return _Count; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

internal class CBVaultVaultReadEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultReadEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultReadEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultReadEventArgs r = (CBVaultVaultReadEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultReadEventArgs();
		}
	}

	public void Return(CBVaultVaultReadEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Resize request; NewSize is read-only and ResultCode carries the outcome.
/// </summary>
public class CBVaultVaultSetSizeEventArgs : EventArgs
{
	internal string Charset;

	internal long _VaultHandle;
	internal long _NewSize;
	internal int _ResultCode;

	public long VaultHandle{
		get { return _VaultHandle; }
	}

	public long NewSize{
		get { return _NewSize; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

internal class CBVaultVaultSetSizeEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultSetSizeEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultSetSizeEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultSetSizeEventArgs r = (CBVaultVaultSetSizeEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultSetSizeEventArgs();
		}
	}

	public void Return(CBVaultVaultSetSizeEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
/// <summary>
/// Write request with the same fields as the read arguments, all read-only except ResultCode.
/// </summary>
public class CBVaultVaultWriteEventArgs : EventArgs
{
	internal string Charset;

	internal long _VaultHandle;
	internal long _Offset;
	internal IntPtr _Buffer = IntPtr.Zero;
	internal int _Count;
	internal int _ResultCode;

	public long VaultHandle{
		get { return _VaultHandle; }
	}

	public long Offset{
		get { return _Offset; }
	}

	public IntPtr Buffer{
		get { return _Buffer; }
	}

	public int Count{
		get { return _Count; }
	}

	public int ResultCode{
		get { return _ResultCode; }
		set { _ResultCode = value; }
	}
}

/// <summary>
/// Pool for write arguments; like every pool in this file, it holds only objects of its own
/// argument type.
/// </summary>
internal class CBVaultVaultWriteEventArgsPool{
	private ArrayList items;
	private int maxPoolItems = 4;
	public CBVaultVaultWriteEventArgsPool(){
		maxPoolItems = System.Environment.ProcessorCount*2;
		items = new ArrayList(maxPoolItems);
	}

	public CBVaultVaultWriteEventArgs Take(){
		lock (items) {
			if(items.Count > 0){
				CBVaultVaultWriteEventArgs r = (CBVaultVaultWriteEventArgs)items[items.Count-1];
				items.RemoveAt(items.Count-1);
				return r;
			}
			return new CBVaultVaultWriteEventArgs();
		}
	}

	/// <summary>
	/// As in the other pools, Return does not clear Buffer, so a kept instance still points at the
	/// previous region until the next user overwrites it.
	/// </summary>
	public void Return(CBVaultVaultWriteEventArgs obj){
		lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
	}
}
}
