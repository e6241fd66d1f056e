/*
 * Wraps a native drive object behind P/Invoke. The constructor picks one of five sets of native
 * entry points by platform, stores them in shared static delegates and creates the native object,
 * passing a GCHandle to itself as the callback context. Each getter and setter then forwards a
 * numeric property id through those delegates. Native code calls back into DispatchCallback with
 * that handle, and the callback sends event ids 1 to 24 to the event sink and ids 500 to 506 to
 * managed streams looked up by integer id. Property calls report errors through the native
 * last-error slot and are rethrown as VaultException, while callback failures go into a separate
 * event-error slot that is returned to native code. Every property accessor does nothing or
 * returns a default once the native pointer is zero, so values are only meaningful after the
 * constructor has succeeded.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Threading;

namespace VaultInterop {
#pragma warning disable CS1591
internal partial class VaultDrive : IDisposable {

  #region P/Invoke
  /// <summary>
  /// Base file names of the native library for each platform family. DllImport binds a name only
  /// when one of its methods is first called, so sets that are never selected never load their
  /// file. LibLinux and LibLinuxAlt differ only in where the version number sits, and the
  /// constructor probes the alternate name first through CheckLibrary.
  /// </summary>
  private const string LibWindows = "tordador24";
  private const string LibLinux = "libtordador.so.24.0";
  private const string LibLinuxAlt = "libtordador.24.0.so";
  private const string LibMac = "libtordador.24.0.dylib";
  /// <summary>
  /// The name __Internal makes the runtime resolve entry points from the running executable itself,
  /// which is the convention for native code linked statically into an app. Only the Internal
  /// binding set below refers to it.
  /// </summary>
  private const string LibInternal = "__Internal";

    /// <summary>
    /// Windows binding set. Every platform set below declares the same entry points with identical
    /// managed signatures, so the constructor can store any one set in the shared static delegates.
    /// StdCall has to match how the native exports were built, or arguments are misread.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Create", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr WinCreate(ObjectEventCallback pSink, IntPtr pContext, string lpOemKey, int opts);

    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Destroy", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinDestroy(IntPtr pObj);

    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_CheckIndex", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinCheckIndex(IntPtr pObj, int propid, int arridx);

    /// <summary>
    /// Get is a single native export bound under several managed signatures. In this form the
    /// property value comes back as the int return value. Callers pass null for the long pointer
    /// and learn whether the call worked by reading LastErrorCode right afterwards.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int WinGetIntResult(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    /// <summary>
    /// Same export and argument list as the binding above, under a second name. Only the AccessMode
    /// getter calls through this one.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int WinGetIntProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    /// <summary>
    /// For 64-bit properties, native code writes the value through pllVal into a stack variable
    /// owned by the caller. The IntPtr return value is discarded by every getter in this class that
    /// uses this binding.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr WinGetLongProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    /// <summary>
    /// The bool return uses the default four-byte BOOL marshaling rule, so any nonzero native value
    /// reads as true.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern bool WinGetBoolProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    /// <summary>
    /// String properties come back as a pointer to memory that stays owned by the native side.
    /// Getters convert it to a managed string right after the error check and never free it.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr WinGetStringProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    /// <summary>
    /// UTF-16 twin of the string getter. On Windows the getters call it with the property id plus
    /// 10000 and read the result with PtrToStringUni, so property 5 is requested as 10005.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr WinGetStringPropertyUni(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    /// <summary>
    /// Buffer form of Get, which takes an int pointer where the other forms take an ignored int. It
    /// is bound into GetBufferProperty like the rest of the set.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr WinGetBufferProperty(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

    /// <summary>
    /// Set is also one export bound under several signatures. The int result is a status code: zero
    /// means success, and each setter turns a nonzero value into a VaultException carrying the
    /// native message. All setters here pass 0 for cbVal.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetIntProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    /// <summary>
    /// Same export and signature as SetIntProperty. Only the AccessMode setter is routed through
    /// this name.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetIntValueProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    /// <summary>
    /// The long is passed by reference, so native code receives the address of the caller's
    /// variable instead of the value.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetLongProperty(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);

    /// <summary>
    /// The bool argument is marshaled as a four-byte BOOL by default.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetBoolProperty(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

    /// <summary>
    /// With no CharSet the string is marshaled as ANSI. Non-Windows setters use this form with the
    /// plain property id.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetStringProperty(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    /// <summary>
    /// Marshals the string as UTF-16. Windows setters use this form with the property id plus
    /// 10000.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetStringPropertyUni(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetPointerProperty(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

    /// <summary>
    /// Do takes a method id, a parameter count, parallel arrays of argument pointers and sizes, and
    /// a pointer for a 64-bit value. It is bound into InvokeMethod along with the rest of the set.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_Do", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int WinDo(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

    /// <summary>
    /// EvtStr has an ANSI binding and a Unicode binding. InvokeEvtStr chooses between them from the
    /// opt value and passes opt through unchanged.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_EvtStr", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr WinEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

    [DllImport(LibWindows, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr WinEvtStrUni(IntPtr pEvtStr, int id, string pVal, int opt);

    /// <summary>
    /// Linux binding set for the first versioned .so name. The constructor uses it when the
    /// alternate file name cannot be loaded.
    /// </summary>
    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Create", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxCreate(ObjectEventCallback pSink, IntPtr pContext, string lpOemKey, int opts);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Destroy", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxDestroy(IntPtr pObj);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_CheckIndex", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxCheckIndex(IntPtr pObj, int propid, int arridx);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int LinuxGetIntResult(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int LinuxGetIntProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxGetLongProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern bool LinuxGetBoolProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxGetStringProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxGetStringPropertyUni(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxGetBufferProperty(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetIntProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetIntValueProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetLongProperty(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetBoolProperty(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetStringProperty(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetStringPropertyUni(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetPointerProperty(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_Do", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int LinuxDo(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

    [DllImport(LibLinux, EntryPoint = "TordaDor_EvtStr", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

    [DllImport(LibLinux, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxEvtStrUni(IntPtr pEvtStr, int id, string pVal, int opt);

    /// <summary>
    /// Alternate Linux binding set. CheckLibrary calls one of these methods to test whether this
    /// file name loads, and the constructor prefers this set when it does.
    /// </summary>
    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Create", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxAltCreate(ObjectEventCallback pSink, IntPtr pContext, string lpOemKey, int opts);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Destroy", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltDestroy(IntPtr pObj);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_CheckIndex", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltCheckIndex(IntPtr pObj, int propid, int arridx);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int LinuxAltGetIntResult(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int LinuxAltGetIntProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxAltGetLongProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern bool LinuxAltGetBoolProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxAltGetStringProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxAltGetStringPropertyUni(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr LinuxAltGetBufferProperty(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetIntProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetIntValueProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetLongProperty(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetBoolProperty(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetStringProperty(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetStringPropertyUni(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetPointerProperty(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_Do", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int LinuxAltDo(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_EvtStr", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxAltEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxAltEvtStrUni(IntPtr pEvtStr, int id, string pVal, int opt);

    /// <summary>
    /// macOS binding set. The constructor also uses it on Mac Catalyst.
    /// </summary>
    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Create", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr MacCreate(ObjectEventCallback pSink, IntPtr pContext, string lpOemKey, int opts);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Destroy", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacDestroy(IntPtr pObj);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_CheckIndex", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacCheckIndex(IntPtr pObj, int propid, int arridx);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int MacGetIntResult(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int MacGetIntProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr MacGetLongProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern bool MacGetBoolProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr MacGetStringProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr MacGetStringPropertyUni(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr MacGetBufferProperty(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetIntProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetIntValueProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetLongProperty(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetBoolProperty(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetStringProperty(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetStringPropertyUni(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetPointerProperty(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_Do", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int MacDo(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

    [DllImport(LibMac, EntryPoint = "TordaDor_EvtStr", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr MacEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

    [DllImport(LibMac, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr MacEvtStrUni(IntPtr pEvtStr, int id, string pVal, int opt);

    /// <summary>
    /// Binding set resolved against the host image through the __Internal name.
    /// </summary>
    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Create", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr InternalCreate(ObjectEventCallback pSink, IntPtr pContext, string lpOemKey, int opts);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Destroy", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalDestroy(IntPtr pObj);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_CheckIndex", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalCheckIndex(IntPtr pObj, int propid, int arridx);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int InternalGetIntResult(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int InternalGetIntProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr InternalGetLongProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern bool InternalGetBoolProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr InternalGetStringProperty(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr InternalGetStringPropertyUni(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Get", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern IntPtr InternalGetBufferProperty(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetIntProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetIntValueProperty(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetLongProperty(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetBoolProperty(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetStringProperty(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetStringPropertyUni(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Set", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetPointerProperty(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_Do", CallingConvention = CallingConvention.StdCall)]
    private unsafe static extern int InternalDo(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

    [DllImport(LibInternal, EntryPoint = "TordaDor_EvtStr", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr InternalEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

    [DllImport(LibInternal, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr InternalEvtStrUni(IntPtr pEvtStr, int id, string pVal, int opt);

    /// <summary>
    /// Error accessors, declared per platform after the main sets. The native object keeps two
    /// separate slots. The last-error slot is read after every property call. The event-error slot
    /// is filled through SetEventError during callbacks and returned to native code by
    /// DispatchCallback.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinGetLastErrorCode(IntPtr pObj);

    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_GetLastError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr WinGetLastError(IntPtr pObj);

    /// <summary>
    /// Writes a code and a message into the last-error slot. It is bound as the static SetError
    /// delegate.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetLastError(IntPtr pObj, int code, string val);

    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinGetEventErrorCode(IntPtr pObj);

    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_GetEventError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr WinGetEventError(IntPtr pObj);

    /// <summary>
    /// Writes a code and a message into the event-error slot. ReportEventError uses it both to
    /// record a failure and, with code 0, to clear it.
    /// </summary>
    [DllImport(LibWindows, EntryPoint = "TordaDor_CBVaultDrive_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int WinSetEventError(IntPtr pObj, int code, string val);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxGetLastErrorCode(IntPtr pObj);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_GetLastError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxGetLastError(IntPtr pObj);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetLastError(IntPtr pObj, int code, string val);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxGetEventErrorCode(IntPtr pObj);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_GetEventError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxGetEventError(IntPtr pObj);

    [DllImport(LibLinux, EntryPoint = "TordaDor_CBVaultDrive_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxSetEventError(IntPtr pObj, int code, string val);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltGetLastErrorCode(IntPtr pObj);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_GetLastError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxAltGetLastError(IntPtr pObj);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetLastError(IntPtr pObj, int code, string val);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltGetEventErrorCode(IntPtr pObj);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_GetEventError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LinuxAltGetEventError(IntPtr pObj);

    [DllImport(LibLinuxAlt, EntryPoint = "TordaDor_CBVaultDrive_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int LinuxAltSetEventError(IntPtr pObj, int code, string val);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacGetLastErrorCode(IntPtr pObj);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_GetLastError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr MacGetLastError(IntPtr pObj);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetLastError(IntPtr pObj, int code, string val);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacGetEventErrorCode(IntPtr pObj);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_GetEventError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr MacGetEventError(IntPtr pObj);

    [DllImport(LibMac, EntryPoint = "TordaDor_CBVaultDrive_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int MacSetEventError(IntPtr pObj, int code, string val);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalGetLastErrorCode(IntPtr pObj);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_GetLastError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr InternalGetLastError(IntPtr pObj);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetLastError(IntPtr pObj, int code, string val);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalGetEventErrorCode(IntPtr pObj);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_GetEventError", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr InternalGetEventError(IntPtr pObj);

    [DllImport(LibInternal, EntryPoint = "TordaDor_CBVaultDrive_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
    private static extern int InternalSetEventError(IntPtr pObj, int code, string val);

  #endregion

  #region Managed Members
  /// <summary>
  /// Assigns the public Product field directly. The constructor gives that field its default value.
  /// </summary>
  public void SetProductName(string e){Product = e;}

  public void SetLocale(string e){Locale = e;}
  /// <summary>
  /// Sends a string to one of the two EvtStr bindings according to r: 1 selects ANSI marshaling, 2
  /// selects UTF-16, and any other value throws VaultException with code -1. The method is static
  /// and uses only the shared delegates, so a constructor must have bound them before the first
  /// call.
  /// </summary>
  internal static IntPtr InvokeEvtStr(IntPtr e, int o, string q, int r) {
    switch (r) {
      case 1: 
        return EvtStrAnsi(e, o, q, r);
      case 2: 
        return EvtStrUnicode(e, o, q, r);
      default: 
        throw new VaultException(-1, "Fatal error: invalid EvtStr option.");
    }
  }

  /// <summary>
  /// Converts a DateTime to a 64-bit file time and returns 0 instead of letting ToFileTimeUtc throw
  /// for instants before 1601 UTC. Traces: a Utc value in 2020 never enters the guard. A Utc value
  /// in 1500 enters it and returns 0 because its Kind is not Local. A Local value in 2020 enters it
  /// but converts to a UTC year of 2020, so it falls through. A Local value whose UTC form lands
  /// before 1601 returns 0.
  /// </summary>
  private static long ToFileTimeValue(DateTime e) {
    if (e.Kind == DateTimeKind.Local || e.Year < 1601) {
      if (e.Kind != DateTimeKind.Local || e.ToUniversalTime().Year < 1601) {
        return 0;
      }
    }
    // ToFileTimeUtc converts Local values to UTC and treats Utc and Unspecified values as already
    // being UTC.
    return e.ToFileTimeUtc();
  }

  /// <summary>
  /// Reads the last-error message from native memory as an ANSI C string and copies it into a
  /// managed string. Accessors call it only after they have seen a nonzero code, to build the
  /// VaultException message.
  /// </summary>
  private string ReadLastError(IntPtr e) {
    return string.Copy(Marshal.PtrToStringAnsi(LastError(e)));
  }

  /// <summary>
  /// Thin wrapper over the LastErrorCode delegate, so the error reads go through one place.
  /// </summary>
  private int ReadLastErrorCode(IntPtr e) {
    return LastErrorCode(e);
  }

  /// <summary>
  /// Same as ReadLastError, but for the event-error slot that callbacks fill.
  /// </summary>
  private string ReadEventError(IntPtr e) {
    return string.Copy(Marshal.PtrToStringAnsi(EventError(e)));
  }

  /// <summary>
  /// GetPendingError and DispatchCallback both read the event-error code through this wrapper.
  /// </summary>
  private int ReadEventErrorCode(IntPtr e) {
    return EventErrorCode(e);
  }

  /// <summary>
  /// Writes an exception into the native event-error slot. A null argument clears the slot with
  /// code 0 and a null message, which is how ThrowPendingError resets it before throwing.
  /// </summary>
  public void ReportEventError(VaultException e) {
    if (e == null) {
      SetEventError(nativeObject, 0, null);
    }
    else {
      SetEventError(nativeObject, e.GetCode(), e.GetMessage());
    }
  }

  /// <summary>
  /// Turns a stored callback error into a managed throw. The slot is cleared first, so the same
  /// error is not raised again at the next check. The exception built from the slot is then thrown.
  /// </summary>
  private void ThrowPendingError() {
    VaultException e = GetPendingError();
    if (e != null) {
      this.ReportEventError((VaultException)null);
      throw e;
    }
  }

  /// <summary>
  /// Builds a VaultException from the event-error slot. It returns null when there is no native
  /// object or the stored code is 0, and it reads the message only when a code is present.
  /// </summary>
  protected VaultException GetPendingError() {
    if (this.nativeObject == IntPtr.Zero) {
      return null;
    }
    // The code is read before the message because a zero code alone settles the result.
    int e = this.ReadEventErrorCode(nativeObject);
    if (e != 0) {
      return new VaultException(e, this.ReadEventError(nativeObject));
    }
    return null;
  }

  /// <summary>
  /// Stores the active flag. The constructor starts it as true, and IsActive reads it back. Nothing
  /// in this class passes the flag to native code.
  /// </summary>
  public void SetActive(bool e) {
    active = e;
  }

  public bool IsActive() {
    return active;
  }

  #endregion

  #region Constructors and Destructors
  /// <summary>
  /// Binds the platform entry points, creates the native object with a GCHandle to this instance as
  /// the callback context, hands the key to the native side and builds the four view objects. The
  /// order matters: the delegates must exist before CreateDrive runs, and the views are built only
  /// after the native pointer has been checked.
  /// </summary>
  public unsafe VaultDrive(object inst, object obj, string key) {
    // Defaults for the public Product and Locale fields. SetProductName and SetLocale can replace
    // them later.
    this.Product = "TordaDor";
    this.Locale = "0";
    this.nativeObject = IntPtr.Zero;
    // The callback delegate is created once and kept in a field. Native code holds only a function
    // pointer, and if the delegate were collected that pointer would be left dangling.
    this.nativeCallback = new ObjectEventCallback(DispatchCallback);
    this.active = true;
    // Starts empty. GetStream can find only the ids that have been added to this dictionary.
    this.streams = new Dictionary<int, Stream>();

    // The platform branches are tested in order. On Linux the alternate library name is probed
    // first, so a system that has both files binds the alternate set. Whichever branch runs
    // overwrites the static delegates that all instances share.
    if (IoCore.PlatformInfo.IsLinux() && CheckLibrary()) {
      CreateDrive = LinuxAltCreate;
      DestroyDrive = LinuxAltDestroy;
      CheckIndex = LinuxAltCheckIndex;
      GetIntResult = LinuxAltGetIntResult;
      GetIntProperty = LinuxAltGetIntProperty;
      GetLongProperty = LinuxAltGetLongProperty;
      GetBoolProperty = LinuxAltGetBoolProperty;
      GetStringProperty = LinuxAltGetStringProperty;
      GetStringPropertyUni = LinuxAltGetStringPropertyUni;
      GetBufferProperty = LinuxAltGetBufferProperty;
      SetIntProperty = LinuxAltSetIntProperty;
      SetIntValueProperty = LinuxAltSetIntValueProperty;
      SetLongProperty = LinuxAltSetLongProperty;
      SetBoolProperty = LinuxAltSetBoolProperty;
      SetStringProperty = LinuxAltSetStringProperty;
      SetStringPropertyUni = LinuxAltSetStringPropertyUni;
      SetPointerProperty = LinuxAltSetPointerProperty;
      InvokeMethod = LinuxAltDo;
      EvtStrAnsi = LinuxAltEvtStrAnsi;
      EvtStrUnicode = LinuxAltEvtStrUni;
      LastErrorCode = LinuxAltGetLastErrorCode;
      LastError = LinuxAltGetLastError;
      SetError = LinuxAltSetLastError;
      EventErrorCode = LinuxAltGetEventErrorCode;
      EventError = LinuxAltGetEventError;
      SetEventError = LinuxAltSetEventError;
    }
    else if (IoCore.PlatformInfo.IsLinux()) {
      // Plain Linux set, used when the alternate file cannot be loaded. If this file is also
      // missing, the first native call, CreateDrive below, throws DllNotFoundException, and the
      // catch there frees the handle.
      CreateDrive = LinuxCreate;
      DestroyDrive = LinuxDestroy;
      CheckIndex = LinuxCheckIndex;
      GetIntResult = LinuxGetIntResult;
      GetIntProperty = LinuxGetIntProperty;
      GetLongProperty = LinuxGetLongProperty;
      GetBoolProperty = LinuxGetBoolProperty;
      GetStringProperty = LinuxGetStringProperty;
      GetStringPropertyUni = LinuxGetStringPropertyUni;
      GetBufferProperty = LinuxGetBufferProperty;
      SetIntProperty = LinuxSetIntProperty;
      SetIntValueProperty = LinuxSetIntValueProperty;
      SetLongProperty = LinuxSetLongProperty;
      SetBoolProperty = LinuxSetBoolProperty;
      SetStringProperty = LinuxSetStringProperty;
      SetStringPropertyUni = LinuxSetStringPropertyUni;
      SetPointerProperty = LinuxSetPointerProperty;
      InvokeMethod = LinuxDo;
      EvtStrAnsi = LinuxEvtStrAnsi;
      EvtStrUnicode = LinuxEvtStrUni;
      LastErrorCode = LinuxGetLastErrorCode;
      LastError = LinuxGetLastError;
      SetError = LinuxSetLastError;
      EventErrorCode = LinuxGetEventErrorCode;
      EventError = LinuxGetEventError;
      SetEventError = LinuxSetEventError;
    } 
    else if (IoCore.PlatformInfo.IsAndroid()) {
      // Android is rejected before any handle or native object exists, so nothing has to be
      // released.
      throw new VaultException(-1, "Fatal error: CBVaultDrive is not available on Android");
    } 
    else if (IoCore.PlatformInfo.IsIOS()) {
      // iOS is rejected in the same way, with code -1, before anything is allocated.
      if (IoCore.PlatformInfo.IsIOS()) {
        throw new VaultException(-1, "Fatal error: CBVaultDrive is not available on iOS");
      }
      CreateDrive = InternalCreate;
      DestroyDrive = InternalDestroy;
      CheckIndex = InternalCheckIndex;
      GetIntResult = InternalGetIntResult;
      GetIntProperty = InternalGetIntProperty;
      GetLongProperty = InternalGetLongProperty;
      GetBoolProperty = InternalGetBoolProperty;
      GetStringProperty = InternalGetStringProperty;
      GetStringPropertyUni = InternalGetStringPropertyUni;
      GetBufferProperty = InternalGetBufferProperty;
      SetIntProperty = InternalSetIntProperty;
      SetIntValueProperty = InternalSetIntValueProperty;
      SetLongProperty = InternalSetLongProperty;
      SetBoolProperty = InternalSetBoolProperty;
      SetStringProperty = InternalSetStringProperty;
      SetStringPropertyUni = InternalSetStringPropertyUni;
      SetPointerProperty = InternalSetPointerProperty;
      InvokeMethod = InternalDo;
      EvtStrAnsi = InternalEvtStrAnsi;
      EvtStrUnicode = InternalEvtStrUni;
      LastErrorCode = InternalGetLastErrorCode;
      LastError = InternalGetLastError;
      SetError = InternalSetLastError;
      EventErrorCode = InternalGetEventErrorCode;
      EventError = InternalGetEventError;
      SetEventError = InternalSetEventError;
    } 
    else if (IoCore.PlatformInfo.IsMacOS() || IoCore.PlatformInfo.IsMacCatalystPlatform()) {
      // Mac Catalyst uses the macOS library, the same as plain macOS.
      CreateDrive = MacCreate;
      DestroyDrive = MacDestroy;
      CheckIndex = MacCheckIndex;
      GetIntResult = MacGetIntResult;
      GetIntProperty = MacGetIntProperty;
      GetLongProperty = MacGetLongProperty;
      GetBoolProperty = MacGetBoolProperty;
      GetStringProperty = MacGetStringProperty;
      GetStringPropertyUni = MacGetStringPropertyUni;
      GetBufferProperty = MacGetBufferProperty;
      SetIntProperty = MacSetIntProperty;
      SetIntValueProperty = MacSetIntValueProperty;
      SetLongProperty = MacSetLongProperty;
      SetBoolProperty = MacSetBoolProperty;
      SetStringProperty = MacSetStringProperty;
      SetStringPropertyUni = MacSetStringPropertyUni;
      SetPointerProperty = MacSetPointerProperty;
      InvokeMethod = MacDo;
      EvtStrAnsi = MacEvtStrAnsi;
      EvtStrUnicode = MacEvtStrUni;
      LastErrorCode = MacGetLastErrorCode;
      LastError = MacGetLastError;
      SetError = MacSetLastError;
      EventErrorCode = MacGetEventErrorCode;
      EventError = MacGetEventError;
      SetEventError = MacSetEventError;
    } 
    else {
      // Any platform not matched by the branches above gets the Windows bindings.
      CreateDrive = WinCreate;
      DestroyDrive = WinDestroy;
      CheckIndex = WinCheckIndex;
      GetIntResult = WinGetIntResult;
      GetIntProperty = WinGetIntProperty;
      GetLongProperty = WinGetLongProperty;
      GetBoolProperty = WinGetBoolProperty;
      GetStringProperty = WinGetStringProperty;
      GetStringPropertyUni = WinGetStringPropertyUni;
      GetBufferProperty = WinGetBufferProperty;
      SetIntProperty = WinSetIntProperty;
      SetIntValueProperty = WinSetIntValueProperty;
      SetLongProperty = WinSetLongProperty;
      SetBoolProperty = WinSetBoolProperty;
      SetStringProperty = WinSetStringProperty;
      SetStringPropertyUni = WinSetStringPropertyUni;
      SetPointerProperty = WinSetPointerProperty;
      InvokeMethod = WinDo;
      EvtStrAnsi = WinEvtStrAnsi;
      EvtStrUnicode = WinEvtStrUni;
      LastErrorCode = WinGetLastErrorCode;
      LastError = WinGetLastError;
      SetError = WinSetLastError;
      EventErrorCode = WinGetEventErrorCode;
      EventError = WinGetEventError;
      SetEventError = WinSetEventError;
    }

    // The cast happens before the handle is allocated, so a sink of the wrong type throws
    // InvalidCastException without leaving a handle to free.
    this.eventSink = (IVaultDriveEventSink)inst;
    // A normal GCHandle roots this instance. Its IntPtr form is the context that native code
    // passes back to DispatchCallback, which converts it back to reach the instance. While the
    // handle is allocated the object stays reachable, and the finalizer cannot run.
    this.selfHandle = GCHandle.Alloc(this);
    try {
      // opts is 0 off Windows and 1 on Windows. The value comes from IsNonWindows, not from the
      // branch chosen above, and Create receives null for its key parameter.
      this.nativeObject = CreateDrive(nativeCallback, (IntPtr)selfHandle, null, IsNonWindows() ? 0 : 1);
    } catch {
      // If Create throws, for example because the library file cannot be loaded, the handle is
      // freed before the rethrow so the half-built instance does not stay rooted. The bare throw
      // keeps the original stack trace.
      this.selfHandle.Free();
      throw;
    }
    // A zero pointer is how Create signals failure. The handle is freed on this path too, and the
    // exception uses code -1 like the other fatal errors in this class.
    if (this.nativeObject == IntPtr.Zero) {
      this.selfHandle.Free();
      throw new VaultException(-1, "Fatal error: cannot create internal object.");
    }
    // The key argument is passed as string property 8007 through the ANSI string setter on every
    // platform. The property accessors, by contrast, switch to the Unicode setter on Windows.
    SetStringProperty(this.nativeObject, 8007, 0, key, 0);
    // Each view receives this instance and is created only after nativeObject is known to be
    // valid.
    this.propertyAccessor = new FlagRecordView(this);
    this.methodAccessor = new IndexedFlagRecordView(this);
    this.eventAccessor = new LongRecordView(this);
    this.collectionAccessor = new NamedRecordView(this);
  }
  /// <summary>
  /// Public fields. Their defaults are set at the start of the constructor.
  /// </summary>
  public string Product;
  public string Locale;

  /// <summary>
  /// Pointer to the native object. It is IntPtr.Zero until creation succeeds, and every property
  /// accessor tests it first so that it returns a default or does nothing.
  /// </summary>
  private IntPtr nativeObject;

  #endregion


  #region Fields

  /// <summary>
  /// Keeps the callback delegate alive for as long as this instance is alive.
  /// </summary>
  private ObjectEventCallback nativeCallback;
  private bool active;
  /// <summary>
  /// Managed streams keyed by the 32-bit id that native code sends in callbacks 500 to 506.
  /// </summary>
  private Dictionary<int, System.IO.Stream> streams;
  /// <summary>
  /// Allocated in the constructor and freed there on either failure path. DispatchCallback rebuilds
  /// it from the context pointer.
  /// </summary>
  private GCHandle selfHandle;
  /// <summary>
  /// Receives events 1 to 24. DispatchCallback drops events when this is null.
  /// </summary>
  private IVaultDriveEventSink eventSink;
  private bool disposed;
  private FlagRecordView propertyAccessor;
  private IndexedFlagRecordView methodAccessor;
  private LongRecordView eventAccessor;
  private NamedRecordView collectionAccessor;
  /// <summary>
  /// Static cache for IsNonWindows. It is null until the first call and is then shared by every
  /// instance.
  /// </summary>
  private static bool? isNonWindows;

  /// <summary>
  /// Calls Dispose(false), the finalizer side of the standard dispose pattern. Because selfHandle
  /// roots this instance while it is allocated, the finalizer can only run after that handle is
  /// gone.
  /// </summary>
  ~VaultDrive() {
    Dispose(false);
  }

  #endregion

    /// <summary>
    /// An explicit static constructor, even an empty one, stops the type from being marked
    /// beforefieldinit. The static fields are then initialized at the type's first use, not at an
    /// earlier point the runtime chooses.
    /// </summary>
    static VaultDrive()
        {
        }

    /// <summary>
    /// Computes the Windows check once and caches it. Two threads racing here would both store the
    /// same value. A non-Windows result selects ANSI string calls with plain ids, and a Windows
    /// result selects Unicode calls with ids plus 10000.
    /// </summary>
    private static bool IsNonWindows() {
      if (!isNonWindows.HasValue) {
        isNonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
      }
      return isNonWindows.Value;
    }

    /// <summary>
    /// Standard dispose entry. The explicit path passes true and then suppresses finalization so
    /// the finalizer does not run a second cleanup.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// e points at native memory that holds a 32-bit stream id. The id is read from there and
    /// looked up in the streams dictionary.
    /// </summary>
    internal Stream GetStreamByHandle(IntPtr e) {
      return GetStream(Marshal.ReadInt32(e));
    }

    /// <summary>
    /// Returns null for an id with no entry, because TryGetValue sets the out value to its default.
    /// </summary>
    internal Stream GetStream(int e) {
      Stream stream = null;
      streams.TryGetValue(e, out stream);
      return stream;
    }

    /// <summary>
    /// The delegate types mirror the extern signatures one for one. That lets each platform's
    /// method groups convert to them by plain assignment in the constructor.
    /// </summary>
    public delegate IntPtr CreateDriveDelegate(ObjectEventCallback pSink, IntPtr pContext, string lpOemKey, int opts);

  public delegate int DestroyDriveDelegate(IntPtr pObj);


    public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);

  public unsafe delegate int GetIntResultDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    public unsafe delegate int GetIntPropertyDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    public unsafe delegate IntPtr GetLongPropertyDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

    public unsafe delegate bool GetBoolPropertyDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    public unsafe delegate IntPtr GetStringPropertyDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    public unsafe delegate IntPtr GetStringPropertyUniDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

    public unsafe delegate IntPtr GetBufferPropertyDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

    public delegate int SetIntPropertyDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    public delegate int SetIntValuePropertyDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);

    public delegate int SetLongPropertyDelegate(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);

    public delegate int SetBoolPropertyDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

    public delegate int SetStringPropertyDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    public delegate int SetStringPropertyUniDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);

    public delegate int SetPointerPropertyDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

    public unsafe delegate int InvokeMethodDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

    public delegate IntPtr EvtStrAnsiDelegate(IntPtr pEvtStr, int id, string pVal, int opt);

    public delegate IntPtr EvtStrUnicodeDelegate(IntPtr pEvtStr, int id, string pVal, int opt);

    public delegate int LastErrorCodeDelegate(IntPtr pObj);

    public delegate IntPtr LastErrorDelegate(IntPtr pObj);

    public delegate int SetErrorDelegate(IntPtr pObj, int code, string message);


    public delegate int EventErrorCodeDelegate(IntPtr pObj);

    public delegate IntPtr EventErrorDelegate(IntPtr pObj);

    public delegate int SetEventErrorDelegate(IntPtr pObj, int code, string message);

    /// <summary>
    /// These fields are static, so the bindings are shared by all instances and also by the static
    /// DispatchCallback and InvokeEvtStr. They stay null until the first constructor runs, and each
    /// later constructor assigns them again.
    /// </summary>
    public static CreateDriveDelegate CreateDrive;
    public static DestroyDriveDelegate DestroyDrive;
    public static CheckIndexDelegate CheckIndex;
    public static GetIntResultDelegate GetIntResult;
    public static GetIntPropertyDelegate GetIntProperty;
    public static GetLongPropertyDelegate GetLongProperty;
    public static GetBoolPropertyDelegate GetBoolProperty;
    public static GetStringPropertyDelegate GetStringProperty;
    public static GetStringPropertyUniDelegate GetStringPropertyUni;
    public static GetBufferPropertyDelegate GetBufferProperty;
    public static SetIntPropertyDelegate SetIntProperty;
    public static SetIntValuePropertyDelegate SetIntValueProperty;
    public static SetLongPropertyDelegate SetLongProperty;
    public static SetBoolPropertyDelegate SetBoolProperty;
    public static SetStringPropertyDelegate SetStringProperty;
    public static SetStringPropertyUniDelegate SetStringPropertyUni;
    public static SetPointerPropertyDelegate SetPointerProperty;
    public static InvokeMethodDelegate InvokeMethod;
    public static EvtStrAnsiDelegate EvtStrAnsi;
    public static EvtStrUnicodeDelegate EvtStrUnicode;
    public static LastErrorCodeDelegate LastErrorCode;
    public static LastErrorDelegate LastError;
    public static SetErrorDelegate SetError;
    public static EventErrorCodeDelegate EventErrorCode;
    public static EventErrorDelegate EventError;
    public static SetEventErrorDelegate SetEventError;

    // Called from P/Invoke; this is the main callback function and it generates
    // all of the events of this class.
    internal static unsafe int DispatchCallback(IntPtr context, int eventId, int paramCount, IntPtr* parameters, int* sizes)
    {
      // The context is the IntPtr form of selfHandle. The explicit conversion turns it back into a
      // GCHandle, and Target returns the instance for as long as the handle stays allocated.
      GCHandle handle = (GCHandle)context;
      VaultDrive drive = (VaultDrive)handle.Target;
      // Returning 0 when there is no instance or no sink tells native code that nothing failed.
      // The event is dropped without any handler running.
      if (drive == null || drive.eventSink == null) {
        return 0;
      }
      // Marks the following handler calls as depending on the current physical thread, so a host
      // that schedules managed threads onto different OS threads keeps this work on the thread
      // native code called from.
      System.Threading.Thread.BeginThreadAffinity();
      try {
      // Ids 1 to 24 pass the raw parameter and size arrays to the sink, which decodes them. Ids
      // 500 to 506 service stream requests here, and each of these reads the stream id through
      // parameters[0]. An id outside these cases does nothing, and the event-error code already
      // stored is returned.
      switch (eventId) {
        case 1: 
          drive.eventSink.FireDataCompress(paramCount, parameters, sizes);                    
          break;
        case 2: 
          drive.eventSink.FireDataDecompress(paramCount, parameters, sizes);                    
          break;
        case 3: 
          drive.eventSink.FireDataDecrypt(paramCount, parameters, sizes);                    
          break;
        case 4: 
          drive.eventSink.FireDataEncrypt(paramCount, parameters, sizes);                    
          break;
        case 5: 
          drive.eventSink.FireEjected(paramCount, parameters, sizes);                    
          break;
        case 6: 
          drive.eventSink.FireError(paramCount, parameters, sizes);                    
          break;
        case 7: 
          drive.eventSink.FireFileAccess(paramCount, parameters, sizes);                    
          break;
        case 8: 
          drive.eventSink.FireFileAfterCopy(paramCount, parameters, sizes);                    
          break;
        case 9: 
          drive.eventSink.FireFileBeforeCopy(paramCount, parameters, sizes);                    
          break;
        case 10: 
          drive.eventSink.FireFilePasswordNeeded(paramCount, parameters, sizes);                    
          break;
        case 11: 
          drive.eventSink.FireHashCalculate(paramCount, parameters, sizes);                    
          break;
        case 12: 
          drive.eventSink.FireKeyDerive(paramCount, parameters, sizes);                    
          break;
        case 13: 
          drive.eventSink.FireProgress(paramCount, parameters, sizes);                    
          break;
        case 14: 
          drive.eventSink.FireVaultClose(paramCount, parameters, sizes);                    
          break;
        case 15: 
          drive.eventSink.FireVaultDelete(paramCount, parameters, sizes);                    
          break;
        case 16: 
          drive.eventSink.FireVaultFlush(paramCount, parameters, sizes);                    
          break;
        case 17: 
          drive.eventSink.FireVaultGetParentSize(paramCount, parameters, sizes);                    
          break;
        case 18: 
          drive.eventSink.FireVaultGetSize(paramCount, parameters, sizes);                    
          break;
        case 19: 
          drive.eventSink.FireVaultOpen(paramCount, parameters, sizes);                    
          break;
        case 20: 
          drive.eventSink.FireVaultRead(paramCount, parameters, sizes);                    
          break;
        case 21: 
          drive.eventSink.FireVaultSetSize(paramCount, parameters, sizes);                    
          break;
        case 22: 
          drive.eventSink.FireVaultWrite(paramCount, parameters, sizes);                    
          break;
        case 23: 
          drive.eventSink.FireWorkerThreadCreation(paramCount, parameters, sizes);                    
          break;
        case 24: 
          drive.eventSink.FireWorkerThreadTermination(paramCount, parameters, sizes);                    
          break;
        case 500: {
          // Read request. parameters[1] is the native destination, and sizes[1] holds the
          // requested byte count on entry and the count actually read on return. Example: 4096
          // bytes requested and 100 returned by the stream leave 100 in sizes[1]. The copy below
          // still covers the full requested length of 4096.
          Stream stream = drive.GetStreamByHandle(*parameters);
          byte[] buffer = new byte[*(sizes + 1)];
          *(sizes + 1) = stream.Read(buffer, 0, buffer.Length);
          // Copies buffer.Length bytes, which is the requested count, not the count the stream
          // returned.
          Marshal.Copy(buffer, 0, *(parameters + 1), buffer.Length);
          break;
        }

        case 501: {
          // Write request. sizes[1] bytes are copied from the native source at parameters[1] into
          // a managed buffer and written to the stream, and sizes[1] is then set to that same
          // count.
          Stream stream = drive.GetStreamByHandle(*parameters);
          byte[] buffer = new byte[*(sizes + 1)];
          Marshal.Copy(*(parameters + 1), buffer, 0, *(sizes + 1));
          stream.Write(buffer, 0, buffer.Length);
          *(sizes + 1) = buffer.Length;
          break;
        }

        case 502: {
          Stream stream = drive.GetStreamByHandle(*parameters);
          // Seek request. parameters[1] points at a 64-bit offset, and parameters[2] points at a
          // 32-bit origin whose values 0, 1 and 2 map to SeekOrigin.Begin, Current and End.
          long offset = Marshal.ReadInt64(*(parameters + 1));
          SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(*(parameters + 2));
          // The new position is written back as a 64-bit value into the same slot that held
          // the offset.
          Marshal.WriteInt64(*(parameters + 1), stream.Seek(offset, origin));
          break;
        }

        case 503: {
          // Flush request. It is passed straight to the stream.
          Stream stream = drive.GetStreamByHandle(*parameters);
          stream.Flush();
          break;
        }

        case 504: {
          // Close request. An id with no registered stream is ignored, and a closed stream keeps
          // its entry in the streams dictionary.
          Stream stream = drive.GetStreamByHandle(*parameters);
          if (stream != null) {
            stream.Close();
          }
          break;
        }

        case 505: {
          // Id 505 is accepted and does nothing, so the callback returns whatever event-error code
          // is already stored.
          break;
        }

        // Size request: the stream length is written back as a 64-bit value into the slot
        // the second parameter points at.
        case 506: {
          Stream stream = drive.GetStreamByHandle(*parameters);
          Marshal.WriteInt64(*(parameters + 1), stream.Length);
          break;
        }

      }
      } catch (VaultException ex) {
        // A VaultException from a handler keeps its own code, and any other exception is recorded
        // with code -1 and its message. No managed exception is allowed to escape into the native
        // frames that called this method.
        drive.ReportEventError(ex);
      } catch (Exception ex) {
        drive.ReportEventError(new VaultException(-1, ex.Message));
      } finally {
        // This release pairs with the BeginThreadAffinity above and also runs when a handler throws.
        Thread.EndThreadAffinity();
      }
      // The return value is the event-error code stored at this point, so a handler failure
      // reaches native code as a nonzero result. A code left over from an earlier callback and not
      // yet cleared is returned in the same way.
      return drive.ReadEventErrorCode(drive.nativeObject);
    }

    // Getters for configuration settings

    internal unsafe string GetEncodingName() {
      // Reads integer property 8000 and passes it to Encoding.GetEncoding as a code page number.
      // This getter does not make the LastErrorCode check that the other getters make.
      if (nativeObject == IntPtr.Zero) {
        return null;
      }
      try {
        int num = GetIntResult(nativeObject, 8000, 0, 0, null);
        // A value of 0 is replaced by 28591, but only on non-Windows platforms. On Windows a 0
        // goes to GetEncoding unchanged.
        if (num == 0 && IsNonWindows()) {
          num = 28591;
        }

        // BodyName is the name that System.Text.Encoding reports for use in message bodies.
        return System.Text.Encoding.GetEncoding(num).BodyName;
      }

      catch {
        // Any failure here, including a code page the runtime has no encoding for, yields null
        // instead of an exception.
        return null;
      }
    }
    /// <summary>
    /// String getter for property 8001. It uses ANSI marshaling on every platform, unlike the
    /// property getters that switch to Unicode on Windows.
    /// </summary>
    internal string GetPassword() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return null;
      }
        // The pointer is fetched before the error check but converted only after the check has
        // passed.
        IntPtr val = GetStringProperty(nativeObject, 8001, 0, 0, null);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }

    // Setters for configuration settings

    internal void SetPassword(string val) {
      // Setter for property 8001, also ANSI on every platform. With no native object it quietly
      // does nothing.
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetStringProperty(nativeObject, 8001, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }

    // Setters and Getters for properties

    internal int GetCapacity() {
      unsafe 
      {
      // With no native object, int getters return 0 without calling native code. A caller cannot
      // tell that 0 from a real value.
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        // Int getters all follow one pattern. They call Get with the property id and index, then
        // read the same object's last-error code. A nonzero code throws VaultException with that
        // code and the native message; otherwise the returned int is the value.
        int num = GetIntResult(nativeObject, 1, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    /// <summary>
    /// Int setters check the status returned by Set itself rather than the last-error code, with 0
    /// meaning success.
    /// </summary>
    internal void SetCapacity(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        // Scalar properties always pass index 0, whatever the id.
        int num = SetIntProperty(nativeObject, 1, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed property: arridx selects the element. Bounds are checked by native code, and a bad
    /// index comes back as a nonzero last-error code that is thrown here.
    /// </summary>
    internal int GetItemFlag(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 2, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    /// <summary>
    /// Indexed setter with the same arridx meaning as its getter and the same status check as the
    /// scalar setters.
    /// </summary>
    internal void SetItemFlag(int arridx, int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 2, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Bool getters return false when there is no native object, which looks the same as a real
    /// false.
    /// </summary>
    internal bool IsItemActive(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        // The bool comes straight from Get's return value, so the error check after it is the only
        // way to tell false apart from a failed call.
        bool num = GetBoolProperty(nativeObject, 3, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    /// <summary>
    /// Bool setters pass the value as a BOOL and check the returned status.
    /// </summary>
    internal void SetItemActive(int arridx, bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 3, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed int property 4, read with the same error pattern as GetItemFlag.
    /// </summary>
    internal int GetItemSize(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 4, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetItemSize(int arridx, int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 4, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// With no native object, string getters return an empty string, not null.
    /// </summary>
    internal string GetItemName(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        // The platform test runs twice in string getters, and both results must agree. Off Windows
        // the call uses id 5 with ANSI marshaling; on Windows it uses id 10005 with UTF-16.
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 5, arridx, 0, null) : GetStringPropertyUni(nativeObject, 10005, arridx, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        // Decoding has to match the call made above. Reading a UTF-16 result as ANSI would stop at
        // the first zero byte, which for ASCII text comes right after the first character.
        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    /// <summary>
    /// String setters split ids the same way: 5 with ANSI marshaling off Windows, 10005 with UTF-16
    /// on Windows.
    /// </summary>
    internal void SetItemName(int arridx, string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        // The status from whichever setter ran decides whether an exception is thrown.
        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 5, arridx, val, 0) : SetStringPropertyUni(nativeObject, 10005, arridx, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    internal int GetMode() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        // Scalar int property 6, with index 0.
        int num = GetIntResult(nativeObject, 6, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetMode(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 6, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed int property 7. It follows the same pattern as the other indexed int getters.
    /// </summary>
    internal int GetBlockSize(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 7, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetBlockSize(int arridx, int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 7, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed bool property 8. Index errors surface through the last-error code and are thrown.
    /// </summary>
    internal bool IsBlockLocked(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 8, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetBlockLocked(int arridx, bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 8, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed int property 9.
    /// </summary>
    internal int GetBlockCount(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 9, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetBlockCount(int arridx, int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 9, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed string property: 10 off Windows, 10010 on Windows.
    /// </summary>
    internal string GetBlockName(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 10, arridx, 0, null) : GetStringPropertyUni(nativeObject, 10010, arridx, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    /// <summary>
    /// Setter for the same indexed string property, with the same id split as its getter.
    /// </summary>
    internal void SetBlockName(int arridx, string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 10, arridx, val, 0) : SetStringPropertyUni(nativeObject, 10010, arridx, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 11, read through Get's bool return.
    /// </summary>
    internal bool IsEnabled() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 11, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetEnabled(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 11, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 12.
    /// </summary>
    internal int GetPriority() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 12, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetPriority(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 12, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 13.
    /// </summary>
    internal bool IsCompressed() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 13, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetCompressed(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 13, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 14. Like every getter here, it goes through the shared static
    /// delegates, so it depends on a constructor having bound them.
    /// </summary>
    internal bool IsEncrypted() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 14, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetEncrypted(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 14, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar string property with index 0: 15 off Windows, 10015 on Windows.
    /// </summary>
    internal string GetDescription() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 15, 0, 0, null) : GetStringPropertyUni(nativeObject, 10015, 0, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetDescription(string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 15, 0, val, 0) : SetStringPropertyUni(nativeObject, 10015, 0, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 16.
    /// </summary>
    internal int GetRevision() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 16, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetRevision(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 16, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar string property: 17 off Windows, 10017 on Windows.
    /// </summary>
    internal string GetAuthor() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 17, 0, 0, null) : GetStringPropertyUni(nativeObject, 10017, 0, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetAuthor(string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 17, 0, val, 0) : SetStringPropertyUni(nativeObject, 10017, 0, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 18. Nothing is retried in managed code; the value is only stored and
    /// read back.
    /// </summary>
    internal int GetRetryCount() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 18, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetRetryCount(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 18, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar string property: 19 off Windows, 10019 on Windows.
    /// </summary>
    internal string GetTitle() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 19, 0, 0, null) : GetStringPropertyUni(nativeObject, 10019, 0, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetTitle(string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 19, 0, val, 0) : SetStringPropertyUni(nativeObject, 10019, 0, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 20.
    /// </summary>
    internal bool IsHidden() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 20, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetHidden(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 20, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Time properties arrive as 64-bit file times, and FromFileTimeUtc turns them into a Utc
    /// DateTime. With no native object the result is file time 0, the file-time epoch, not
    /// DateTime.MinValue.
    /// </summary>
    internal DateTime GetCreatedTime() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return DateTime.FromFileTimeUtc(0);
      }
        long val = default;
        // The IntPtr returned by Get is ignored. The value is whatever native code wrote into val,
        // and val stays 0 if nothing was written.
        GetLongProperty(nativeObject, 21, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return DateTime.FromFileTimeUtc(val);
      }
    }
    internal void SetCreatedTime(DateTime val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        // Conversion goes through ToFileTimeValue, so a date before 1601 UTC is sent as 0 instead
        // of throwing, and a Local value is converted to UTC first.
        long num2 = ToFileTimeValue(val);
        // num2 is a local variable because SetLongProperty takes the long by reference.
        int num = SetLongProperty(nativeObject, 21, 0, ref num2, 0);

      if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    internal string GetComment() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        // Scalar string property: 22 off Windows, 10022 on Windows.
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 22, 0, 0, null) : GetStringPropertyUni(nativeObject, 10022, 0, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetComment(string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 22, 0, val, 0) : SetStringPropertyUni(nativeObject, 10022, 0, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 23.
    /// </summary>
    internal int GetLimit() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 23, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetLimit(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 23, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed 64-bit property 24. It is read through the pointer and returned as a raw long, with
    /// no time conversion.
    /// </summary>
    internal long GetOffset(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 24, arridx, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    /// <summary>
    /// Long setters pass their own parameter by reference. Any change native code makes to it does
    /// not reach the caller, because C# parameters are copies.
    /// </summary>
    internal void SetOffset(int arridx, long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 24, arridx, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed int property 25.
    /// </summary>
    internal int GetAlignment(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 25, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetAlignment(int arridx, int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 25, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed string property: 26 off Windows, 10026 on Windows.
    /// </summary>
    internal string GetPath(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 26, arridx, 0, null) : GetStringPropertyUni(nativeObject, 10026, arridx, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetPath(int arridx, string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 26, arridx, val, 0) : SetStringPropertyUni(nativeObject, 10026, arridx, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 27. The value is passed through as a whole int, and no bits are
    /// interpreted here.
    /// </summary>
    internal int GetFlags() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 27, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetFlags(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 27, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed string property: 28 off Windows, 10028 on Windows.
    /// </summary>
    internal string GetLabel(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 28, arridx, 0, null) : GetStringPropertyUni(nativeObject, 10028, arridx, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetLabel(int arridx, string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 28, arridx, val, 0) : SetStringPropertyUni(nativeObject, 10028, arridx, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed int property 29.
    /// </summary>
    internal int GetIndex(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 29, arridx, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetIndex(int arridx, int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 29, arridx, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Indexed string property: 30 off Windows, 10030 on Windows.
    /// </summary>
    internal string GetPrefix(int arridx) {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 30, arridx, 0, null) : GetStringPropertyUni(nativeObject, 10030, arridx, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetPrefix(int arridx, string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 30, arridx, val, 0) : SetStringPropertyUni(nativeObject, 10030, arridx, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 31.
    /// </summary>
    internal int GetOwnerId() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 31, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetOwnerId(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 31, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 32.
    /// </summary>
    internal int GetGroup() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 32, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetGroup(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 32, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// 64-bit scalar property 33. It is read through the pointer like the time properties but
    /// returned unchanged.
    /// </summary>
    internal long GetSize() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 33, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    internal void SetSize(long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 33, 0, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// 64-bit scalar property 34. GetMaxSize and GetSize read separate ids, and neither value is
    /// checked against the other here.
    /// </summary>
    internal long GetMaxSize() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 34, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    internal void SetMaxSize(long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 34, 0, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 35.
    /// </summary>
    internal bool IsLocked() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 35, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetLocked(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 35, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 36.
    /// </summary>
    internal bool IsVisible() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 36, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetVisible(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 36, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 37.
    /// </summary>
    internal bool IsReadable() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 37, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetReadable(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 37, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    internal int GetAccessMode() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        // Uses the GetIntProperty binding, which reaches the same Get export as GetIntResult with
        // the same arguments. The value and the error handling match the other int getters.
        int num = GetIntProperty(nativeObject, 38, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetAccessMode(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        // Uses the SetIntValueProperty binding, which has the same Set export and signature as
        // SetIntProperty.
        int num = SetIntValueProperty(nativeObject, 38, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 39.
    /// </summary>
    internal int GetSortOrder() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 39, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetSortOrder(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 39, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar string property: 40 off Windows, 10040 on Windows.
    /// </summary>
    internal string GetTag() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 40, 0, 0, null) : GetStringPropertyUni(nativeObject, 10040, 0, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetTag(string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 40, 0, val, 0) : SetStringPropertyUni(nativeObject, 10040, 0, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 41. It is read through the same Get export as the others, so its value
    /// is whatever native code holds at the moment of the call.
    /// </summary>
    internal int GetStatus() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 41, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetStatus(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 41, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// 64-bit scalar property 42. No unit conversion happens in managed code.
    /// </summary>
    internal long GetTimeout() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 42, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    internal void SetTimeout(long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 42, 0, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 43.
    /// </summary>
    internal int GetBufferSize() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 43, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetBufferSize(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 43, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 44. The value is stored only on the native object, so changing it here
    /// does not affect how DispatchCallback runs.
    /// </summary>
    internal bool IsSynchronous() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 44, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetSynchronous(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 44, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 45. The name lookups in this class, the streams dictionary keyed by
    /// int, do not depend on it.
    /// </summary>
    internal bool IsCaseSensitive() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 45, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetCaseSensitive(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 45, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar bool property 46.
    /// </summary>
    internal bool IsCached() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return false;
      }
        bool num = GetBoolProperty(nativeObject, 46, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetCached(bool val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetBoolProperty(nativeObject, 46, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 47. Any thread work it affects happens on the native side and would be
    /// reported through events 23 and 24.
    /// </summary>
    internal int GetThreadCount() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 47, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    internal void SetThreadCount(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 47, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar string property: 48 off Windows, 10048 on Windows.
    /// </summary>
    internal string GetLocation() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 48, 0, 0, null) : GetStringPropertyUni(nativeObject, 10048, 0, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetLocation(string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 48, 0, val, 0) : SetStringPropertyUni(nativeObject, 10048, 0, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// 64-bit scalar property 49, read through the pointer and returned raw.
    /// </summary>
    internal long GetFreeSpace() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 49, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    internal void SetFreeSpace(long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 49, 0, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar string property: 50 off Windows, 10050 on Windows.
    /// </summary>
    internal string GetHost() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return "";
      }
        IntPtr val = (IsNonWindows() ? GetStringProperty(nativeObject, 50, 0, 0, null) : GetStringPropertyUni(nativeObject, 10050, 0, 0, null));

        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        if (!IsNonWindows()) {
          return Marshal.PtrToStringUni(val);
        }

        return Marshal.PtrToStringAnsi(val);
      }
    }
    internal void SetHost(string val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = (IsNonWindows() ? SetStringProperty(nativeObject, 50, 0, val, 0) : SetStringPropertyUni(nativeObject, 10050, 0, val, 0));

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Unlike GetCreatedTime, this 64-bit value is returned as a raw long with no file-time
    /// conversion, and SetLastModified sends its argument unchanged.
    /// </summary>
    internal long GetLastModified() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 51, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    internal void SetLastModified(long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 51, 0, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// 64-bit scalar property 52, returned as a plain long with no bit interpretation.
    /// </summary>
    internal long GetCreationMask() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 52, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    internal void SetCreationMask(long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 52, 0, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// 64-bit scalar property 53.
    /// </summary>
    internal long GetQuota() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        long val = default;
        GetLongProperty(nativeObject, 53, 0, 0, &val);
        int num = LastErrorCode(nativeObject);
        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }

        return val;
      }
    }
    internal void SetQuota(long val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetLongProperty(nativeObject, 53, 0, ref val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }
    /// <summary>
    /// Scalar int property 54, the last id in this numbered range. It follows the same zero-pointer
    /// and last-error pattern as every other int getter.
    /// </summary>
    internal int GetPermissions() {
      unsafe 
      {
      if (nativeObject == IntPtr.Zero) {
        return 0;
      }
        int num = GetIntResult(nativeObject, 54, 0, 0, null);
        int num2 = LastErrorCode(nativeObject);
        if (num2 != 0) {
          throw new VaultException(num2, ReadLastError(nativeObject));
        }

        return num;
      }
    }
    /// <summary>
    /// Same status check as the other int setters. A nonzero result throws with the native message.
    /// </summary>
    internal void SetPermissions(int val) {
      if (nativeObject == IntPtr.Zero) {
        return;
      }

        int num = SetIntProperty(nativeObject, 54, 0, val, 0);

        if (num != 0) {
          throw new VaultException(num, ReadLastError(nativeObject));
        }
    }

    /// <summary>
    /// The four views are created once in the constructor, and these getters return the same
    /// instances on every call.
    /// </summary>
    internal FlagRecordView GetPropertyAccessor() {
      return this.propertyAccessor;
    }

    internal IndexedFlagRecordView GetMethodAccessor() {
      return this.methodAccessor;
    }

    internal LongRecordView GetEventAccessor() {
      return this.eventAccessor;
    }

    internal NamedRecordView GetCollectionAccessor() {
      return this.collectionAccessor;
    }

    #region Error Handling

    /// <summary>
    /// Tests whether the alternate Linux file name loads by calling its Set export with a zero
    /// object pointer and an empty string. Only DllNotFoundException counts as the file being
    /// absent. Any other exception, such as a missing entry point or a failure raised by the call
    /// itself, is swallowed and still counts as the file being present.
    /// </summary>
    private bool CheckLibrary() {
      try {
        LinuxAltSetStringProperty(IntPtr.Zero, 8007, 0, "", 0);
      } catch (DllNotFoundException) {
        return false;
      } catch {}
      return true;
    }
    #endregion

}
}
