using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using VaultInterop;
namespace callback {
  namespace TordaDor {

    // The three event dispatchers and the string write-back helper that CBVaultDrive.cs names but
    // does not hold. They keep the slot protocol of the dispatchers beside them.
    public partial class CBVaultDrive {

      /// <summary>
      /// Slots: 0 source, 1 destination, 2 attributes, 3 destination exists, 4 skip, 5 result.
      /// Attributes, Skip and ResultCode are written back.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public unsafe void FireFileBeforeCopy(int cparam, IntPtr* param, int* cbparam) {
        if (OnFileBeforeCopy == null) return;
        CBVaultDriveFileBeforeCopyEventArgs e = cbvaultdriveFileBeforeCopyEventArgsPool.Take();
        e.Charset = obj.GetEncodingName();
        e._SourcePath = useUTF8()? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        e._DestinationPath = useUTF8()? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
        e._Attributes = (int)param[2];
        e._DestinationExists = (int)param[3] != 0;
        e._Skip = (int)param[4] != 0;
        e._ResultCode = (int)param[5];
        try {
          if (invoker != null && !Object.ReferenceEquals(invoker, SynchronizationContext.Current))
                InvokeEvent(OnFileBeforeCopy, e);
              else
                OnFileBeforeCopy(this, e);
        } catch (Exception ex) {
          VaultException error = new VaultException(ex, -1, "An unhandled error occurred in the FileBeforeCopy event handler: " + ex.Message);
          ReportEventError(error);
          obj.ReportEventError(error);
        }
        param[2] = (IntPtr)e._Attributes;
        param[4] = (IntPtr)(e._Skip ? 1 : 0);
        param[5] = (IntPtr)e._ResultCode;
        cbvaultdriveFileBeforeCopyEventArgsPool.Return(e);
      }

      /// <summary>
      /// Slots: 0 operation, 1 file name, 2 progress, 3 total, 4 can stop, 5 stop. Only Stop is
      /// written back.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public unsafe void FireProgress(int cparam, IntPtr* param, int* cbparam) {
        if (OnProgress == null) return;
        CBVaultDriveProgressEventArgs e = cbvaultdriveProgressEventArgsPool.Take();
        e.Charset = obj.GetEncodingName();
        e._Operation = (int)param[0];
        e._FileName = useUTF8()? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
        e._Progress = (int)param[2];
        e._Total = (int)param[3];
        e._CanStop = (int)param[4] != 0;
        e._Stop = (int)param[5] != 0;
        try {
          if (invoker != null && !Object.ReferenceEquals(invoker, SynchronizationContext.Current))
                InvokeEvent(OnProgress, e);
              else
                OnProgress(this, e);
        } catch (Exception ex) {
          VaultException error = new VaultException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
          ReportEventError(error);
          obj.ReportEventError(error);
        }
        param[5] = (IntPtr)(e._Stop ? 1 : 0);
        cbvaultdriveProgressEventArgsPool.Return(e);
      }

      /// <summary>
      /// Slots: 0 vault name, 1 pointer to the 64-bit vault handle, 2 open mode, 3 read-only, 4
      /// result. The handle goes back through its pointer, like the one the close event reads.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public unsafe void FireVaultOpen(int cparam, IntPtr* param, int* cbparam) {
        if (OnVaultOpen == null) return;
        CBVaultDriveVaultOpenEventArgs e = cbvaultdriveVaultOpenEventArgsPool.Take();
        e.Charset = obj.GetEncodingName();
        e._Vault = useUTF8()? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        e._VaultHandle = Marshal.ReadInt64(param[1]);
        e._OpenMode = (int)param[2];
        e._ReadOnly = (int)param[3] != 0;
        e._ResultCode = (int)param[4];
        try {
          if (invoker != null && !Object.ReferenceEquals(invoker, SynchronizationContext.Current))
                InvokeEvent(OnVaultOpen, e);
              else
                OnVaultOpen(this, e);
        } catch (Exception ex) {
          VaultException error = new VaultException(ex, -1, "An unhandled error occurred in the VaultOpen event handler: " + ex.Message);
          ReportEventError(error);
          obj.ReportEventError(error);
        }
        Marshal.WriteInt64(param[1], e._VaultHandle);
        param[3] = (IntPtr)(e._ReadOnly ? 1 : 0);
        param[4] = (IntPtr)e._ResultCode;
        cbvaultdriveVaultOpenEventArgsPool.Return(e);
      }

      /// <summary>
      /// Writes value into the engine's buffer of size bytes, 8-bit off Windows and UTF-16 on it,
      /// cut to fit with room for the terminating zero. Returns the number of bytes written without
      /// the terminator; a null value or no buffer writes nothing and returns 0.
      /// </summary>
      internal int StringToSPTRBuf(String value, IntPtr buffer, int size) {
        int zero = useUTF8() ? 1 : 2;
        if (value == null || buffer == IntPtr.Zero || size < zero) return 0;
        byte[] bytes = useUTF8() ? System.Text.Encoding.UTF8.GetBytes(value) : System.Text.Encoding.Unicode.GetBytes(value);
        int count = Math.Min(bytes.Length, (size - zero) / zero * zero);
        Marshal.Copy(bytes, 0, buffer, count);
        for (int i = 0; i < zero; i++) Marshal.WriteByte(buffer, count + i, 0);
        return count;
      }
    }
  }
}
