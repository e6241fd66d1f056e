/*
 * Wraps a native vault object in a managed class. The constructor picks one of five sets of
 * P/Invoke bindings by platform and stores them in shared static delegates. It then creates the
 * native object, passing a callback and a GCHandle to itself as the context. Property accessors
 * read and write numbered native properties through those delegates, return defaults when no
 * native object exists, and turn a nonzero error code into a VaultException. Native code calls
 * back into DispatchCallback, which forwards events 1 to 20 to the sink, serves stream requests
 * 500 to 506 from a map of streams, and returns the recorded event error code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace VaultInterop {
    internal partial class VaultHandle : System.IDisposable {
        /// <summary>
        /// Given without a file extension, so the runtime's library probing adds the platform
        /// suffix, such as .dll on Windows. The constructor binds this name on any platform that
        /// none of its earlier checks match.
        /// </summary>
        private const string LibWindows = "tordador24";

        /// <summary>
        /// Linux file name of the native library. The constructor binds it only on Linux, and only
        /// when IsLibraryAvailable reports that the Android-named file cannot be loaded.
        /// </summary>
        private const string LibLinux = "libtordador.so.24.0";

        /// <summary>
        /// Android file name. IsLibraryAvailable probes with this name, so on Linux it is tried
        /// first and, when it loads, its bindings replace the Linux ones.
        /// </summary>
        private const string LibAndroid = "libtordador.24.0.so";

        /// <summary>
        /// macOS file name, bound for both macOS and Mac Catalyst by the constructor's fourth
        /// branch.
        /// </summary>
        private const string LibMac = "libtordador.24.0.dylib";

        /// <summary>
        /// The special name __Internal makes the runtime look up the entry points in the
        /// application's own image, as needed when the native code is statically linked on iOS.
        /// </summary>
        private const string LibIos = "__Internal";

        /// <summary>
        /// Windows bindings. Every platform block repeats this set of entry points with only the
        /// library constant changed, so a new entry point needs a declaration in all five blocks
        /// and an assignment in every constructor branch. Create takes the managed callback, an
        /// opaque context pointer, a string and an options integer, and returns the native object
        /// pointer, with zero meaning failure.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinCreate(EventCallback p0, IntPtr p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        /// <summary>
        /// Releases a native object that Create returned, given its pointer.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinDestroy(IntPtr p0);

        /// <summary>
        /// Takes the object pointer, a property id and an array index, the same leading arguments
        /// as the Get and Set entries, but no value.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinCheckIndex(IntPtr p0, Int32 p1, Int32 p2);

        /// <summary>
        /// Many declarations share the TordaDor_CBVault_Get entry point and differ only in how the
        /// return value is typed: Int32, bool or pointer-sized IntPtr. The property accessors pass
        /// 0 for the fourth argument and null for the Int64 pointer, except in the Int64 form.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 WinGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        /// <summary>
        /// Same signature as WinGetInt. The two names exist so the GetInt and GetInt64 delegates
        /// can be bound separately.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 WinGetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        /// <summary>
        /// The Int64 result arrives through the pointer in the last argument. Every Int64 and
        /// DateTime getter in this class ignores the IntPtr return value and reads its local
        /// variable instead.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetInt64Out(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        /// <summary>
        /// A bool return with no MarshalAs is read as a four-byte Win32 BOOL, so any nonzero value
        /// becomes true.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool WinGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        /// <summary>
        /// Returns a pointer to a native string that callers turn into text with PtrToStringAnsi.
        /// The non-Windows string getters use it with the plain property id.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetStringPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        /// <summary>
        /// Same entry as WinGetStringPtr, declared with CharSet.Unicode. Windows string getters
        /// call it with the property id plus 10000 and read the result as UTF-16.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetPointer(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        /// <summary>
        /// Takes an Int32 pointer in the slot where the other Get variants take a plain Int32.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetStringSize(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);

        /// <summary>
        /// Every Set variant targets TordaDor_CBVault_Set and returns an Int32 status. Each setter
        /// in this class treats zero as success and passes 0 as the final argument.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        /// <summary>
        /// Same signature as WinSetInt, with the value as Int32.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinSetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        /// <summary>
        /// Passes the 64-bit value by reference, so the native side receives its address. All Int64
        /// and DateTime setters use this form.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinSetInt64Ref(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);

        /// <summary>
        /// The bool argument is marshalled as a four-byte Win32 BOOL, the default for P/Invoke.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);

        /// <summary>
        /// Despite its name, this marshals the string as LPStr, a null-terminated ANSI byte string.
        /// The non-Windows string setters and the constructor's id call go through it.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinSetWideString(IntPtr p0, Int32 p1, Int32 p2, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p3, Int32 p4);

        /// <summary>
        /// CharSet.Unicode with no MarshalAs sends the string as null-terminated UTF-16. Windows
        /// string setters call it with the property id plus 10000.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinSetAnsiString(IntPtr p0, Int32 p1, Int32 p2, string p3, Int32 p4);

        /// <summary>
        /// Passes a raw pointer as the property value.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 WinSetIntPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);

        /// <summary>
        /// Takes a method id, a parameter count, parallel arrays of parameter pointers and sizes,
        /// and an Int64 result slot.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 WinDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);

        /// <summary>
        /// The ANSI form of the event-string call. It shares its entry point with the UTF-16 form,
        /// and InvokeEvtStr picks between them by the option value.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinEvtStr(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        /// <summary>
        /// LPWStr sends the text as UTF-16. InvokeEvtStr routes option 2 here through the
        /// EvtStrWide delegate.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinEvtStrWide(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPWStr)] string p2, Int32 p3);

        /// <summary>
        /// Linux bindings. The signatures and marshalling match the Windows block one for one; only
        /// the library name differs.
        /// </summary>
        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxCreate(EventCallback p0, IntPtr p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxDestroy(IntPtr p0);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxCheckIndex(IntPtr p0, Int32 p1, Int32 p2);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 LinuxGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 LinuxGetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetInt64Out(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool LinuxGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetStringPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        /// <summary>
        /// As on Windows, the Unicode Get form is used only for the 10000-offset ids on the Windows
        /// path, and is declared here so the delegate table is complete.
        /// </summary>
        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetPointer(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetStringSize(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxSetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxSetInt64Ref(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);

        /// <summary>
        /// LPStr ANSI string, matching WinSetWideString.
        /// </summary>
        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxSetWideString(IntPtr p0, Int32 p1, Int32 p2, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p3, Int32 p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxSetAnsiString(IntPtr p0, Int32 p1, Int32 p2, string p3, Int32 p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 LinuxSetIntPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 LinuxDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);

        [DllImport(LibLinux, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxEvtStr(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        [DllImport(LibLinux, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxEvtStrWide(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPWStr)] string p2, Int32 p3);

        /// <summary>
        /// Android bindings, with the same signatures as the other blocks. IsLibraryAvailable also
        /// calls AndroidSetWideString directly as its load probe on any platform.
        /// </summary>
        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr AndroidCreate(EventCallback p0, IntPtr p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidDestroy(IntPtr p0);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidCheckIndex(IntPtr p0, Int32 p1, Int32 p2);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 AndroidGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 AndroidGetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetInt64Out(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool AndroidGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetStringPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetPointer(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetStringSize(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidSetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidSetInt64Ref(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);

        /// <summary>
        /// The probe in IsLibraryAvailable calls this declaration, so loading the Android-named
        /// file is attempted the first time it runs.
        /// </summary>
        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidSetWideString(IntPtr p0, Int32 p1, Int32 p2, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p3, Int32 p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidSetAnsiString(IntPtr p0, Int32 p1, Int32 p2, string p3, Int32 p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 AndroidSetIntPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 AndroidDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr AndroidEvtStr(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr AndroidEvtStrWide(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPWStr)] string p2, Int32 p3);

        /// <summary>
        /// macOS bindings, used for both macOS and Mac Catalyst. The signatures match the other
        /// blocks.
        /// </summary>
        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacCreate(EventCallback p0, IntPtr p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacDestroy(IntPtr p0);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacCheckIndex(IntPtr p0, Int32 p1, Int32 p2);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 MacGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 MacGetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetInt64Out(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool MacGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetStringPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetPointer(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetStringSize(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacSetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacSetInt64Ref(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacSetWideString(IntPtr p0, Int32 p1, Int32 p2, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p3, Int32 p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacSetAnsiString(IntPtr p0, Int32 p1, Int32 p2, string p3, Int32 p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 MacSetIntPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 MacDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);

        [DllImport(LibMac, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacEvtStr(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        [DllImport(LibMac, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacEvtStrWide(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPWStr)] string p2, Int32 p3);

        /// <summary>
        /// iOS bindings, resolved inside the application image through __Internal. The signatures
        /// match the other blocks.
        /// </summary>
        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr IosCreate(EventCallback p0, IntPtr p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosDestroy(IntPtr p0);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosCheckIndex(IntPtr p0, Int32 p1, Int32 p2);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 IosGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 IosGetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetInt64Out(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool IosGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetStringPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetPointer(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetStringSize(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosSetInt64(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosSetInt64Ref(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosSetWideString(IntPtr p0, Int32 p1, Int32 p2, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p3, Int32 p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosSetAnsiString(IntPtr p0, Int32 p1, Int32 p2, string p3, Int32 p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 IosSetIntPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 IosDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);

        [DllImport(LibIos, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr IosEvtStr(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);

        /// <summary>
        /// Unlike the other platforms' wide variants it has no MarshalAs, but CharSet.Unicode
        /// already makes the string marshal as UTF-16.
        /// </summary>
        [DllImport(LibIos, EntryPoint = "TordaDor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr IosEvtStrWide(IntPtr p0, Int32 p1, string p2, Int32 p3);

        /// <summary>
        /// Static delegates shared by all instances. Each constructor reassigns them for the
        /// current platform, and every native call in this class goes through them. They stay null
        /// until the first VaultHandle is constructed, so calling one earlier throws
        /// NullReferenceException.
        /// </summary>
        public static CreateDelegate Create;

        public static DestroyDelegate Destroy;

        public static CheckIndexDelegate CheckIndex;

        public static GetIntDelegate GetInt;

        public static GetInt64Delegate GetInt64;

        /// <summary>
        /// Bound to the IntPtr-returning Get variant. Callers read the 64-bit result from the
        /// pointer they pass, not from the return value.
        /// </summary>
        public static GetInt64OutDelegate GetInt64Out;

        public static GetBoolDelegate GetBool;

        public static GetStringPtrDelegate GetStringPtr;

        public static GetPointerDelegate GetPointer;

        public static GetStringSizeDelegate GetStringSize;

        public static SetIntDelegate SetInt;

        public static SetInt64Delegate SetInt64;

        public static SetInt64RefDelegate SetInt64Ref;

        public static SetBoolDelegate SetBool;

        /// <summary>
        /// Carries ANSI text, as declared on every platform.
        /// </summary>
        public static SetWideStringDelegate SetWideString;

        /// <summary>
        /// Carries UTF-16 text, as declared on every platform.
        /// </summary>
        public static SetAnsiStringDelegate SetAnsiString;

        public static SetIntPtrDelegate SetIntPtr;

        public static DoDelegate Do;

        public static EvtStrDelegate EvtStr;

        public static EvtStrWideDelegate EvtStrWide;

        /// <summary>
        /// Per-object last-error accessors. Each property accessor reads the code right after its
        /// Get call, and fetches the text only when the code is nonzero.
        /// </summary>
        public static GetLastErrorCodeDelegate GetLastErrorCode;

        public static GetLastErrorDelegate GetLastError;

        public static SetLastErrorDelegate SetLastError;

        /// <summary>
        /// Per-object event-error accessors. ReportError writes the slot; TakeError and
        /// DispatchCallback read it.
        /// </summary>
        public static GetEventErrorCodeDelegate GetEventErrorCode;

        public static GetEventErrorDelegate GetEventError;

        public static SetEventErrorDelegate SetEventError;

        /// <summary>
        /// Allocated in the constructor and converted to IntPtr as the context argument of Create.
        /// DispatchCallback turns that context back into the handle to reach this instance. The
        /// constructor frees it if creation fails.
        /// </summary>
        private GCHandle _selfHandle;

        /// <summary>
        /// Receives events 1 to 20. When it is null, DispatchCallback returns 0 for every event,
        /// stream requests included.
        /// </summary>
        private IVaultFileEventSink _sink;

        private bool _disposed;

        /// <summary>
        /// Caches the platform test and stays null until IsNotWindows first runs. Two threads
        /// racing here would both store the same value.
        /// </summary>
        private static bool? _isNotWindows;

        /// <summary>
        /// Windows error accessors. The two setters take an integer code and an ANSI message, and
        /// each getter takes only the object pointer.
        /// </summary>
        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 WinGetLastErrorCode(IntPtr p0);

        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr WinGetLastError(IntPtr p0);

        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 WinSetLastError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 WinGetEventErrorCode(IntPtr p0);

        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr WinGetEventError(IntPtr p0);

        [DllImport(LibWindows, EntryPoint = "TordaDor_CBVault_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 WinSetEventError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        /// <summary>
        /// Linux error accessors, same signatures as the Windows ones.
        /// </summary>
        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 LinuxGetLastErrorCode(IntPtr p0);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr LinuxGetLastError(IntPtr p0);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 LinuxSetLastError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 LinuxGetEventErrorCode(IntPtr p0);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr LinuxGetEventError(IntPtr p0);

        [DllImport(LibLinux, EntryPoint = "TordaDor_CBVault_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 LinuxSetEventError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        /// <summary>
        /// Android error accessors, also bound on Linux whenever the Android-named library loads.
        /// </summary>
        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 AndroidGetLastErrorCode(IntPtr p0);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr AndroidGetLastError(IntPtr p0);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 AndroidSetLastError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 AndroidGetEventErrorCode(IntPtr p0);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr AndroidGetEventError(IntPtr p0);

        [DllImport(LibAndroid, EntryPoint = "TordaDor_CBVault_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 AndroidSetEventError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        /// <summary>
        /// macOS and Mac Catalyst error accessors.
        /// </summary>
        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 MacGetLastErrorCode(IntPtr p0);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr MacGetLastError(IntPtr p0);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 MacSetLastError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 MacGetEventErrorCode(IntPtr p0);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr MacGetEventError(IntPtr p0);

        [DllImport(LibMac, EntryPoint = "TordaDor_CBVault_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 MacSetEventError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        /// <summary>
        /// iOS error accessors, resolved through __Internal.
        /// </summary>
        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 IosGetLastErrorCode(IntPtr p0);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr IosGetLastError(IntPtr p0);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 IosSetLastError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 IosGetEventErrorCode(IntPtr p0);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr IosGetEventError(IntPtr p0);

        [DllImport(LibIos, EntryPoint = "TordaDor_CBVault_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 IosSetEventError(IntPtr p0, Int32 p1, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)] string p2);

        void NoOp() {
        }

        public String LibraryName;

        public String Tag;

        public void SetLibraryName(string value) 
            => LibraryName = value;

        public void SetTag(string value) 
            => Tag = value;

        /// <summary>
        /// Pointer to the native object. It stays zero until Create succeeds, and every accessor
        /// checks it first, returning a default instead of calling native code.
        /// </summary>
        private IntPtr _handle;

        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code holds the function
        /// pointer made from it. The garbage collector could otherwise reclaim it while callbacks
        /// are still possible.
        /// </summary>
        private EventCallback _callback;

        /// <summary>
        /// Starts true in the constructor; SetEventsEnabled and AreEventsEnabled write and read it.
        /// </summary>
        private bool _eventsEnabled;

        /// <summary>
        /// Maps an Int32 stream id to a managed Stream for callbacks 500 to 506. A lookup of an id
        /// with no entry yields null.
        /// </summary>
        private Dictionary<int, Stream> _streams;

        /// <summary>
        /// Runs only when Dispose() was not called, because Dispose() suppresses finalization. The
        /// false argument marks the finalizer path.
        /// </summary>
        ~VaultHandle()
        {
            Dispose(false);
        }

        /// <summary>
        /// Option 1 sends the text through the ANSI EvtStr binding and option 2 through the UTF-16
        /// one. The option value is also passed on to native code unchanged. Any other value, such
        /// as 0 or 3, throws VaultException with code -1.
        /// </summary>
        internal static IntPtr InvokeEvtStr(IntPtr evtStr, Int32 id, String text, Int32 option) {
            switch (option) {
                case 1:
                    return EvtStr(evtStr, id, text, option);
                case 2:
                    return EvtStrWide(evtStr, id, text, option);
                default:
                    throw new VaultException(-1, "Fatal error: invalid EvtStr option.");
            }
        }

        /// <summary>
        /// Returns 0 for any value that would fall before the FILETIME epoch, and the file time
        /// otherwise. A UTC value from year 1600 fails the ToUniversalTime year check and gives 0.
        /// A Local or Unspecified value from year 1600 fails the inner Kind test and gives 0. A
        /// value of year 1601 or later reaches ToFileTimeUtc. For example, 1601-01-01 00:00:01 UTC
        /// gives 10,000,000 in 100-nanosecond units.
        /// </summary>
        private static Int64 ToFileTime(System.DateTime date) {
            if ((date.Kind == DateTimeKind.Utc) || (date.Year < 1601)) {
                if ((date.Kind != DateTimeKind.Utc) || (date.ToUniversalTime().Year < 1601)) {
                    return 0;
                }
            }
            return (Int64)date.ToFileTimeUtc();
        }

        /// <summary>
        /// Reads the last-error text as ANSI from the pointer the native side returns, and copies
        /// it into a new managed string.
        /// </summary>
        private String GetLastErrorText(IntPtr handle) {
            return String.Copy(Marshal.PtrToStringAnsi(GetLastError(handle)));
        }

        /// <summary>
        /// Thin wrapper so the accessors read the code through an instance method.
        /// </summary>
        private Int32 GetLastErrorCodeOf(IntPtr handle) 
            => GetLastErrorCode(handle);

        /// <summary>
        /// Same as GetLastErrorText, but for the event-error message that callbacks record.
        /// </summary>
        private String GetEventErrorText(IntPtr handle) {
            return String.Copy(Marshal.PtrToStringAnsi(GetEventError(handle)));
        }

        private Int32 GetEventErrorCodeOf(IntPtr handle) 
            => GetEventErrorCode(handle);

        /// <summary>
        /// A null error clears the event error by storing code 0 and a null message, which is how
        /// CheckError resets it. Otherwise the exception's code and message are stored, and
        /// DispatchCallback hands that code back to native code as its return value.
        /// </summary>
        public void ReportError(VaultException error) {
            if ((error == null)) {
                SetEventError(_handle, 0, null);
                return;
            } else {
                SetEventError(_handle, error.GetCode(), error.GetMessage());
                return;
            }
        }

        /// <summary>
        /// Clears the stored event error before throwing it. A later call then reads code 0 and
        /// returns without throwing the same error again.
        /// </summary>
        private void CheckError() {
            VaultException error;
            error = TakeError();
            if ((error != null)) {
                ReportError(null);
                throw error;
            }
        }

        /// <summary>
        /// Returns null when no native object exists or the event-error code is 0. Otherwise it
        /// builds a VaultException from the code and the native message, and leaves the stored
        /// error in place.
        /// </summary>
        protected VaultException TakeError() {
            if ((_handle == IntPtr.Zero)) {
                return null;
            }
            Int32 code;
            code = GetEventErrorCodeOf(_handle);
            if ((code != 0)) {
                return new VaultException(code, GetEventErrorText(_handle));
            }
            return null;
        }

        public void SetEventsEnabled(bool value) 
            => _eventsEnabled = value;
        
        public bool AreEventsEnabled() 
            => _eventsEnabled;

        /// <summary>
        /// Suppressing finalization after the explicit dispose keeps the finalizer from running
        /// Dispose(false) on the same instance later.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An explicit static constructor, even an empty one, stops the compiler from marking the
        /// type beforefieldinit.
        /// </summary>
        static VaultHandle() {}

        /// <summary>
        /// True on every platform except Windows. It decides whether string properties use the
        /// plain id with ANSI marshalling or the id plus 10000 with UTF-16, and which options value
        /// Create receives.
        /// </summary>
        private static bool IsNotWindows() {
            if (!_isNotWindows.HasValue) {
                _isNotWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            }

            return _isNotWindows.Value;
        }

        /// <summary>
        /// Fixes the shared static delegates for the platform before anything else touches native
        /// code. It then allocates the self handle, creates the native object with the callback and
        /// that handle, and finally stores the id string. The sink argument must be null or an
        /// IVaultFileEventSink; any other type throws InvalidCastException at the cast, before the
        /// GCHandle is allocated.
        /// </summary>
        public unsafe VaultHandle(Object sink, Object container, String id) {
            this.LibraryName = ("TordaDor");
            this.Tag = ("0");
            this._handle = IntPtr.Zero;
            // Wraps the static DispatchCallback once and keeps it in the field for the native
            // object's whole lifetime.
            this._callback = new EventCallback(DispatchCallback);
            this._eventsEnabled = true;
            // Starts empty, so a stream callback that arrives before anything is registered gets
            // null back from GetStream.
            this._streams = new Dictionary<int, Stream>();

            // The platform checks run in this order: Linux, Android, iOS, then macOS or Mac
            // Catalyst. Any other platform falls back to the Windows library, so an unrecognised
            // OS tries to load "tordador24".
            if (IoCore.PlatformInfo.IsLinux() && !IsLibraryAvailable()) {
                Create = LinuxCreate;
                Destroy = LinuxDestroy;
                CheckIndex = LinuxCheckIndex;
                GetInt = LinuxGetInt;
                GetInt64 = LinuxGetInt64;
                GetInt64Out = LinuxGetInt64Out;
                GetBool = LinuxGetBool;
                GetStringPtr = LinuxGetStringPtr;
                GetPointer = LinuxGetPointer;
                GetStringSize = LinuxGetStringSize;
                SetInt = LinuxSetInt;
                SetInt64 = LinuxSetInt64;
                SetInt64Ref = LinuxSetInt64Ref;
                SetBool = LinuxSetBool;
                SetWideString = LinuxSetWideString;
                SetAnsiString = LinuxSetAnsiString;
                SetIntPtr = LinuxSetIntPtr;
                Do = LinuxDo;
                EvtStr = LinuxEvtStr;
                EvtStrWide = LinuxEvtStrWide;
                GetLastErrorCode = LinuxGetLastErrorCode;
                GetLastError = LinuxGetLastError;
                SetLastError = LinuxSetLastError;
                GetEventErrorCode = LinuxGetEventErrorCode;
                GetEventError = LinuxGetEventError;
                SetEventError = LinuxSetEventError;
            } else if (IoCore.PlatformInfo.IsAndroid() || IoCore.PlatformInfo.IsLinux()) {
                Create = AndroidCreate;
                Destroy = AndroidDestroy;
                CheckIndex = AndroidCheckIndex;
                GetInt = AndroidGetInt;
                GetInt64 = AndroidGetInt64;
                GetInt64Out = AndroidGetInt64Out;
                GetBool = AndroidGetBool;
                GetStringPtr = AndroidGetStringPtr;
                GetPointer = AndroidGetPointer;
                GetStringSize = AndroidGetStringSize;
                SetInt = AndroidSetInt;
                SetInt64 = AndroidSetInt64;
                SetInt64Ref = AndroidSetInt64Ref;
                SetBool = AndroidSetBool;
                SetWideString = AndroidSetWideString;
                SetAnsiString = AndroidSetAnsiString;
                SetIntPtr = AndroidSetIntPtr;
                Do = AndroidDo;
                EvtStr = AndroidEvtStr;
                EvtStrWide = AndroidEvtStrWide;
                GetLastErrorCode = AndroidGetLastErrorCode;
                GetLastError = AndroidGetLastError;
                SetLastError = AndroidSetLastError;
                GetEventErrorCode = AndroidGetEventErrorCode;
                GetEventError = AndroidGetEventError;
                SetEventError = AndroidSetEventError;
            } else if (IoCore.PlatformInfo.IsIOS()) {
                Create = IosCreate;
                Destroy = IosDestroy;
                CheckIndex = IosCheckIndex;
                GetInt = IosGetInt;
                GetInt64 = IosGetInt64;
                GetInt64Out = IosGetInt64Out;
                GetBool = IosGetBool;
                GetStringPtr = IosGetStringPtr;
                GetPointer = IosGetPointer;
                GetStringSize = IosGetStringSize;
                SetInt = IosSetInt;
                SetInt64 = IosSetInt64;
                SetInt64Ref = IosSetInt64Ref;
                SetBool = IosSetBool;
                SetWideString = IosSetWideString;
                SetAnsiString = IosSetAnsiString;
                SetIntPtr = IosSetIntPtr;
                Do = IosDo;
                EvtStr = IosEvtStr;
                EvtStrWide = IosEvtStrWide;
                GetLastErrorCode = IosGetLastErrorCode;
                GetLastError = IosGetLastError;
                SetLastError = IosSetLastError;
                GetEventErrorCode = IosGetEventErrorCode;
                GetEventError = IosGetEventError;
                SetEventError = IosSetEventError;
            } else if ((IoCore.PlatformInfo.IsMacOS()) || (IoCore.PlatformInfo.IsMacCatalystPlatform())) {
                Create = MacCreate;
                Destroy = MacDestroy;
                CheckIndex = MacCheckIndex;
                GetInt = MacGetInt;
                GetInt64 = MacGetInt64;
                GetInt64Out = MacGetInt64Out;
                GetBool = MacGetBool;
                GetStringPtr = MacGetStringPtr;
                GetPointer = MacGetPointer;
                GetStringSize = MacGetStringSize;
                SetInt = MacSetInt;
                SetInt64 = MacSetInt64;
                SetInt64Ref = MacSetInt64Ref;
                SetBool = MacSetBool;
                SetWideString = MacSetWideString;
                SetAnsiString = MacSetAnsiString;
                SetIntPtr = MacSetIntPtr;
                Do = MacDo;
                EvtStr = MacEvtStr;
                EvtStrWide = MacEvtStrWide;
                GetLastErrorCode = MacGetLastErrorCode;
                GetLastError = MacGetLastError;
                SetLastError = MacSetLastError;
                GetEventErrorCode = MacGetEventErrorCode;
                GetEventError = MacGetEventError;
                SetEventError = MacSetEventError;
            } else {
                Create = WinCreate;
                Destroy = WinDestroy;
                CheckIndex = WinCheckIndex;
                GetInt = WinGetInt;
                GetInt64 = WinGetInt64;
                GetInt64Out = WinGetInt64Out;
                GetBool = WinGetBool;
                GetStringPtr = WinGetStringPtr;
                GetPointer = WinGetPointer;
                GetStringSize = WinGetStringSize;
                SetInt = WinSetInt;
                SetInt64 = WinSetInt64;
                SetInt64Ref = WinSetInt64Ref;
                SetBool = WinSetBool;
                SetWideString = WinSetWideString;
                SetAnsiString = WinSetAnsiString;
                SetIntPtr = WinSetIntPtr;
                Do = WinDo;
                EvtStr = WinEvtStr;
                EvtStrWide = WinEvtStrWide;
                GetLastErrorCode = WinGetLastErrorCode;
                GetLastError = WinGetLastError;
                SetLastError = WinSetLastError;
                GetEventErrorCode = WinGetEventErrorCode;
                GetEventError = WinGetEventError;
                SetEventError = WinSetEventError;
            }
            // The cast happens after the delegates are bound and before any handle is allocated,
            // so a wrong sink type leaves nothing to free.
            this._sink = (IVaultFileEventSink)sink;
            // A normal GCHandle keeps this instance reachable so the context passed to native code
            // stays valid for callbacks.
            this._selfHandle = GCHandle.Alloc(this);
            try {
                // The options argument is 0 on non-Windows platforms and 1 on Windows, and the
                // string argument is null. If the native library cannot be loaded, the first call
                // through Create throws here.
                this._handle = Create((this._callback), ((IntPtr)this._selfHandle), ((String)null), IsNotWindows() ? 0 : 1);
            } catch {
                // Frees the handle and suppresses finalization, so a half-built instance that
                // never got a native object does not run Dispose(false) later. The exception is
                // then rethrown unchanged.
                this._selfHandle.Free();
                System.GC.SuppressFinalize(this);
                throw;
            }
            // On a null handle, the GCHandle allocated above is freed before the exception is
            // thrown.
            if ((this._handle == IntPtr.Zero)) {
                this._selfHandle.Free();
                System.GC.SuppressFinalize(this);
                throw new VaultException(-1, "Fatal error: cannot create internal object.");
            }
            // Stores the id under property 8007 as an ANSI string on every platform. The status
            // code returned here is not checked.
            SetWideString(this._handle, 8007, 0, id, 0);
        }

        /// <summary>
        /// The handle points to native memory that holds an Int32 stream id, so ReadInt32
        /// dereferences it before the map lookup.
        /// </summary>
        internal System.IO.Stream GetStreamByHandle(IntPtr streamHandle) {
            return this.GetStream(System.Runtime.InteropServices.Marshal.ReadInt32(streamHandle));
        }

        /// <summary>
        /// TryGetValue leaves stream null when the id is missing, so the caller gets null instead
        /// of an exception.
        /// </summary>
        internal System.IO.Stream GetStream(Int32 streamId) {
            System.IO.Stream stream = null;
            _streams.TryGetValue(streamId, out stream);
            return stream;
        }

        /// <summary>
        /// Entry point for every native event. It finds the owning instance from the GCHandle
        /// context and routes the event by id. Any exception a handler throws is stored as the
        /// event error instead of crossing back into native code. The return value is the
        /// event-error code after handling, 0 when nothing failed, so native code learns of
        /// failures through it.
        /// </summary>
        internal unsafe static Int32 DispatchCallback(IntPtr context, Int32 eventId, Int32 paramCount, IntPtr* parameters, Int32* sizes) {
            VaultHandle target;
            // The context is the IntPtr made from _selfHandle in the constructor. Converting it
            // back relies on that handle still being allocated.
            GCHandle handle = (GCHandle)context;
            target = ((VaultHandle)handle.Target);
            // A null sink short-circuits every event, stream ids 500 to 506 included, and returns
            // 0 without touching the event error.
            if (((target == null) || (target._sink == null))) {
                return 0;
            }
            // Keeps the managed thread on the current OS thread while a handler runs, because
            // native code on the call stack expects to return on the same thread. It is paired
            // with EndThreadAffinity below, which runs even when a handler throws; the exception
            // is then stored as the event error.
            System.Threading.Thread.BeginThreadAffinity();
            try {
            // Ids not listed here, such as 0 or 21, do nothing and fall through to returning the
            // current event-error code.
            switch (eventId) {
                // Ids 1 to 20 pass the raw parameter and size arrays straight to the matching sink
                // method, which reads and writes them itself.
                case 1:
                    target._sink.FireDataCompress(paramCount, parameters, sizes);
                    break;
                case 2:
                    target._sink.FireDataDecompress(paramCount, parameters, sizes);
                    break;
                case 3:
                    target._sink.FireDataDecrypt(paramCount, parameters, sizes);
                    break;
                case 4:
                    target._sink.FireDataEncrypt(paramCount, parameters, sizes);
                    break;
                case 5:
                    target._sink.FireError(paramCount, parameters, sizes);
                    break;
                case 6:
                    target._sink.FireFileAfterCopy(paramCount, parameters, sizes);
                    break;
                case 7:
                    target._sink.FireFileBeforeCopy(paramCount, parameters, sizes);
                    break;
                case 8:
                    target._sink.FireFilePasswordNeeded(paramCount, parameters, sizes);
                    break;
                case 9:
                    target._sink.FireHashCalculate(paramCount, parameters, sizes);
                    break;
                case 10:
                    target._sink.FireKeyDerive(paramCount, parameters, sizes);
                    break;
                case 11:
                    target._sink.FireProgress(paramCount, parameters, sizes);
                    break;
                case 12:
                    target._sink.FireVaultClose(paramCount, parameters, sizes);
                    break;
                case 13:
                    target._sink.FireVaultDelete(paramCount, parameters, sizes);
                    break;
                case 14:
                    target._sink.FireVaultFlush(paramCount, parameters, sizes);
                    break;
                case 15:
                    target._sink.FireVaultGetParentSize(paramCount, parameters, sizes);
                    break;
                case 16:
                    target._sink.FireVaultGetSize(paramCount, parameters, sizes);
                    break;
                case 17:
                    target._sink.FireVaultOpen(paramCount, parameters, sizes);
                    break;
                case 18:
                    target._sink.FireVaultRead(paramCount, parameters, sizes);
                    break;
                case 19:
                    target._sink.FireVaultSetSize(paramCount, parameters, sizes);
                    break;
                case 20:
                    target._sink.FireVaultWrite(paramCount, parameters, sizes);
                    break;
                // Read request. On entry sizes[1] holds the byte count wanted, and on exit the
                // count actually read. For example, if 4096 bytes are asked for and Read returns
                // 1000, sizes[1] becomes 1000. All 4096 buffer bytes are still copied into
                // parameters[1], and the last 3096 are zeros.
                case 500: {
                            System.IO.Stream readStream;
                            byte[] readBuffer;
                            readStream = target.GetStreamByHandle(parameters[0]);
                            readBuffer = new byte[sizes[1]];
                            // A stream id that is not registered gives null here, and the Read
                            // call then throws, which is stored as the event error.
                            sizes[1] = readStream.Read(readBuffer, 0, readBuffer.Length);
                            // Copies into the native buffer at parameters[1], which must have room
                            // for the requested length.
                            System.Runtime.InteropServices.Marshal.Copy(readBuffer, 0, parameters[1], readBuffer.Length);
                        }
                    break;
                // Write request. It copies sizes[1] bytes from the native buffer at parameters[1],
                // writes all of them to the stream, and reports the same count back in sizes[1]. A
                // zero size writes nothing and reports 0.
                case 501: {
                            System.IO.Stream writeStream;
                            byte[] writeBuffer;
                            writeStream = target.GetStreamByHandle(parameters[0]);
                            writeBuffer = new byte[sizes[1]];
                            System.Runtime.InteropServices.Marshal.Copy(parameters[1], writeBuffer, 0, sizes[1]);
                            writeStream.Write(writeBuffer, 0, writeBuffer.Length);
                            sizes[1] = writeBuffer.Length;
                        }
                    break;
                // Seek request. parameters[1] points to the Int64 offset, and parameters[2] to an
                // Int32 origin.
                case 502: {
                            System.IO.Stream seekStream;
                            Int64 offset;
                            SeekOrigin origin;
                            seekStream = target.GetStreamByHandle(parameters[0]);
                            offset = System.Runtime.InteropServices.Marshal.ReadInt64(parameters[1]);
                            // The Int32 is cast straight to SeekOrigin, so 0 means Begin, 1
                            // Current and 2 End.
                            origin = (SeekOrigin)System.Runtime.InteropServices.Marshal.ReadInt32(parameters[2]);
                            // The new position is written back as a full Int64 value on every
                            // process width.
                            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], seekStream.Seek(offset, origin));
                        }
                    break;
                // Flush request. An unregistered id makes this throw a NullReferenceException,
                // which becomes event error -1 with its message.
                case 503:
                    target.GetStreamByHandle(parameters[0]).Flush();
                    break;
                // Close request. This is the only stream case that checks for null, so closing an
                // unknown id succeeds quietly. The closed stream stays in _streams afterwards.
                case 504: {
                            System.IO.Stream closeStream;
                            closeStream = target.GetStreamByHandle(parameters[0]);
                            if ((closeStream != null)) {
                                closeStream.Close();
                            }
                        }
                    break;
                // Accepted without any action, so the return value is whatever event error is
                // already stored.
                case 505: {
                        }
                    break;
                // Length request: the stream length is written back as an Int64 value into
                // parameters[1], like the seek result.
                case 506: {
                            System.IO.Stream lengthStream;
                            lengthStream = target.GetStreamByHandle(parameters[0]);
                            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], lengthStream.Length);
                        }
                    break;
            }
            } catch (VaultException ex) {
                target.ReportError(ex);
            } catch (System.Exception ex) {
                target.ReportError(new VaultException(-1, ex.Message));
            } finally {
                System.Threading.Thread.EndThreadAffinity();
            }
            // Returns the stored event-error code, not a value set in this call. An error left
            // from an earlier event and not yet cleared is returned again.
            return target.GetEventErrorCodeOf(target._handle);
        }

        /// <summary>
        /// Returns the .NET body name of the code page that native property 8000 reports. It gives
        /// null when there is no native object or when any step throws, for example on a code page
        /// that Encoding.GetEncoding does not know.
        /// </summary>
        internal unsafe String GetEncodingName()
        {
            if ((_handle == IntPtr.Zero))
            {
                return null;
            }
            try {
                Int32 code;
                // Property 8000 is read as a plain integer code page. The last-error code is not
                // checked here.
                code = GetInt(_handle, 8000, 0, 0, null);
                // A code of 0 on non-Windows becomes 28591, whose body name is iso-8859-1. On
                // Windows, 0 is passed on and Encoding.GetEncoding treats code page 0 as its
                // default encoding.
                if (code == 0 && IsNotWindows())
                {
                    code = 28591; // Latin 1 / Western European (ISO)
                }
                return System.Text.Encoding.GetEncoding(code).BodyName;
            }
            catch {}
            return null;
        }

        /// <summary>
        /// Property 8001 is read as ANSI text on every platform, unlike the other string
        /// properties, which switch to UTF-16 with an id offset on Windows.
        /// </summary>
        internal unsafe String GetVaultName() {
            if ((_handle == IntPtr.Zero)) {
                return null;
            }
            IntPtr val;
            val = GetStringPtr(_handle, 8001, 0, 0, null);
            Int32 ec;
            ec = GetLastErrorCode(_handle);
            if ((ec != 0)) {
                throw new VaultException(ec, GetLastErrorText(_handle));
            }
            return Marshal.PtrToStringAnsi(val);
        }

        /// <summary>
        /// Writes property 8001 as ANSI on every platform. Any nonzero status becomes a
        /// VaultException that carries the native last-error text.
        /// </summary>
        internal void SetVaultName(String value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetWideString(_handle, 8001, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Pattern for every bool getter in this class. The value comes back as the return value,
        /// then the last-error code tells a real false apart from a failed read. Without a native
        /// object the result is false and nothing is called. Property 1.
        /// </summary>
        internal unsafe bool IsReadOnly() {
            if ((_handle == IntPtr.Zero)) {
                return false;
            }
            bool val;
            val = GetBool(_handle, 1, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Pattern for every setter in this class. It does nothing without a native object, and
        /// otherwise treats the status returned by Set as the error code, so it does not check
        /// GetLastErrorCode. Property 1.
        /// </summary>
        internal void SetReadOnly(bool value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetBool(_handle, 1, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Pattern for every Int32 getter in this class. The return value is the property value,
        /// and a nonzero last-error code afterwards turns into a VaultException. Without a native
        /// object the result is 0. Property 2.
        /// </summary>
        internal unsafe Int32 GetCompressionLevel() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int32 val;
            val = GetInt(_handle, 2, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Property 2, sent as a plain Int32. Range checks, if any, happen on the native side and
        /// show up only as a nonzero status.
        /// </summary>
        internal void SetCompressionLevel(Int32 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetInt(_handle, 2, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Bool property 3, read with the same pattern as IsReadOnly.
        /// </summary>
        internal unsafe bool IsEncryptionEnabled() {
            if ((_handle == IntPtr.Zero)) {
                return false;
            }
            bool val;
            val = GetBool(_handle, 3, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Bool property 3, written through SetBool.
        /// </summary>
        internal void SetEncryptionEnabled(bool value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetBool(_handle, 3, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Bool property 4.
        /// </summary>
        internal unsafe bool IsCompressionEnabled() {
            if ((_handle == IntPtr.Zero)) {
                return false;
            }
            bool val;
            val = GetBool(_handle, 4, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Bool property 4, written through SetBool.
        /// </summary>
        internal void SetCompressionEnabled(bool value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetBool(_handle, 4, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Pattern for the string getters. On non-Windows it reads property 5 as ANSI through
        /// GetStringPtr. On Windows it reads property 10005 through GetPointer and converts the
        /// result as UTF-16. Both platform choices use the same IsNotWindows test, so the pointer
        /// is always read with the encoding it was fetched for. Without a native object the result
        /// is an empty string, not null.
        /// </summary>
        internal unsafe String GetPassword() {
            if ((_handle == IntPtr.Zero)) {
                return "";
            }
            IntPtr val;
            val = IsNotWindows() ? GetStringPtr(_handle, 5, 0, 0, null) : GetPointer(_handle, 10005, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return (IsNotWindows() ? Marshal.PtrToStringAnsi(val) : Marshal.PtrToStringUni(val));
        }

        /// <summary>
        /// Matches GetPassword. Non-Windows writes property 5 as ANSI and Windows writes property
        /// 10005 as UTF-16, so characters outside the ANSI code page survive only on the Windows
        /// path.
        /// </summary>
        internal void SetPassword(String value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code;
            code = IsNotWindows() ? SetWideString(_handle, 5, 0, value, 0) : SetAnsiString(_handle, 10005, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int32 property 6.
        /// </summary>
        internal unsafe Int32 GetHashAlgorithm() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int32 val;
            val = GetInt(_handle, 6, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int32 property 6.
        /// </summary>
        internal void SetHashAlgorithm(Int32 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetInt(_handle, 6, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// String property 7: plain id with ANSI on non-Windows, 10007 with UTF-16 on Windows.
        /// </summary>
        internal unsafe String GetSalt() {
            if ((_handle == IntPtr.Zero)) {
                return "";
            }
            IntPtr val;
            val = IsNotWindows() ? GetStringPtr(_handle, 7, 0, 0, null) : GetPointer(_handle, 10007, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return (IsNotWindows() ? Marshal.PtrToStringAnsi(val) : Marshal.PtrToStringUni(val));
        }

        /// <summary>
        /// String property 7, the same id and encoding choice as GetSalt.
        /// </summary>
        internal void SetSalt(String value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code;
            code = IsNotWindows() ? SetWideString(_handle, 7, 0, value, 0) : SetAnsiString(_handle, 10007, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int32 property 8.
        /// </summary>
        internal unsafe Int32 GetBlockSize() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int32 val;
            val = GetInt(_handle, 8, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int32 property 8.
        /// </summary>
        internal void SetBlockSize(Int32 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetInt(_handle, 8, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Bool property 9.
        /// </summary>
        internal unsafe bool IsFlushOnClose() {
            if ((_handle == IntPtr.Zero)) {
                return false;
            }
            bool val;
            val = GetBool(_handle, 9, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Bool property 9.
        /// </summary>
        internal void SetFlushOnClose(bool value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetBool(_handle, 9, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Property 10 is read as an Int64 FILETIME and returned as a UTC DateTime. Without a
        /// native object it returns FromFileTimeUtc(0), which is 1601-01-01 00:00 UTC. A stored
        /// value of 864,000,000,000 would give 1601-01-02, since one day is that many
        /// 100-nanosecond units.
        /// </summary>
        internal unsafe System.DateTime GetModifiedTime() {
            if ((_handle == IntPtr.Zero)) {
                return System.DateTime.FromFileTimeUtc(0);
            }
            Int64 val = 0;
            // The address of the local receives the value. The IntPtr return of GetInt64Out is
            // ignored.
            GetInt64Out(_handle, 10, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return System.DateTime.FromFileTimeUtc(val);
        }

        /// <summary>
        /// Converts through ToFileTime first, so a date before 1601 is stored as 0 rather than
        /// passed to ToFileTimeUtc.
        /// </summary>
        internal void SetModifiedTime(System.DateTime value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal;
            llVal = ToFileTime(value);
            // ref needs a variable, which is why the converted value sits in a local before the
            // call.
            Int32 code = SetInt64Ref(_handle, 10, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// String property 11: id 11 with ANSI off Windows, 10011 with UTF-16 on Windows.
        /// </summary>
        internal unsafe String GetComment() {
            if ((_handle == IntPtr.Zero)) {
                return "";
            }
            IntPtr val;
            val = IsNotWindows() ? GetStringPtr(_handle, 11, 0, 0, null) : GetPointer(_handle, 10011, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return (IsNotWindows() ? Marshal.PtrToStringAnsi(val) : Marshal.PtrToStringUni(val));
        }

        /// <summary>
        /// String property 11, written with the same platform switch as GetComment.
        /// </summary>
        internal void SetComment(String value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code;
            code = IsNotWindows() ? SetWideString(_handle, 11, 0, value, 0) : SetAnsiString(_handle, 10011, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int32 property 12.
        /// </summary>
        internal unsafe Int32 GetProgressInterval() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int32 val;
            val = GetInt(_handle, 12, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int32 property 12.
        /// </summary>
        internal void SetProgressInterval(Int32 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetInt(_handle, 12, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int32 property 13, read as 32 bits even though its size-like name might suggest a larger
        /// type.
        /// </summary>
        internal unsafe Int32 GetMaxFileSize() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int32 val;
            val = GetInt(_handle, 13, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int32 property 13, so values above Int32.MaxValue cannot be passed.
        /// </summary>
        internal void SetMaxFileSize(Int32 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetInt(_handle, 13, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Pattern for the Int64 getters. The result is written through the pointer to the local,
        /// which starts at 0, and a nonzero last-error code then throws. Without a native object
        /// the result is 0. Property 14.
        /// </summary>
        internal unsafe Int64 GetParentSize() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int64 val = 0;
            GetInt64Out(_handle, 14, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Pattern for the Int64 setters. The value is copied to a local because SetInt64Ref takes
        /// it by reference, then passed by address. Property 14.
        /// </summary>
        internal void SetParentSize(Int64 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal = value;
            Int32 code = SetInt64Ref(_handle, 14, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int64 property 15.
        /// </summary>
        internal unsafe Int64 GetSize() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int64 val = 0;
            GetInt64Out(_handle, 15, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int64 property 15.
        /// </summary>
        internal void SetSize(Int64 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal = value;
            Int32 code = SetInt64Ref(_handle, 15, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Bool property 16. Returns false without a native object, with no native call.
        /// </summary>
        internal unsafe bool IsOpen() {
            if ((_handle == IntPtr.Zero)) {
                return false;
            }
            bool val;
            val = GetBool(_handle, 16, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Bool property 16.
        /// </summary>
        internal void SetOpen(bool value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetBool(_handle, 16, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int64 property 17.
        /// </summary>
        internal unsafe Int64 GetPosition() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int64 val = 0;
            GetInt64Out(_handle, 17, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int64 property 17.
        /// </summary>
        internal void SetPosition(Int64 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal = value;
            Int32 code = SetInt64Ref(_handle, 17, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Bool property 18.
        /// </summary>
        internal unsafe bool IsAutoFlush() {
            if ((_handle == IntPtr.Zero)) {
                return false;
            }
            bool val;
            val = GetBool(_handle, 18, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Bool property 18.
        /// </summary>
        internal void SetAutoFlush(bool value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetBool(_handle, 18, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Bool property 19.
        /// </summary>
        internal unsafe bool IsLocked() {
            if ((_handle == IntPtr.Zero)) {
                return false;
            }
            bool val;
            val = GetBool(_handle, 19, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Bool property 19.
        /// </summary>
        internal void SetLocked(bool value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetBool(_handle, 19, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int32 property 20.
        /// </summary>
        internal unsafe Int32 GetThreadCount() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int32 val;
            val = GetInt(_handle, 20, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int32 property 20.
        /// </summary>
        internal void SetThreadCount(Int32 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetInt(_handle, 20, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// String property 21: id 21 with ANSI off Windows, 10021 with UTF-16 on Windows.
        /// </summary>
        internal unsafe String GetTempPath() {
            if ((_handle == IntPtr.Zero)) {
                return "";
            }
            IntPtr val;
            val = IsNotWindows() ? GetStringPtr(_handle, 21, 0, 0, null) : GetPointer(_handle, 10021, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return (IsNotWindows() ? Marshal.PtrToStringAnsi(val) : Marshal.PtrToStringUni(val));
        }

        /// <summary>
        /// String property 21, with the same platform switch as GetTempPath.
        /// </summary>
        internal void SetTempPath(String value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code;
            code = IsNotWindows() ? SetWideString(_handle, 21, 0, value, 0) : SetAnsiString(_handle, 10021, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int64 property 22.
        /// </summary>
        internal unsafe Int64 GetChunkSize() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int64 val = 0;
            GetInt64Out(_handle, 22, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int64 property 22.
        /// </summary>
        internal void SetChunkSize(Int64 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal = value;
            Int32 code = SetInt64Ref(_handle, 22, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// String property 23: id 23 with ANSI off Windows, 10023 with UTF-16 on Windows.
        /// </summary>
        internal unsafe String GetDescription() {
            if ((_handle == IntPtr.Zero)) {
                return "";
            }
            IntPtr val;
            val = IsNotWindows() ? GetStringPtr(_handle, 23, 0, 0, null) : GetPointer(_handle, 10023, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return (IsNotWindows() ? Marshal.PtrToStringAnsi(val) : Marshal.PtrToStringUni(val));
        }

        /// <summary>
        /// String property 23.
        /// </summary>
        internal void SetDescription(String value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code;
            code = IsNotWindows() ? SetWideString(_handle, 23, 0, value, 0) : SetAnsiString(_handle, 10023, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int64 property 24.
        /// </summary>
        internal unsafe Int64 GetOffset() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int64 val = 0;
            GetInt64Out(_handle, 24, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int64 property 24.
        /// </summary>
        internal void SetOffset(Int64 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal = value;
            Int32 code = SetInt64Ref(_handle, 24, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int64 property 25.
        /// </summary>
        internal unsafe Int64 GetCapacity() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int64 val = 0;
            GetInt64Out(_handle, 25, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int64 property 25.
        /// </summary>
        internal void SetCapacity(Int64 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal = value;
            Int32 code = SetInt64Ref(_handle, 25, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int64 property 26.
        /// </summary>
        internal unsafe Int64 GetReserved() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int64 val = 0;
            GetInt64Out(_handle, 26, 0, 0, &val);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int64 property 26.
        /// </summary>
        internal void SetReserved(Int64 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int64 llVal = value;
            Int32 code = SetInt64Ref(_handle, 26, 0, ref llVal, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Int32 property 27, the last numbered property accessor in this class.
        /// </summary>
        internal unsafe Int32 GetCacheSize() {
            if ((_handle == IntPtr.Zero)) {
                return 0;
            }
            Int32 val;
            val = GetInt(_handle, 27, 0, 0, null);
            Int32 code;
            code = GetLastErrorCode(_handle);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
            return val;
        }

        /// <summary>
        /// Int32 property 27.
        /// </summary>
        internal void SetCacheSize(Int32 value) {
            if ((_handle == IntPtr.Zero)) {
                return;
            }
            Int32 code = SetInt(_handle, 27, 0, value, 0);
            if ((code != 0)) {
                throw new VaultException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Probes for the native library by making a call with a null object. Only
        /// DllNotFoundException counts as missing, and any other failure still means the library
        /// loaded. The probe always uses the Android binding, whatever platform is running: its file
        /// name is VaultDrive's alternate Linux name, which the constructor binds on Linux when present.
        /// </summary>
        private Boolean IsLibraryAvailable() {
            try {
                // The call goes straight to the Android extern rather than through a delegate, so
                // it works before the delegates are bound, as the constructor needs.
                AndroidSetWideString(System.IntPtr.Zero, 8007, 0, "", 0);
            } catch (System.DllNotFoundException) {
                return false;
            } catch {}
            return true;
        }

        #region Delegates
        /// <summary>
        /// Delegate types whose signatures match the extern declarations, so the constructor can
        /// assign each extern method group to its delegate field directly. Changing a parameter
        /// type here means changing it in all five platform declarations too.
        /// </summary>
        public unsafe delegate IntPtr GetPointerDelegate(IntPtr pObj, int propid, int arridx, Int32 iIgnore, Int64* pllIgnore);

        public unsafe delegate IntPtr GetStringPtrDelegate(IntPtr pObj, int propid, int arridx, Int32 iIgnore, Int64* pllIgnore);

        public delegate Int32 SetIntPtrDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        public delegate IntPtr EvtStrDelegate(IntPtr pEvtStr, Int32 id, string pVal, int opt);

        public delegate Int32 SetAnsiStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        public delegate Int32 SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

        public delegate Int32 GetEventErrorCodeDelegate(IntPtr pObj);

        /// <summary>
        /// The pllVal pointer is where the 64-bit result is written. Callers pass the address of a
        /// local and ignore the returned IntPtr.
        /// </summary>
        public unsafe delegate IntPtr GetInt64OutDelegate(IntPtr pObj, int propid, int arridx, Int32 iIgnore, Int64* pllVal);

        /// <summary>
        /// GetIntDelegate and GetInt64Delegate have identical signatures, both returning Int32.
        /// </summary>
        public unsafe delegate Int32 GetIntDelegate(IntPtr pObj, int propid, int arridx, Int32 iIgnore, Int64* pllIgnore);

        public delegate Int32 CheckIndexDelegate(IntPtr pObj, int propid, int arridx);

        /// <summary>
        /// The param and cbparam arrays run in parallel, each cparam entries long.
        /// </summary>
        public unsafe delegate Int32 DoDelegate(IntPtr pObj, Int32 methid, int cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);

        public unsafe delegate Int32 GetInt64Delegate(IntPtr pObj, int propid, int arridx, Int32 iIgnore, Int64* pllIgnore);

        public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);

        /// <summary>
        /// The ref parameter is passed to native code as the address of the caller's Int64.
        /// </summary>
        public delegate Int32 SetInt64RefDelegate(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);

        public delegate IntPtr EvtStrWideDelegate(IntPtr pEvtStr, Int32 id, string pVal, int opt);

        public delegate Int32 SetIntDelegate(IntPtr pObj, int propid, int arridx, Int32 val, int cbVal);

        public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);

        /// <summary>
        /// SetLastErrorDelegate and SetEventErrorDelegate share one shape, but they are bound to
        /// different native entry points.
        /// </summary>
        public delegate Int32 SetLastErrorDelegate(IntPtr pObj, Int32 code, string message);

        public delegate Int32 SetEventErrorDelegate(IntPtr pObj, Int32 code, string message);

        public delegate Int32 GetLastErrorCodeDelegate(IntPtr pObj);

        /// <summary>
        /// pcbVal is an Int32 pointer in the slot where the other Get delegates take a plain Int32.
        /// </summary>
        public unsafe delegate IntPtr GetStringSizeDelegate(IntPtr pObj, Int32 propid, int arridx, Int32* pcbVal, Int64* pllIgnore);

        public delegate Int32 DestroyDelegate(IntPtr pObj);

        public delegate Int32 SetWideStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        /// <summary>
        /// The bool return follows the extern's marshalling as a four-byte BOOL.
        /// </summary>
        public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, Int32 iIgnore, Int64* pllIgnore);

        /// <summary>
        /// EventCallback is the type the constructor builds from DispatchCallback. The opts value
        /// is 0 or 1 depending on IsNotWindows.
        /// </summary>
        public delegate IntPtr CreateDelegate(EventCallback pSink, IntPtr pContext, string lpOemKey, Int32 opts);

        /// <summary>
        /// Despite the name, the value is Int32. All 64-bit values in this class go through
        /// SetInt64RefDelegate instead.
        /// </summary>
        public delegate Int32 SetInt64Delegate(IntPtr pObj, int propid, int arridx, Int32 val, int cbVal);
        #endregion
    }
}
