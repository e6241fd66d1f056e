/*
 * Holds the event-argument classes for the vault drive events, plus one lock-protected pool per
 * argument type so instances can be reused instead of allocated for each event. Each pool keeps
 * idle objects in an ArrayList used as a stack. Take pops the most recently returned object, or
 * builds a new one when none is idle. Return pushes an object back unless the pool is already at
 * its cap. The argument classes hold internal fields that code in this assembly fills in, and
 * public properties expose them; only the properties with setters let a handler send values back.
 * Pools never clear fields, so a taken object still holds whatever its last use left in it.
 */
using System;
using System.Collections;
using System.ComponentModel;

using VaultInterop;

namespace callback.TordaDor
{
  /// <summary>
  /// Reuse pool for CBVaultDriveDataCompressEventArgs; the other pools in this file have the same
  /// code and rules, differing only in element type. Objects go out with Take and come back with
  /// Return. Nothing tracks which objects are out, so an object that is never returned is simply
  /// left to the garbage collector.
  /// </summary>
  internal class CBVaultDriveDataCompressEventArgsPool
  {
    /// <summary>
    /// Idle objects, used as a stack whose top is at index Count - 1. The list is also the lock
    /// object for Take and Return, which works because the field is set once in the constructor and
    /// never replaced.
    /// </summary>
    private ArrayList items;

    /// <summary>
    /// The initializer value 4 is overwritten by the constructor before Take or Return can run, so
    /// the effective cap is twice the processor count.
    /// </summary>
    private int maxPoolItems = 4;

    /// <summary>
    /// Sizes the pool from the processor count, e.g. 8 logical processors give a cap of 16 idle
    /// objects.
    /// </summary>
    public CBVaultDriveDataCompressEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      // Initial capacity equals the cap. Return stops adding at the cap, so Count never exceeds it
      // and the list never has to grow.
      items = new ArrayList(maxPoolItems);
    }

    /// <summary>
    /// Pops the most recently returned object, so recently used instances are handed out first;
    /// with 3 idle objects it returns items[2] and leaves 2. On an empty pool it constructs a fresh
    /// object instead, so Take never returns null and waits only for the lock.
    /// </summary>
    public CBVaultDriveDataCompressEventArgs Take()
    {
      // Reading Count, indexing and removing must happen under one lock. Without it, two callers
      // could both see Count 1 and either take the same object or index past the end.
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveDataCompressEventArgs res = (CBVaultDriveDataCompressEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveDataCompressEventArgs();
      }
    }

