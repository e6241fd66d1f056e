/*
 * Exposes per-index data held by a VaultDrive as list-like views and wraps a native stream handle,
 * with small helpers for time conversion, text streams and the system clock. Each view implements
 * IList by reading and writing one count on the drive and handing out a fresh accessor per index.
 * Each accessor overrides a plain record class, so every get or set goes straight to the drive at
 * that index. TordaDorStream picks one family of native entry points per platform in its
 * constructor and stores them in static delegates that all instances share, and ThrowOnError turns
 * a nonzero native result into a VaultException carrying the native error text.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using VaultInterop;

namespace VaultInterop {
    /// <summary>
    /// List view over the drive entries counted by GetLimit/SetLimit; elements are
    /// LongRecordAccessor objects, so the list holds no data of its own and every read or write
    /// goes to the drive.
    /// </summary>
    internal class LongRecordView : System.Collections.IList {
        private VaultDrive _drive;
        internal LongRecordView(VaultDrive drive) { _drive = drive; }
        public bool IsFixedSize { get { return false; } }
        public bool IsReadOnly { get { return false; } }
        /// <summary>
        /// The getter builds a new accessor on every call and does no bounds check, so any index,
        /// including -1, is passed through to the drive; the setter ignores the value.
        /// </summary>
        public object this[int index] { get { return new LongRecordAccessor(_drive, index); } set { } }
        /// <summary>
        /// Ignores the value and only grows the drive count; the old count is the new slot's index,
        /// e.g. count 5 becomes 6 and 5 is returned.
        /// </summary>
        public int Add(object value) { int num = _drive.GetLimit(); _drive.SetLimit(num + 1); return num; }
        public void Clear() { _drive.SetLimit(0); }
        /// <summary>
        /// Contains, IndexOf, Remove, SyncRoot and CopyTo all throw VaultException 702 in every
        /// view here.
        /// </summary>
        public bool Contains(object value) { throw new VaultException(702, "Not implemented."); }
        public int IndexOf(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// Accepts index 0 through Count inclusive, so Count appends; other indexes return
        /// silently. Count 3, index 1: num=4, the count becomes 4, the loop runs i=3 then 2
        /// assigning this[3]=this[2] and this[2]=this[1], and finally this[1]=value.
        /// </summary>
        public void Insert(int index, object value) { int num = _drive.GetLimit() + 1; if (index < 0 || index >= num) { return; } _drive.SetLimit(num); for (int i = num - 1; i > index; i--) { this[i] = this[i - 1]; } this[index] = value; }
        public void Remove(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// Out-of-range indexes return silently. Count 4, index 1: the loop assigns this[1]=this[2]
        /// and this[2]=this[3], and then the count is set to 3.
        /// </summary>
        public void RemoveAt(int index) { int num = _drive.GetLimit(); if (index < 0 || index >= num) { return; } for (int i = index; i <= num - 2; i++) { this[i] = this[i + 1]; } _drive.SetLimit(num - 1); }
        /// <summary>
        /// Read live from the drive on every call, so changes made through the drive show up
        /// immediately.
        /// </summary>
        public int Count { get { return _drive.GetLimit(); } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { throw new VaultException(702, "Not implemented."); } }
        public void CopyTo(System.Array array, int index) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// Enumeration goes through the indexer, so each step yields a new accessor.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() { return new ListItemEnumerator(this); }
    }
    /// <summary>
    /// Same pattern as LongRecordView, but the count is GetMode/SetMode and the elements are
    /// IndexedFlagRecordAccessor objects.
    /// </summary>
    internal class IndexedFlagRecordView : System.Collections.IList {
        private VaultDrive _drive;
        internal IndexedFlagRecordView(VaultDrive drive) { _drive = drive; }
        public bool IsFixedSize { get { return false; } }
        public bool IsReadOnly { get { return false; } }
        public object this[int index] { get { return new IndexedFlagRecordAccessor(_drive, index); } set { } }
        /// <summary>
        /// Count 0 becomes 1 and 0 is returned as the new index.
        /// </summary>
        public int Add(object value) { int num = _drive.GetMode(); _drive.SetMode(num + 1); return num; }
        public void Clear() { _drive.SetMode(0); }
        public bool Contains(object value) { throw new VaultException(702, "Not implemented."); }
        public int IndexOf(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// Index may equal the current count, which appends; negative or larger indexes do nothing.
        /// </summary>
        public void Insert(int index, object value) { int num = _drive.GetMode() + 1; if (index < 0 || index >= num) { return; } _drive.SetMode(num); for (int i = num - 1; i > index; i--) { this[i] = this[i - 1]; } this[index] = value; }
        public void Remove(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// Shifts later slots down one place before shrinking the count through SetMode.
        /// </summary>
        public void RemoveAt(int index) { int num = _drive.GetMode(); if (index < 0 || index >= num) { return; } for (int i = index; i <= num - 2; i++) { this[i] = this[i + 1]; } _drive.SetMode(num - 1); }
        public int Count { get { return _drive.GetMode(); } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { throw new VaultException(702, "Not implemented."); } }
        public void CopyTo(System.Array array, int index) { throw new VaultException(702, "Not implemented."); }
        public System.Collections.IEnumerator GetEnumerator() { return new ListItemEnumerator(this); }
    }
    /// <summary>
    /// Same pattern, with GetCapacity/SetCapacity as the count and FlagRecordAccessor elements.
    /// </summary>
    internal class FlagRecordView : System.Collections.IList {
        private VaultDrive _drive;
        internal FlagRecordView(VaultDrive drive) { _drive = drive; }
        public bool IsFixedSize { get { return false; } }
        public bool IsReadOnly { get { return false; } }
        public object this[int index] { get { return new FlagRecordAccessor(_drive, index); } set { } }
        public int Add(object value) { int num = _drive.GetCapacity(); _drive.SetCapacity(num + 1); return num; }
        public void Clear() { _drive.SetCapacity(0); }
        public bool Contains(object value) { throw new VaultException(702, "Not implemented."); }
        public int IndexOf(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// Grows the count through SetCapacity before shifting, so slot num-1 is a valid target for
        /// the first assignment.
        /// </summary>
        public void Insert(int index, object value) { int num = _drive.GetCapacity() + 1; if (index < 0 || index >= num) { return; } _drive.SetCapacity(num); for (int i = num - 1; i > index; i--) { this[i] = this[i - 1]; } this[index] = value; }
        public void Remove(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// Does nothing when index is negative or at least the count.
        /// </summary>
        public void RemoveAt(int index) { int num = _drive.GetCapacity(); if (index < 0 || index >= num) { return; } for (int i = index; i <= num - 2; i++) { this[i] = this[i + 1]; } _drive.SetCapacity(num - 1); }
        public int Count { get { return _drive.GetCapacity(); } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { throw new VaultException(702, "Not implemented."); } }
        public void CopyTo(System.Array array, int index) { throw new VaultException(702, "Not implemented."); }
        public System.Collections.IEnumerator GetEnumerator() { return new ListItemEnumerator(this); }
    }
    /// <summary>
    /// Same pattern, with GetFlags/SetFlags as the count and NamedRecordAccessor elements.
    /// </summary>
    internal class NamedRecordView : System.Collections.IList {
        private VaultDrive _drive;
        internal NamedRecordView(VaultDrive drive) { _drive = drive; }
        public bool IsFixedSize { get { return false; } }
        public bool IsReadOnly { get { return false; } }
        public object this[int index] { get { return new NamedRecordAccessor(_drive, index); } set { } }
        public int Add(object value) { int num = _drive.GetFlags(); _drive.SetFlags(num + 1); return num; }
        public void Clear() { _drive.SetFlags(0); }
        public bool Contains(object value) { throw new VaultException(702, "Not implemented."); }
        public int IndexOf(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// The count grows through SetFlags before the shift loop runs from the new last slot down
        /// to index.
        /// </summary>
        public void Insert(int index, object value) { int num = _drive.GetFlags() + 1; if (index < 0 || index >= num) { return; } _drive.SetFlags(num); for (int i = num - 1; i > index; i--) { this[i] = this[i - 1]; } this[index] = value; }
        public void Remove(object value) { throw new VaultException(702, "Not implemented."); }
        /// <summary>
        /// The count shrinks only after the shift, so the last slot is still in range while it is
        /// read.
        /// </summary>
        public void RemoveAt(int index) { int num = _drive.GetFlags(); if (index < 0 || index >= num) { return; } for (int i = index; i <= num - 2; i++) { this[i] = this[i + 1]; } _drive.SetFlags(num - 1); }
        public int Count { get { return _drive.GetFlags(); } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { throw new VaultException(702, "Not implemented."); } }
        public void CopyTo(System.Array array, int index) { throw new VaultException(702, "Not implemented."); }
        public System.Collections.IEnumerator GetEnumerator() { return new ListItemEnumerator(this); }
    }
    /// <summary>
    /// Live view of one drive entry: the long value maps to GetOffset/SetOffset, the int to
    /// GetAlignment/SetAlignment and the string to GetPath/SetPath, all at the stored index. Every
    /// accessor of the base class is overridden, so the inherited fields stay unused.
    /// </summary>
    internal class LongRecordAccessor : LongRecord {
        private VaultDrive _drive = null;
        private int _index = -1;
        /// <summary>
        /// The index is not checked here; the drive calls receive it as given.
        /// </summary>
        public LongRecordAccessor(VaultDrive drive, int index) { _drive = drive; _index = index; }
        public override long GetLongValue() { return _drive.GetOffset(_index); }
        public override void SetLongValue(long value) { _drive.SetOffset(_index, value); }
        public override int GetIntValue() { return _drive.GetAlignment(_index); }
        public override void SetIntValue(int value) { _drive.SetAlignment(_index, value); }
        public override string GetStringValue() { return _drive.GetPath(_index); }
        public override void SetStringValue(string value) { _drive.SetPath(_index, value); }
    }
    /// <summary>
    /// Live view of one drive entry: the main string maps to Label, the int to Index and the
    /// secondary text to Prefix, each at the stored index.
    /// </summary>
    internal class NamedRecordAccessor : NamedRecord {
        private VaultDrive _drive = null;
        private int _index = -1;
        public NamedRecordAccessor(VaultDrive drive, int index) { _drive = drive; _index = index; }
        public override string GetStringValue() { return _drive.GetLabel(_index); }
        public override void SetStringValue(string value) { _drive.SetLabel(_index, value); }
        public override int GetIntValue() { return _drive.GetIndex(_index); }
        public override void SetIntValue(int value) { _drive.SetIndex(_index, value); }
        public override string GetSecondaryText() { return _drive.GetPrefix(_index); }
        public override void SetSecondaryText(string value) { _drive.SetPrefix(_index, value); }
    }
    /// <summary>
    /// Live view of one drive entry: int, flag, other int and string map to ItemFlag, ItemActive,
    /// ItemSize and ItemName at the stored index.
    /// </summary>
    internal class FlagRecordAccessor : FlagRecord {
        private VaultDrive _drive = null;
        private int _index = -1;
        public FlagRecordAccessor(VaultDrive drive, int index) { _drive = drive; _index = index; }
        public override int GetIntValue() { return _drive.GetItemFlag(_index); }
        public override void SetIntValue(int value) { _drive.SetItemFlag(_index, value); }
        public override bool GetFlag() { return _drive.IsItemActive(_index); }
        public override void SetFlag(bool value) { _drive.SetItemActive(_index, value); }
        public override int GetOtherInt() { return _drive.GetItemSize(_index); }
        public override void SetOtherInt(int value) { _drive.SetItemSize(_index, value); }
        public override string GetStringValue() { return _drive.GetItemName(_index); }
        public override void SetStringValue(string value) { _drive.SetItemName(_index, value); }
    }
    /// <summary>
    /// Same shape as FlagRecordAccessor but backed by the Block members of the drive; because it
    /// derives from FlagRecord, CopyRecord on it returns a plain FlagRecord.
    /// </summary>
    internal class IndexedFlagRecordAccessor : FlagRecord {
        private VaultDrive _drive = null;
        private int _index = -1;
        public IndexedFlagRecordAccessor(VaultDrive drive, int index) { _drive = drive; _index = index; }
        public override int GetIntValue() { return _drive.GetBlockSize(_index); }
        public override void SetIntValue(int value) { _drive.SetBlockSize(_index, value); }
        public override bool GetFlag() { return _drive.IsBlockLocked(_index); }
        public override void SetFlag(bool value) { _drive.SetBlockLocked(_index, value); }
        public override int GetOtherInt() { return _drive.GetBlockCount(_index); }
        public override void SetOtherInt(int value) { _drive.SetBlockCount(_index, value); }
        public override string GetStringValue() { return _drive.GetBlockName(_index); }
        public override void SetStringValue(string value) { _drive.SetBlockName(_index, value); }
    }
	/// <summary>
	/// Plain in-memory record with a long, an int and a string; the members are virtual so
	/// accessors can redirect them to a drive.
	/// </summary>
	public class LongRecord {
        private long _longValue = 0;
        private int _intValue = 0;
        private string _stringValue = String.Empty;

        virtual public long GetLongValue() { return _longValue; }
        virtual public void SetLongValue(long value) { _longValue = value; }
        virtual public int GetIntValue() { return _intValue; }
        virtual public void SetIntValue(int value) { _intValue = value; }
        virtual public string GetStringValue() { return _stringValue; }
        virtual public void SetStringValue(string value) { _stringValue = value; }

        /// <summary>
        /// Copies through the virtual getters, so on an accessor it snapshots the current drive
        /// values into a detached LongRecord; later edits to the copy do not reach the drive.
        /// </summary>
        virtual public object CopyRecord() { LongRecord ret = new LongRecord(); ret.SetLongValue(GetLongValue()); ret.SetIntValue(GetIntValue()); ret.SetStringValue(GetStringValue()); return ret; }
        /// <summary>
        /// Returns null here and in the other record classes.
        /// </summary>
        virtual public string GetDisplayName() { return null; }
    }
	/// <summary>
	/// Plain in-memory record with a main string, an int and a secondary string, overridden by
	/// NamedRecordAccessor.
	/// </summary>
	public class NamedRecord {
        private string _stringValue = String.Empty;
        private int _intValue = 0;
        private string _secondaryText = String.Empty;

        virtual public string GetStringValue() { return _stringValue; }
        virtual public void SetStringValue(string value) { _stringValue = value; }
        virtual public int GetIntValue() { return _intValue; }
        virtual public void SetIntValue(int value) { _intValue = value; }
        virtual public string GetSecondaryText() { return _secondaryText; }
        virtual public void SetSecondaryText(string value) { _secondaryText = value; }

        /// <summary>
        /// Snapshot through the virtual getters; the result is always a plain NamedRecord.
        /// </summary>
        virtual public object CopyRecord() { NamedRecord ret = new NamedRecord(); ret.SetStringValue(GetStringValue()); ret.SetIntValue(GetIntValue()); ret.SetSecondaryText(GetSecondaryText()); return ret; }
        virtual public string GetDisplayName() { return null; }
    }
	/// <summary>
	/// Plain in-memory record with two ints, a flag and a string; base of both flag accessors.
	/// </summary>
	public class FlagRecord {
        private int _intValue = 0;
        private bool _flag = false;
        private int _otherInt = 0;
        private string _stringValue = String.Empty;

        virtual public int GetIntValue() { return _intValue; }
        virtual public void SetIntValue(int value) { _intValue = value; }
        virtual public bool GetFlag() { return _flag; }
        virtual public void SetFlag(bool value) { _flag = value; }
        virtual public int GetOtherInt() { return _otherInt; }
        virtual public void SetOtherInt(int value) { _otherInt = value; }
        virtual public string GetStringValue() { return _stringValue; }
        virtual public void SetStringValue(string value) { _stringValue = value; }

        /// <summary>
        /// Copies all four values through the getters into a new plain FlagRecord.
        /// </summary>
        virtual public object CopyRecord() { FlagRecord ret = new FlagRecord(); ret.SetIntValue(GetIntValue()); ret.SetFlag(GetFlag()); ret.SetOtherInt(GetOtherInt()); ret.SetStringValue(GetStringValue()); return ret; }
        virtual public string GetDisplayName() { return null; }
    }
    /// <summary>
    /// Forward-only enumerator over any IList by position, starting before the first element.
    /// </summary>
    internal class ListItemEnumerator : System.Collections.IEnumerator {
        public ListItemEnumerator(System.Collections.IList list) { _list = list; _position = -1; }
        /// <summary>
        /// Reading Current before the first MoveNext passes -1 to the list indexer.
        /// </summary>
        public object Current { get { return _list[_position]; } }
        /// <summary>
        /// Count is read on every step, so if the list shrinks during enumeration the loop stops at
        /// the new end.
        /// </summary>
        public bool MoveNext() { if (_position < _list.Count - 1) { _position++; return true; } return false; }
        public void Reset() { _position = -1; }

        int _position;
        System.Collections.IList _list;
    }
}

namespace VaultInterop {
    internal partial class TordaDorStream : VaultStreamBase, IDisposable {
        /// <summary>
        /// Native stream pointer passed as the first argument of every native call; Zero makes
        /// ThrowOnError use a fixed message instead of asking the native side.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        /// <summary>
        /// Chooses the native binding family for the platform, then stores the handle. The
        /// delegates are static, so every construction reassigns them for all instances.
        /// </summary>
        protected unsafe TordaDorStream(IntPtr p) {
            // On Linux the Android-named library is probed first; only if it cannot be loaded are
            // the Linux-named entry points used.
            if (IoCore.PlatformInfo.IsLinux() && !IsLibraryAvailable()) {
                PointerCall = new PointerOperation(LinuxPointer);
                BoolCall = new BoolOperation(LinuxBool);
                IntCall = new IntOperation(LinuxInt);
                LongCall = new LongOperation(LinuxLong);
            } else if (IoCore.PlatformInfo.IsAndroid() || IoCore.PlatformInfo.IsLinux()) {
                PointerCall = new PointerOperation(AndroidPointer);
                BoolCall = new BoolOperation(AndroidBool);
                IntCall = new IntOperation(AndroidInt);
                LongCall = new LongOperation(AndroidLong);
            } else if (IoCore.PlatformInfo.IsMacOS()) {
                PointerCall = new PointerOperation(MacPointer);
                BoolCall = new BoolOperation(MacBool);
                IntCall = new IntOperation(MacInt);
                LongCall = new LongOperation(MacLong);
            } else if (IoCore.PlatformInfo.IsIOS()) {
                PointerCall = new PointerOperation(IosPointer);
                BoolCall = new BoolOperation(IosBool);
                IntCall = new IntOperation(IosInt);
                LongCall = new LongOperation(IosLong);
            } else {
                PointerCall = new PointerOperation(WinPointer);
                BoolCall = new BoolOperation(WinBool);
                IntCall = new IntOperation(WinInt);
                LongCall = new LongOperation(WinLong);
            }

            _handle = p;
        }
        /// <summary>
        /// Finalizer path; it still calls Close through ReleaseResources.
        /// </summary>
        ~TordaDorStream() {
            ReleaseResources(false);
        }

        /// <summary>
        /// Suppresses finalization so ReleaseResources does not run again from the finalizer.
        /// </summary>
        public void Dispose() {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The lock and the _disposed flag make Close run once per instance; if Close throws, the
        /// flag stays false and a later call tries again.
        /// </summary>
        public void ReleaseResources(bool disposing) {
            lock (this) {
                if (!_disposed) {
                    Close();
                    _disposed = true;
                }
            }
        }
        private bool _disposed = false;  

        /// <summary>
        /// Zero means success and returns. On failure with a valid handle, the native error text is
        /// fetched and thrown with the original code.
        /// </summary>
        private void ThrowOnError(int result) {
            if (result != 0) {
                if (_handle == IntPtr.Zero) {
                    throw new VaultException(result, "(Invalid stream pointer.)");
                }
                unsafe {
                    // Pointer-sized unmanaged buffer that receives the native pointer to the
                    // message string.
                    IntPtr pBuf = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
                    try {
                        // The native side writes a pointer into pBuf; it is read back and decoded
                        // as an ANSI string for the exception.
                        InvokePointer(_handle, 508, null, pBuf);
                        System.IntPtr p2 = Marshal.ReadIntPtr(pBuf);
                        throw new VaultException(result, Marshal.PtrToStringAnsi(p2));
                    }
                    finally {
                        // Frees the buffer on the way out, even though the try block always
                        // throws.
                        Marshal.FreeHGlobal(pBuf);
                    }
                }
            }
        }


	    #region external_methods
		/// <summary>
		/// All bindings below call the same exported entry point; they differ only in library name
		/// and in the type of the result pointer, which is why there are four shapes per platform.
		/// </summary>
		[DllImport("tordador24", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int WinPointer(System.IntPtr pStream, int op, System.IntPtr* param, System.IntPtr retVal);
		[DllImport("tordador24", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int WinBool(System.IntPtr pStream, int op, System.IntPtr* param, bool* retVal);
		[DllImport("tordador24", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int WinInt(System.IntPtr pStream, int op, System.IntPtr* param, int* retVal);
		[DllImport("tordador24", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int WinLong(System.IntPtr pStream, int op, System.IntPtr* param, long* retVal);
		[DllImport("libtordador.so.24.0", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int LinuxPointer(System.IntPtr pStream, int op, System.IntPtr* param, System.IntPtr retVal);
		[DllImport("libtordador.so.24.0", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int LinuxBool(System.IntPtr pStream, int op, System.IntPtr* param, bool* retVal);
		[DllImport("libtordador.so.24.0", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int LinuxInt(System.IntPtr pStream, int op, System.IntPtr* param, int* retVal);
		[DllImport("libtordador.so.24.0", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int LinuxLong(System.IntPtr pStream, int op, System.IntPtr* param, long* retVal);
		[DllImport("libtordador.24.0.so", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int AndroidPointer(System.IntPtr pStream, int op, System.IntPtr* param, System.IntPtr retVal);
		[DllImport("libtordador.24.0.so", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int AndroidBool(System.IntPtr pStream, int op, System.IntPtr* param, bool* retVal);
		[DllImport("libtordador.24.0.so", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int AndroidInt(System.IntPtr pStream, int op, System.IntPtr* param, int* retVal);
		[DllImport("libtordador.24.0.so", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int AndroidLong(System.IntPtr pStream, int op, System.IntPtr* param, long* retVal);
		[DllImport("libtordador.24.0.dylib", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int MacPointer(System.IntPtr pStream, int op, System.IntPtr* param, System.IntPtr retVal);
		[DllImport("libtordador.24.0.dylib", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int MacBool(System.IntPtr pStream, int op, System.IntPtr* param, bool* retVal);
		[DllImport("libtordador.24.0.dylib", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int MacInt(System.IntPtr pStream, int op, System.IntPtr* param, int* retVal);
		[DllImport("libtordador.24.0.dylib", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int MacLong(System.IntPtr pStream, int op, System.IntPtr* param, long* retVal);
		/// <summary>
		/// "__Internal" resolves the entry point from the running executable itself rather than
		/// from a separate library file.
		/// </summary>
		[DllImport("__Internal", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int IosPointer(System.IntPtr pStream, int op, System.IntPtr* param, System.IntPtr retVal);
		[DllImport("__Internal", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int IosBool(System.IntPtr pStream, int op, System.IntPtr* param, bool* retVal);
		[DllImport("__Internal", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int IosInt(System.IntPtr pStream, int op, System.IntPtr* param, int* retVal);
		[DllImport("__Internal", EntryPoint="TordaDor_Stream", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		unsafe private static extern int IosLong(System.IntPtr pStream, int op, System.IntPtr* param, long* retVal);
	    #endregion external_methods

		#region callback_delegates
		/// <summary>
		/// One delegate type per binding shape, so the constructor can store any platform's
		/// function in the same field.
		/// </summary>
		unsafe public delegate int PointerOperation(System.IntPtr pStream, int op, System.IntPtr* param, System.IntPtr retVal);
		unsafe public delegate int BoolOperation(System.IntPtr pStream, int op, System.IntPtr* param, bool* retVal);
		unsafe public delegate int IntOperation(System.IntPtr pStream, int op, System.IntPtr* param, int* retVal);
		unsafe public delegate int LongOperation(System.IntPtr pStream, int op, System.IntPtr* param, long* retVal);
		#endregion callback_delegates

		/// <summary>
		/// Shared by all instances and null until a TordaDorStream is constructed.
		/// </summary>
		unsafe public static PointerOperation PointerCall;
		unsafe public static BoolOperation BoolCall;
		unsafe public static IntOperation IntCall;
		unsafe public static LongOperation LongCall;

		/// <summary>
		/// Forward to the stored delegates; called before any construction they throw
		/// NullReferenceException because the fields are still null.
		/// </summary>
		unsafe internal static int InvokePointer(System.IntPtr pStream, int op, System.IntPtr* param, System.IntPtr retVal) { return PointerCall(pStream, op, param, retVal); }
		unsafe internal static int InvokeBool(System.IntPtr pStream, int op, System.IntPtr* param, bool* retVal) { return BoolCall(pStream, op, param, retVal); }
		unsafe internal static int InvokeInt(System.IntPtr pStream, int op, System.IntPtr* param, int* retVal) { return IntCall(pStream, op, param, retVal); }
		unsafe internal static int InvokeLong(System.IntPtr pStream, int op, System.IntPtr* param, long* retVal) { return LongCall(pStream, op, param, retVal); }
	    #region external_methods_impl
		#pragma warning disable CS0414 // The field is assigned but its value is never used
		private const string IMPORT_LIB_NAME = "tordador24";
		private const string IMPORT_LIB_NAME_Unix = "libtordador.so.24.0";
		private const string IMPORT_LIB_NAME_Linux = "libtordador.24.0.so";
		private const string IMPORT_LIB_NAME_Mac = "libtordador.24.0.dylib";
		private const string IMPORT_LIB_NAME_iOS = "__Internal";
		#pragma warning restore CS0414
	    #endregion external_methods_impl

        /// <summary>
        /// The native return code is ignored, so if the call fails and leaves the result untouched,
        /// 0 is returned.
        /// </summary>
        public override long GetLength() {
            unsafe {
                long result = 0;
                InvokeLong(_handle, 506, null, &result);
                return result;
            }
        }
        /// <summary>
        /// Op 503 with no parameters and no result; a nonzero code becomes a VaultException.
        /// </summary>
        public override void Flush() {
            unsafe {
                ThrowOnError(InvokePointer(_handle, 503, null, System.IntPtr.Zero));
            }
        }

		/// <summary>
		/// Calls the entry point with a zero handle and op 0. Only DllNotFoundException counts as
		/// unavailable; any other exception means the library loaded.
		/// </summary>
		private unsafe bool IsLibraryAvailable() {
			try {
				AndroidPointer(System.IntPtr.Zero, (int)0, null, System.IntPtr.Zero);
			} catch (System.DllNotFoundException) {
				return false;
			} catch (System.Exception) {
				// Library was found, but initialization failed unexpectedly. Return true to allow it to manifest itself later. 
			}
			return true;
		}
    }

    /// <summary>
    /// Concrete subclass that makes the protected constructor reachable inside the assembly.
    /// </summary>
    internal class DefaultVaultStream : TordaDorStream {
        internal DefaultVaultStream(System.IntPtr handle) : base(handle) { }
    }
}

namespace IoCore {
    /// <summary>
    /// Converts between DateTime ticks (100 ns since year 1) and milliseconds since the Unix epoch.
    /// </summary>
    internal class UnixTimeConverter {
		private static long _epochOffsetMs = 0;

        static UnixTimeConverter()
		{
			DateTime d1970 = new DateTime(1970, 1, 1);
			DateTime d1 = new DateTime(1, 1, 1);
			// Milliseconds from year 1 to the Unix epoch: the tick difference divided by 10,000,
			// which is 62,135,596,800,000.
			_epochOffsetMs = (d1970 - d1).Ticks / TimeSpan.TicksPerMillisecond;
		}

		/// <summary>
		/// The ticks form a DateTime of unspecified kind, which ToUniversalTime treats as local
		/// time, so the input is taken as local. In a UTC zone, the epoch's own ticks give 0.
		/// </summary>
		public static long ToUnixMilliseconds(long ticks)
		{
			DateTime ss = new DateTime(ticks);
			ss = ss.ToUniversalTime();

			// Whole milliseconds since year 1 minus the fixed offset; sub-millisecond ticks are
			// truncated.
			return ss.Ticks / TimeSpan.TicksPerMillisecond - _epochOffsetMs;
		}

		/// <summary>
		/// Inverse of ToUnixMilliseconds: adds the offset back, scales to ticks, and treats the
		/// result as UTC.
		/// </summary>
		public static long FromUnixMilliseconds(long javaTicks)
		{
			DateTime ss = new DateTime((javaTicks + _epochOffsetMs) * TimeSpan.TicksPerMillisecond);
			// ToLocalTime treats the unspecified kind as UTC, so the returned ticks are in local
			// time. Input 0 in a UTC zone gives the epoch's ticks.
			ss = ss.ToLocalTime();

			return ss.Ticks;
		}
	}
}

namespace IoCore {
	internal class TextStreams {
		internal static long GetUnixMilliseconds() {
			// Current UTC time as milliseconds since the Unix epoch; the epoch DateTime is built
			// on every call.
			return (long)((DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1).Ticks) / TimeSpan.TicksPerMillisecond);
		}
		internal static void CopyArray(Array src, int src_off, Array dest, int dest_off, int size) {
			// Skips Array.Copy for zero or negative sizes, so a negative size returns quietly
			// instead of raising ArgumentOutOfRangeException.
			if (size <= 0) { return; }
			Array.Copy(src, src_off, dest, dest_off, size);
		}

		/// <summary>
		/// A null or empty name gives a StreamWriter with its default encoding; otherwise the
		/// encoding is looked up by name, and GetEncoding throws for unknown names.
		/// </summary>
		public static StreamWriter CreateStreamWriter(Stream stream, string enc) {
			if (String.IsNullOrEmpty(enc)) { return new StreamWriter(stream); }
			else {
				System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(enc);
				// Encoding does not overload ==, so this compares references with the shared
				// static instances, and only exact matches are swapped for BOM-free equivalents.
				if (encoding == System.Text.Encoding.UTF8) {
					// Disable BOM output
					encoding = new System.Text.UTF8Encoding(false);
				} else if (encoding == System.Text.Encoding.Unicode) {
					// Disable BOM output
					encoding = new System.Text.UnicodeEncoding(false, false);
				} else if (encoding == System.Text.Encoding.BigEndianUnicode) {
					// Disable BOM output
					encoding = new System.Text.UnicodeEncoding(true, false);
				}
				// Any other encoding found by name is used as returned.
				return new StreamWriter(stream, encoding);
			}
		}
        /// <summary>
        /// Empty name, so the overload below creates a StreamReader with its default encoding.
        /// </summary>
        public static StreamReader CreateStreamReader(Stream stream) { return CreateStreamReader(stream, ""); }
        public static StreamReader CreateStreamReader(Stream stream, string enc) {
            if (String.IsNullOrEmpty(enc)) { return new StreamReader(stream); }
            else { return new StreamReader(stream, System.Text.Encoding.GetEncoding(enc)); }        
        }
        /// <summary>
        /// Uses the given Encoding object directly, with no name lookup.
        /// </summary>
        public static StreamReader CreateStreamReader(Stream stream, System.Text.Encoding enc) { return new StreamReader(stream, enc); }
    }
}

namespace IoCore {
	/// <summary>
	/// Sets the operating system clock through the Windows kernel32 SetSystemTime call.
	/// </summary>
	internal class SystemClock {
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		internal static extern bool SetSystemTime(ref SystemTime time);

		/// <summary>
		/// The field order must match the native structure the call reads, because the struct is
		/// passed by reference with default sequential layout.
		/// </summary>
		internal struct SystemTime {
			public short Year;
			public short Month;
			public short DayOfWeek;
			public short Day;
			public short Hour;
			public short Minute;
			public short Second;
			public short Millisecond;
		}

		/// <summary>
		/// A local or unspecified DateTime is converted to UTC first, because SetSystemTime takes
		/// UTC. DayOfWeek is left at 0.
		/// </summary>
		public static void ApplySystemTime(DateTime t) {
            if (t.Kind != DateTimeKind.Utc) { t = t.ToUniversalTime(); }
            SystemTime p = new SystemTime();
			p.Year = (short)t.Year;
			p.Month = (short)t.Month;
			p.Day = (short)t.Day;
			p.Hour = (short)t.Hour;
			p.Minute = (short)t.Minute;
			p.Second = (short)t.Second;
			p.Millisecond = (short)t.Millisecond;

			// Any false return from the native call is reported as a plain Exception with no
			// further detail.
			if (!SetSystemTime(ref p)) { throw new Exception("SetSystemTime failed"); }
		}
	}
}
