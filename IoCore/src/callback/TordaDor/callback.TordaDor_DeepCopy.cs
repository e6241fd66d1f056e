using System;

namespace callback.TordaDor {
internal class CBVaultDriveVaultOpenEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CBVaultDriveVaultOpenEventArgsPool() {
        // Overrides the initializer of 4; the cap scales with cores because roughly one event
        // object per worker thread can be in flight at once.
        maxPoolItems = Environment.ProcessorCount * 2;
        items = new System.Collections.ArrayList(maxPoolItems);
    }
    public CBVaultDriveVaultOpenEventArgs Take() {
        // Pops the most recently returned object (LIFO), so reuse favours objects still warm in
        // cache; the lock covers only the list, and allocation on an empty pool happens outside
        // it.
        lock (items) {
            if (items.Count > 0) {
                // Returned objects keep every field from their last use (handle, offset, buffer,
                // result code); the caller must set all of them before raising the event.
                CBVaultDriveVaultOpenEventArgs toReturn = (CBVaultDriveVaultOpenEventArgs)items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return toReturn;
            }
        }
        // Empty pool is not an error: a fresh object is built instead, so Take never blocks and
        // never returns null.
        return new CBVaultDriveVaultOpenEventArgs();
    }
    public void Return(CBVaultDriveVaultOpenEventArgs obj) {
        lock (items) {
            // Objects past the cap are simply dropped for the garbage collector, so the pool never
            // holds more than twice the processor count; on an 8-core machine that is 16.
            if (items.Count < maxPoolItems) items.Add(obj);
        }
    }
}
#if false // subset copy: the fuller CBVaultDriveVaultOpenEventArgs stands in CBVault.cs
    /// <summary> Notification that the drive is attempting to open the vault.</summary>
    public class CBVaultDriveVaultOpenEventArgs : System.EventArgs {
        /// <summary>
        /// Carried alongside the event but never read by any member shown here.
        /// </summary>
        internal string Charset;
        internal long _VaultHandle;
        /// <summary> VaultHandle</summary>
        public long VaultHandle { get { return _VaultHandle; } }
        /// <summary> Return Value</summary>
        public int ResultCode {
            get {
                return _ResultCode;
            }
            set{
                _ResultCode = value;
            
            }
        }
        internal int _ResultCode;

    }
#endif
internal class CBVaultDriveVaultReadEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CBVaultDriveVaultReadEventArgsPool() {
        maxPoolItems = Environment.ProcessorCount * 2;
        items = new System.Collections.ArrayList(maxPoolItems);
    }
    public CBVaultDriveVaultReadEventArgs Take() {
        lock (items) {
            if (items.Count > 0) {
                CBVaultDriveVaultReadEventArgs toReturn = (CBVaultDriveVaultReadEventArgs)items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return toReturn;
            }
        }
        return new CBVaultDriveVaultReadEventArgs();
    }
    public void Return(CBVaultDriveVaultReadEventArgs obj) {
        lock (items) {
            if (items.Count < maxPoolItems) items.Add(obj);
        }
    }
}
    /// <summary> Notification to read a range of bytes from the underlying container.</summary>
    public class CBVaultDriveVaultReadEventArgs : System.EventArgs {
        internal string Charset;
        internal long _VaultHandle;
        /// <summary> VaultHandle</summary>
        public long VaultHandle { get { return _VaultHandle; } }
        internal long _Offset;
        /// <summary> Offset</summary>
        public long Offset { get { return _Offset; } }
        /// <summary>
        /// Points at unmanaged memory that the event handler reads into; it is only meaningful
        /// during the callback, so a handler must not keep it after returning.
        /// </summary>
        internal IntPtr _Buffer = IntPtr.Zero;
        /// <summary> Buffer</summary>
        public IntPtr Buffer { get { return _Buffer; } }
        /// <summary>
        /// Number of bytes the handler must fill at Buffer, starting at Offset in the container.
        /// </summary>
        internal int _Count;
        /// <summary> Count</summary>
        public int Count { get { return _Count; } }
        /// <summary> Return Value</summary>
        public int ResultCode {
            get {
                return _ResultCode;
            }
            set{
                _ResultCode = value;
            
            }
        }
        internal int _ResultCode;

    }
internal class CBVaultDriveVaultSetSizeEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CBVaultDriveVaultSetSizeEventArgsPool() {
        maxPoolItems = Environment.ProcessorCount * 2;
        items = new System.Collections.ArrayList(maxPoolItems);
    }
    public CBVaultDriveVaultSetSizeEventArgs Take() {
        lock (items) {
            if (items.Count > 0) {
                CBVaultDriveVaultSetSizeEventArgs toReturn = (CBVaultDriveVaultSetSizeEventArgs)items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return toReturn;
            }
        }
        return new CBVaultDriveVaultSetSizeEventArgs();
    }
    public void Return(CBVaultDriveVaultSetSizeEventArgs obj) {
        lock (items) {
            if (items.Count < maxPoolItems) items.Add(obj);
        }
    }
}
    /// <summary> Notification to change the size of the underlying container.</summary>
    public class CBVaultDriveVaultSetSizeEventArgs : System.EventArgs {
        internal string Charset;
        internal long _VaultHandle;
        /// <summary> VaultHandle</summary>
        public long VaultHandle { get { return _VaultHandle; } }
        /// <summary>
        /// Requested container length in bytes; the handler grows or truncates the underlying
        /// storage to match.
        /// </summary>
        internal long _NewSize;
        /// <summary> NewSize</summary>
        public long NewSize { get { return _NewSize; } }
        /// <summary> Return Value</summary>
        public int ResultCode {
            get {
                return _ResultCode;
            }
            set{
                _ResultCode = value;
            
            }
        }
        internal int _ResultCode;

    }
internal class CBVaultDriveVaultWriteEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CBVaultDriveVaultWriteEventArgsPool() {
        maxPoolItems = Environment.ProcessorCount * 2;
        items = new System.Collections.ArrayList(maxPoolItems);
    }
    public CBVaultDriveVaultWriteEventArgs Take() {
        lock (items) {
            if (items.Count > 0) {
                CBVaultDriveVaultWriteEventArgs toReturn = (CBVaultDriveVaultWriteEventArgs)items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return toReturn;
            }
        }
        return new CBVaultDriveVaultWriteEventArgs();
    }
    public void Return(CBVaultDriveVaultWriteEventArgs obj) {
        lock (items) {
            if (items.Count < maxPoolItems) items.Add(obj);
        }
    }
}
    /// <summary> Notification to write a range of bytes to the underlying container.</summary>
    public class CBVaultDriveVaultWriteEventArgs : System.EventArgs {
        internal string Charset;
        internal long _VaultHandle;
        /// <summary> VaultHandle</summary>
        public long VaultHandle { get { return _VaultHandle; } }
        internal long _Offset;
        /// <summary> Offset</summary>
        public long Offset { get { return _Offset; } }
        /// <summary>
        /// Holds the bytes to write, Count of them; valid only for the duration of the callback.
        /// </summary>
        internal IntPtr _Buffer = IntPtr.Zero;
        /// <summary> Buffer</summary>
        public IntPtr Buffer { get { return _Buffer; } }
        internal int _Count;
        /// <summary> Count</summary>
        public int Count { get { return _Count; } }
        /// <summary> Return Value</summary>
        public int ResultCode {
            get {
                return _ResultCode;
            }
            set{
                _ResultCode = value;
            
            }
        }
        internal int _ResultCode;

    }
/// <summary> This event is fired when a worker thread is created.
/// </summary>
public class CBVaultDriveWorkerThreadCreationEventArgs : System.EventArgs {
    internal string Charset;
    /// <summary> Return Value</summary>
    public int ResultCode {
        get {
            return _ResultCode;
        }
        set{
            _ResultCode = value;
        
        }
    }
    internal int _ResultCode;

}
/// <summary>
/// Same capped LIFO pool as the vault events, but left at default (internal) accessibility by
/// omission of a modifier.
/// </summary>
class CBVaultDriveWorkerThreadCreationEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CBVaultDriveWorkerThreadCreationEventArgsPool() {
        maxPoolItems = Environment.ProcessorCount * 2;
        items = new System.Collections.ArrayList(maxPoolItems);
    }
    public CBVaultDriveWorkerThreadCreationEventArgs Take() {
        lock (items) {
            if (items.Count > 0) {
                CBVaultDriveWorkerThreadCreationEventArgs toReturn = (CBVaultDriveWorkerThreadCreationEventArgs)items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return toReturn;
            }
        }
        return new CBVaultDriveWorkerThreadCreationEventArgs();
    }
    public void Return(CBVaultDriveWorkerThreadCreationEventArgs obj) {
        lock (items) {
            if (items.Count < maxPoolItems) items.Add(obj);
        }
    }
}
/// <summary> This event is fired when worker thread is being terminated.
/// </summary>
public class CBVaultDriveWorkerThreadTerminationEventArgs : System.EventArgs {
    internal string Charset;
}
/// <summary>
/// Termination args have no result code, so only Charset can carry stale state between uses.
/// </summary>
class CBVaultDriveWorkerThreadTerminationEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CBVaultDriveWorkerThreadTerminationEventArgsPool() {
        maxPoolItems = Environment.ProcessorCount * 2;
        items = new System.Collections.ArrayList(maxPoolItems);
    }
    public CBVaultDriveWorkerThreadTerminationEventArgs Take() {
        lock (items) {
            if (items.Count > 0) {
                CBVaultDriveWorkerThreadTerminationEventArgs toReturn = (CBVaultDriveWorkerThreadTerminationEventArgs)items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return toReturn;
            }
        }
        return new CBVaultDriveWorkerThreadTerminationEventArgs();
    }
    public void Return(CBVaultDriveWorkerThreadTerminationEventArgs obj) {
        lock (items) {
            if (items.Count < maxPoolItems) items.Add(obj);
        }
    }
}
} /* namespace callback.TordaDor */