    /// <summary>
    /// Pushes obj back for a later Take unless the pool already holds its cap; in that case the
    /// object is dropped and left to the garbage collector. There is no check for null or for an
    /// object already in the pool, so a repeated Return stores the same reference twice and two
    /// later Takes would share one instance.
    /// </summary>
    public void Return(CBVaultDriveDataCompressEventArgs obj)
    {
      lock (items)
      {
        // Example with a cap of 16: at Count 15 the object is added, making 16; at Count 16 it is
        // discarded.
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Same bounded stack pool as the compress pool above, for CBVaultDriveDataDecompressEventArgs.
  /// The cap is again twice the processor count, and returns beyond it are dropped.
  /// </summary>
  internal class CBVaultDriveDataDecompressEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveDataDecompressEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveDataDecompressEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveDataDecompressEventArgs res = (CBVaultDriveDataDecompressEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveDataDecompressEventArgs();
      }
    }

    public void Return(CBVaultDriveDataDecompressEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Bounded pool for CBVaultDriveDataDecryptEventArgs. Returned objects keep their key, salt and
  /// data pointers until the next user overwrites them.
  /// </summary>
  internal class CBVaultDriveDataDecryptEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveDataDecryptEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveDataDecryptEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveDataDecryptEventArgs res = (CBVaultDriveDataDecryptEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveDataDecryptEventArgs();
      }
    }

    public void Return(CBVaultDriveDataDecryptEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Bounded pool for CBVaultDriveDataEncryptEventArgs, with the same rules: Take pops the last
  /// object and Return drops objects at the cap.
  /// </summary>
  internal class CBVaultDriveDataEncryptEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveDataEncryptEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveDataEncryptEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveDataEncryptEventArgs res = (CBVaultDriveDataEncryptEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveDataEncryptEventArgs();
      }
    }

    public void Return(CBVaultDriveDataEncryptEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveEjectedEventArgs; when the pool is empty, Take constructs a new instance
  /// rather than waiting.
  /// </summary>
  internal class CBVaultDriveEjectedEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveEjectedEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveEjectedEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveEjectedEventArgs res = (CBVaultDriveEjectedEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveEjectedEventArgs();
      }
    }

    public void Return(CBVaultDriveEjectedEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveErrorEventArgs. A reused instance still carries the previous ErrorCode
  /// and Description until they are set again.
  /// </summary>
  internal class CBVaultDriveErrorEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveErrorEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveErrorEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveErrorEventArgs res = (CBVaultDriveErrorEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveErrorEventArgs();
      }
    }

    public void Return(CBVaultDriveErrorEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveFileAccessEventArgs; all access to the backing list is serialized on the
  /// list object.
  /// </summary>
  internal class CBVaultDriveFileAccessEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveFileAccessEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveFileAccessEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveFileAccessEventArgs res = (CBVaultDriveFileAccessEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveFileAccessEventArgs();
      }
    }

    public void Return(CBVaultDriveFileAccessEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveFileAfterCopyEventArgs, capped at ProcessorCount * 2 idle instances.
  /// </summary>
  internal class CBVaultDriveFileAfterCopyEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveFileAfterCopyEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveFileAfterCopyEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveFileAfterCopyEventArgs res = (CBVaultDriveFileAfterCopyEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveFileAfterCopyEventArgs();
      }
    }

    public void Return(CBVaultDriveFileAfterCopyEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveFileBeforeCopyEventArgs. Fields are not reset, so a reused instance keeps
  /// the Skip value from its last use until it is assigned again.
  /// </summary>
  internal class CBVaultDriveFileBeforeCopyEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveFileBeforeCopyEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveFileBeforeCopyEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveFileBeforeCopyEventArgs res = (CBVaultDriveFileBeforeCopyEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveFileBeforeCopyEventArgs();
      }
    }

    public void Return(CBVaultDriveFileBeforeCopyEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveFilePasswordNeededEventArgs; an idle instance keeps the last Password
  /// string in its field while it sits in the pool.
  /// </summary>
  internal class CBVaultDriveFilePasswordNeededEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveFilePasswordNeededEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveFilePasswordNeededEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveFilePasswordNeededEventArgs res = (CBVaultDriveFilePasswordNeededEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveFilePasswordNeededEventArgs();
      }
    }

    public void Return(CBVaultDriveFilePasswordNeededEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveHashCalculateEventArgs, using the same stack order as the pools above.
  /// </summary>
  internal class CBVaultDriveHashCalculateEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveHashCalculateEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveHashCalculateEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveHashCalculateEventArgs res = (CBVaultDriveHashCalculateEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveHashCalculateEventArgs();
      }
    }

    public void Return(CBVaultDriveHashCalculateEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveKeyDeriveEventArgs; a Return past the cap discards the object.
  /// </summary>
  internal class CBVaultDriveKeyDeriveEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveKeyDeriveEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveKeyDeriveEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveKeyDeriveEventArgs res = (CBVaultDriveKeyDeriveEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveKeyDeriveEventArgs();
      }
    }

    public void Return(CBVaultDriveKeyDeriveEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveProgressEventArgs. A reused instance keeps its Stop value from the last
  /// event until it is overwritten.
  /// </summary>
  internal class CBVaultDriveProgressEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveProgressEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveProgressEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveProgressEventArgs res = (CBVaultDriveProgressEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveProgressEventArgs();
      }
    }

    public void Return(CBVaultDriveProgressEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveVaultCloseEventArgs, holding at most twice the processor count of idle
  /// objects.
  /// </summary>
  internal class CBVaultDriveVaultCloseEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveVaultCloseEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveVaultCloseEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveVaultCloseEventArgs res = (CBVaultDriveVaultCloseEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveVaultCloseEventArgs();
      }
    }

    public void Return(CBVaultDriveVaultCloseEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveVaultDeleteEventArgs; Take and Return lock the same list, so concurrent
  /// callers are serialized.
  /// </summary>
  internal class CBVaultDriveVaultDeleteEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveVaultDeleteEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveVaultDeleteEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveVaultDeleteEventArgs res = (CBVaultDriveVaultDeleteEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveVaultDeleteEventArgs();
      }
    }

    public void Return(CBVaultDriveVaultDeleteEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveVaultFlushEventArgs, with the same bounded stack behaviour as the others.
  /// </summary>
  internal class CBVaultDriveVaultFlushEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveVaultFlushEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveVaultFlushEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveVaultFlushEventArgs res = (CBVaultDriveVaultFlushEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveVaultFlushEventArgs();
      }
    }

    public void Return(CBVaultDriveVaultFlushEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveVaultGetParentSizeEventArgs; the cap is fixed at construction and does
  /// not follow later changes in processor count.
  /// </summary>
  internal class CBVaultDriveVaultGetParentSizeEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveVaultGetParentSizeEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveVaultGetParentSizeEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveVaultGetParentSizeEventArgs res = (CBVaultDriveVaultGetParentSizeEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveVaultGetParentSizeEventArgs();
      }
    }

    public void Return(CBVaultDriveVaultGetParentSizeEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Pool for CBVaultDriveVaultGetSizeEventArgs; its logic is identical to the first pool.
  /// </summary>
  internal class CBVaultDriveVaultGetSizeEventArgsPool
  {
    private ArrayList items;

    private int maxPoolItems = 4;

    public CBVaultDriveVaultGetSizeEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CBVaultDriveVaultGetSizeEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CBVaultDriveVaultGetSizeEventArgs res = (CBVaultDriveVaultGetSizeEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return res;
        }
        else
          return new CBVaultDriveVaultGetSizeEventArgs();
      }
    }

    public void Return(CBVaultDriveVaultGetSizeEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
        {
          items.Add(obj);
        }
      }
    }
  }

  /// <summary>
  /// Arguments for a compress event. InData and InSize describe the input, OutData is the output
  /// buffer, and CompressionLevel is given. A handler cannot replace either buffer pointer; it can
  /// only set OutSize and ResultCode.
  /// </summary>
  public class CBVaultDriveDataCompressEventArgs : System.EventArgs
  {
    /// <summary>
    /// Internal only; no public property exposes it.
    /// </summary>
    internal string Charset;
    
    /// <summary>
    /// Unmanaged pointers start as IntPtr.Zero, so an instance that was never filled in exposes
    /// null pointers with zero sizes.
    /// </summary>
    internal IntPtr _InData = IntPtr.Zero;
    
    internal int _InSize;
    
    internal IntPtr _OutData = IntPtr.Zero;
    
    internal int _OutSize;
    
    internal int _CompressionLevel;
    
    internal int _ResultCode;

    public IntPtr InData
    {
      get
      {
        return _InData;
      }
    }
    
    public int InSize
    {
      get
      {
        return _InSize;
      }
    }
    
    public IntPtr OutData
    {
      get
      {
        return _OutData;
      }
    }
    
    public int OutSize
    {
      get
      {
        return _OutSize;
      }
      set
      {
        _OutSize = value;
      }
    }
    
    public int CompressionLevel
    {
      get
      {
        return _CompressionLevel;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveDataCompressEventArgs()
    {
    }
  }

  /// <summary>
  /// Decompress arguments mirror the compress ones without a compression level. The pointers and
  /// InSize are read-only, while OutSize and ResultCode are writable.
  /// </summary>
  public class CBVaultDriveDataDecompressEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal IntPtr _InData = IntPtr.Zero;
    
    internal int _InSize;
    
    internal IntPtr _OutData = IntPtr.Zero;
    
    internal int _OutSize;
    
    internal int _ResultCode;

    public IntPtr InData
    {
      get
      {
        return _InData;
      }
    }
    
    public int InSize
    {
      get
      {
        return _InSize;
      }
    }
    
    public IntPtr OutData
    {
      get
      {
        return _OutData;
      }
    }
    
    public int OutSize
    {
      get
      {
        return _OutSize;
      }
      set
      {
        _OutSize = value;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveDataDecompressEventArgs()
    {
    }
  }

  /// <summary>
  /// Decrypt arguments: a key, two salts and a data buffer, each given as an unmanaged pointer with
  /// a separate length. All of these are read-only. ResultCode is the only member a handler can
  /// set, and no property reports a changed data size.
  /// </summary>
  public class CBVaultDriveDataDecryptEventArgs : System.EventArgs
  {
    internal string Charset;
    
    /// <summary>
    /// Each pointer here pairs with the size field after it, and is meaningful only together with
    /// that size.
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

    public IntPtr Key
    {
      get
      {
        return _Key;
      }
    }
    
    public int KeyLength
    {
      get
      {
        return _KeyLength;
      }
    }
    
    public IntPtr Salt1
    {
      get
      {
        return _Salt1;
      }
    }
    
    public int Salt1Size
    {
      get
      {
        return _Salt1Size;
      }
    }
    
    public IntPtr Salt2
    {
      get
      {
        return _Salt2;
      }
    }
    
    public int Salt2Size
    {
      get
      {
        return _Salt2Size;
      }
    }
    
    public IntPtr Data
    {
      get
      {
        return _Data;
      }
    }
    
    public int DataSize
    {
      get
      {
        return _DataSize;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveDataDecryptEventArgs()
    {
    }
  }

  /// <summary>
  /// Encrypt arguments have the same shape as the decrypt ones: Key, Salt1, Salt2 and Data as
  /// read-only pointer-plus-size pairs, with a writable ResultCode.
  /// </summary>
  public class CBVaultDriveDataEncryptEventArgs : System.EventArgs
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

    public IntPtr Key
    {
      get
      {
        return _Key;
      }
    }
    
    public int KeyLength
    {
      get
      {
        return _KeyLength;
      }
    }
    
    public IntPtr Salt1
    {
      get
      {
        return _Salt1;
      }
    }
    
    public int Salt1Size
    {
      get
      {
        return _Salt1Size;
      }
    }
    
    public IntPtr Salt2
    {
      get
      {
        return _Salt2;
      }
    }
    
    public int Salt2Size
    {
      get
      {
        return _Salt2Size;
      }
    }
    
    public IntPtr Data
    {
      get
      {
        return _Data;
      }
    }
    
    public int DataSize
    {
      get
      {
        return _DataSize;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveDataEncryptEventArgs()
    {
    }
  }

  /// <summary>
  /// Ejected arguments carry no data besides a writable ResultCode.
  /// </summary>
  public class CBVaultDriveEjectedEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal int _ResultCode;

    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveEjectedEventArgs()
    {
    }
  }

  /// <summary>
  /// Error arguments are only informational: ErrorCode and Description are read-only, and there is
  /// no ResultCode to set.
  /// </summary>
  public class CBVaultDriveErrorEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal int _ErrorCode;
    
    internal string _Description;

    public int ErrorCode
    {
      get
      {
        return _ErrorCode;
      }
    }
    
    public string Description
    {
      get
      {
        return _Description;
      }
    }

    public CBVaultDriveErrorEventArgs()
    {
    }
  }

  /// <summary>
  /// File access arguments describe a request by file name, with existing attributes, desired
  /// access, attributes, options and share mode as raw ints. A handler can change only ResultCode.
  /// </summary>
  public class CBVaultDriveFileAccessEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal string _FileName;
    
    internal int _ExistingAttributes;
    
    internal int _DesiredAccess;
    
    internal int _Attributes;
    
    internal int _Options;
    
    internal int _ShareMode;
    
    internal int _ResultCode;

    public string FileName
    {
      get
      {
        return _FileName;
      }
    }
    
    public int ExistingAttributes
    {
      get
      {
        return _ExistingAttributes;
      }
    }
    
    public int DesiredAccess
    {
      get
      {
        return _DesiredAccess;
      }
    }
    
    public int Attributes
    {
      get
      {
        return _Attributes;
      }
    }
    
    public int Options
    {
      get
      {
        return _Options;
      }
    }
    
    public int ShareMode
    {
      get
      {
        return _ShareMode;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveFileAccessEventArgs()
    {
    }
  }

  /// <summary>
  /// After-copy arguments give the source path, destination path and attributes as read-only
  /// values; only ResultCode is writable.
  /// </summary>
  public class CBVaultDriveFileAfterCopyEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal string _SourcePath;
    
    internal string _DestinationPath;
    
    internal int _Attributes;
    
    internal int _ResultCode;

    public string SourcePath
    {
      get
      {
        return _SourcePath;
      }
    }
    
    public string DestinationPath
    {
      get
      {
        return _DestinationPath;
      }
    }
    
    public int Attributes
    {
      get
      {
        return _Attributes;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveFileAfterCopyEventArgs()
    {
    }
  }

  /// <summary>
  /// Before-copy arguments add a read-only DestinationExists flag to the paths. A handler can set
  /// Attributes, Skip and ResultCode.
  /// </summary>
  public class CBVaultDriveFileBeforeCopyEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal string _SourcePath;
    
    internal string _DestinationPath;
    
    internal int _Attributes;
    
    internal bool _DestinationExists;
    
    internal bool _Skip;
    
    internal int _ResultCode;

    public string SourcePath
    {
      get
      {
        return _SourcePath;
      }
    }
    
    public string DestinationPath
    {
      get
      {
        return _DestinationPath;
      }
    }
    
    public int Attributes
    {
      get
      {
        return _Attributes;
      }
      set
      {
        _Attributes = value;
      }
    }
    
    public bool DestinationExists
    {
      get
      {
        return _DestinationExists;
      }
    }
    
    public bool Skip
    {
      get
      {
        return _Skip;
      }
      set
      {
        _Skip = value;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveFileBeforeCopyEventArgs()
    {
    }
  }

  /// <summary>
  /// Password-needed arguments: FileName is read-only, while Password, TTLInCache and ResultCode
  /// are writable. Here Password is a managed string, unlike the pointer-based password in the hash
  /// and key-derive arguments.
  /// </summary>
  public class CBVaultDriveFilePasswordNeededEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal string _FileName;
    
    internal string _Password;
    
    internal int _TTLInCache;
    
    internal int _ResultCode;

    public string FileName
    {
      get
      {
        return _FileName;
      }
    }
    
    public string Password
    {
      get
      {
        return _Password;
      }
      set
      {
        _Password = value;
      }
    }
    
    public int TTLInCache
    {
      get
      {
        return _TTLInCache;
      }
      set
      {
        _TTLInCache = value;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveFilePasswordNeededEventArgs()
    {
    }
  }

  /// <summary>
  /// Hash arguments: password, salt and hash are unmanaged pointers, each paired with a read-only
  /// size. A handler can set only ResultCode, so HashSize stays whatever the filler stored.
  /// </summary>
  public class CBVaultDriveHashCalculateEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal IntPtr _Password = IntPtr.Zero;
    
    internal int _PasswordSize;
    
    internal IntPtr _Salt = IntPtr.Zero;
    
    internal int _SaltSize;
    
    internal IntPtr _Hash = IntPtr.Zero;
    
    internal int _HashSize;
    
    internal int _ResultCode;

    public IntPtr Password
    {
      get
      {
        return _Password;
      }
    }
    
    public int PasswordSize
    {
      get
      {
        return _PasswordSize;
      }
    }
    
    public IntPtr Salt
    {
      get
      {
        return _Salt;
      }
    }
    
    public int SaltSize
    {
      get
      {
        return _SaltSize;
      }
    }
    
    public IntPtr Hash
    {
      get
      {
        return _Hash;
      }
    }
    
    public int HashSize
    {
      get
      {
        return _HashSize;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveHashCalculateEventArgs()
    {
    }
  }

  /// <summary>
  /// Key-derive arguments use the same pointer-plus-size layout as the hash arguments, with Key and
  /// KeySize in place of Hash and HashSize; only ResultCode is writable.
  /// </summary>
  public class CBVaultDriveKeyDeriveEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal IntPtr _Password = IntPtr.Zero;
    
    internal int _PasswordSize;
    
    internal IntPtr _Salt = IntPtr.Zero;
    
    internal int _SaltSize;
    
    internal IntPtr _Key = IntPtr.Zero;
    
    internal int _KeySize;
    
    internal int _ResultCode;

    public IntPtr Password
    {
      get
      {
        return _Password;
      }
    }
    
    public int PasswordSize
    {
      get
      {
        return _PasswordSize;
      }
    }
    
    public IntPtr Salt
    {
      get
      {
        return _Salt;
      }
    }
    
    public int SaltSize
    {
      get
      {
        return _SaltSize;
      }
    }
    
    public IntPtr Key
    {
      get
      {
        return _Key;
      }
    }
    
    public int KeySize
    {
      get
      {
        return _KeySize;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveKeyDeriveEventArgs()
    {
    }
  }

  /// <summary>
  /// Progress arguments report Operation, FileName, Progress and Total as read-only values, beside
  /// a read-only CanStop flag. Stop is the only writable member, and there is no ResultCode.
  /// </summary>
  public class CBVaultDriveProgressEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal int _Operation;
    
    internal string _FileName;
    
    internal int _Progress;
    
    internal int _Total;
    
    internal bool _CanStop;
    
    internal bool _Stop;

    public int Operation
    {
      get
      {
        return _Operation;
      }
    }
    
    public string FileName
    {
      get
      {
        return _FileName;
      }
    }
    
    public int Progress
    {
      get
      {
        return _Progress;
      }
    }
    
    public int Total
    {
      get
      {
        return _Total;
      }
    }
    
    public bool CanStop
    {
      get
      {
        return _CanStop;
      }
    }
    
    public bool Stop
    {
      get
      {
        return _Stop;
      }
      set
      {
        _Stop = value;
      }
    }

    public CBVaultDriveProgressEventArgs()
    {
    }
  }

  /// <summary>
  /// Close arguments identify the vault by a read-only 64-bit VaultHandle and let a handler set
  /// ResultCode.
  /// </summary>
  public class CBVaultDriveVaultCloseEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal long _VaultHandle;
    
    internal int _ResultCode;

    public long VaultHandle
    {
      get
      {
        return _VaultHandle;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveVaultCloseEventArgs()
    {
    }
  }

  /// <summary>
  /// Delete arguments name the vault by string rather than by handle; only ResultCode is writable.
  /// </summary>
  public class CBVaultDriveVaultDeleteEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal string _Vault;
    
    internal int _ResultCode;

    public string Vault
    {
      get
      {
        return _Vault;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveVaultDeleteEventArgs()
    {
    }
  }

  /// <summary>
  /// Flush arguments have the same shape as the close arguments: a read-only VaultHandle and a
  /// writable ResultCode.
  /// </summary>
  public class CBVaultDriveVaultFlushEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal long _VaultHandle;
    
    internal int _ResultCode;

    public long VaultHandle
    {
      get
      {
        return _VaultHandle;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveVaultFlushEventArgs()
    {
    }
  }

  /// <summary>
  /// Parent-size arguments pass both the vault name and its handle. A handler can set FreeSpace, a
  /// 64-bit value, along with ResultCode.
  /// </summary>
  public class CBVaultDriveVaultGetParentSizeEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal string _Vault;
    
    internal long _VaultHandle;
    
    internal long _FreeSpace;
    
    internal int _ResultCode;

    public string Vault
    {
      get
      {
        return _Vault;
      }
    }
    
    public long VaultHandle
    {
      get
      {
        return _VaultHandle;
      }
    }
    
    public long FreeSpace
    {
      get
      {
        return _FreeSpace;
      }
      set
      {
        _FreeSpace = value;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveVaultGetParentSizeEventArgs()
    {
    }
  }

  /// <summary>
  /// Size arguments let a handler supply Size as a long for the given VaultHandle, plus ResultCode.
  /// </summary>
  public class CBVaultDriveVaultGetSizeEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal long _VaultHandle;
    
    internal long _Size;
    
    internal int _ResultCode;

    public long VaultHandle
    {
      get
      {
        return _VaultHandle;
      }
    }
    
    public long Size
    {
      get
      {
        return _Size;
      }
      set
      {
        _Size = value;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveVaultGetSizeEventArgs()
    {
    }
  }

  /// <summary>
  /// Open arguments are the only ones in this file where VaultHandle is writable, together with
  /// ReadOnly and ResultCode. Vault and OpenMode are read-only inputs.
  /// </summary>
  public class CBVaultDriveVaultOpenEventArgs : System.EventArgs
  {
    internal string Charset;
    
    internal string _Vault;
    
    internal long _VaultHandle;
    
    internal int _OpenMode;
    
    internal bool _ReadOnly;
    
    internal int _ResultCode;

    public string Vault
    {
      get
      {
        return _Vault;
      }
    }
    
    public long VaultHandle
    {
      get
      {
        return _VaultHandle;
      }
      set
      {
        _VaultHandle = value;
      }
    }
    
    public int OpenMode
    {
      get
      {
        return _OpenMode;
      }
    }
    
    public bool ReadOnly
    {
      get
      {
        return _ReadOnly;
      }
      set
      {
        _ReadOnly = value;
      }
    }
    
    public int ResultCode
    {
      get
      {
        return _ResultCode;
      }
      set
      {
        _ResultCode = value;
      }
    }

    public CBVaultDriveVaultOpenEventArgs()
    {
    }
  }

}
