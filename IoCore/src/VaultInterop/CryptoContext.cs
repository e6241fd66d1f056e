/*
 * Holds process-wide crypto and platform settings, plus a per-instance base for contexts that
 * share a lock object, error slots and charset state. A static constructor fills the line-ending
 * byte tables and detects Mono. On Windows it also reads the OS version through RtlGetVersion, and
 * those static fields then drive the platform checks and the UsePlatformSecurityApi default.
 * ConfigEntry parses text configuration lines into a key, an optional index and a value, and
 * ApplyConfigEntry either reports a setting's current value or applies a new one. Errors are
 * recorded under SyncRoot with SetError or SetDeferredError and raised later by
 * ThrowPendingErrors, while EnvironmentInfo supplies line-ending constants and runtime and
 * platform labels.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using VaultInterop;
using IoCore;

namespace VaultInterop {
      /// <summary>
      /// Instances need a non-null lock object at construction. Most settings are static and so
      /// shared by all instances, while charset state lives in each instance's StateHolder.
      /// </summary>
      class CryptoContext: IDisposable {
    /// <summary>
    /// Set only by the static constructor, from whether the type Mono.Runtime can be loaded.
    /// </summary>
    protected static bool IsMono;
    public static bool IsMonoRuntime() { return IsMono; }
    public static bool IsMonoOnNonWindows() { return IsMono && !IsWindows(); }
    public static bool IsWindows() { return RuntimeInformation.IsOSPlatform(OSPlatform.Windows); }
    public static bool IsMacOS() { return RuntimeInformation.IsOSPlatform(OSPlatform.OSX); }
    /// <summary>
    /// Reads osVersion as filled by the static constructor; if RtlGetVersion failed, the zeroed
    /// major version makes this return false.
    /// </summary>
    public static bool IsWindows10OrLater() {
      if (!IsWindows()) return false;
      // ProductType 1 is treated as a workstation and any other value as a server, each with its
      // own minimum build. LineFeedCode is 10, so the major version must be at least 10; e.g.
      // major 10, ProductType 1 and build 19041 give true, while build 16000 gives false.
      bool isServer = osVersion.ProductType != 1;
      return (osVersion.MajorVersion >= LineFeedCode) && (
        (!isServer && osVersion.BuildNumber >= 16299) || (isServer && osVersion.BuildNumber >= 17763));
    }
    /// <summary>
    /// Enabling on Mono outside Windows throws ErrorPlatformUnavailable before the flag is touched,
    /// so the previous value stays. Disabling is always accepted, and the flag is static, so it is
    /// shared by every instance.
    /// </summary>
    public static void SetPlatformSecurityApi(bool enabled) {
      if (enabled) {
        String message = ("The 'UsePlatformSecurityAPI' functionality is unavailable in " +
          "current platform.");
        if (IsMonoRuntime() && !IsWindows()) {
          throw new VaultException(ErrorPlatformUnavailable, message);
        }
      }
      UsePlatformSecurityApi = enabled;
    }
    /// <summary>
    /// Marshalled in field order with Unicode strings so it matches the layout RtlGetVersion fills.
    /// ServicePackName is an inline buffer of 128 characters, and Size must hold the struct's
    /// marshalled size before the call, which the static constructor sets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct OsVersionInfo {
      public int Size;
      public int MajorVersion;
      public int MinorVersion;
      public int BuildNumber;
      public int PlatformId;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]  public string ServicePackName;
      public short ServicePackMajor;
      public short ServicePackMinor;
      public short SuiteMask;
      public byte ProductType;
      public byte Reserved;
    }
    /// <summary>
    /// Returns a status code that the static constructor does not check.
    /// </summary>
    [DllImport("ntdll.dll", EntryPoint = "RtlGetVersion")] private static extern int RtlGetVersion(ref OsVersionInfo versionInfo);

    /// <summary>
    /// Status and error codes carried in VaultException; ConfigEntry raises 202, the value of
    /// ErrorInvalidArgument, as a literal.
    /// </summary>
    public const int StatusOk = 0;
    public const int ErrorMalformed = 508;
    public const int ErrorNotInitialized = 201;
    public const int ErrorInvalidArgument = 202;
    public const int ErrorBufferTooSmall = 285;
    public const int ErrorBadState = 301;
    public const int ErrorUnsupported = 303;
    public const int ErrorTimeout = 304;
    public const int ErrorAccessDenied = 305;
    public const int ErrorIo = 306;
    public const int ErrorUnknown = 9999;
    public const int ErrorNoKey = 699;
    public const int ErrorNotImplemented = 700;
    public const int ErrorPlatformUnavailable = 702;
    public const int NoHandle = -1;

    protected internal const int FlagCompatible = 65536;
    protected internal const int FlagStrict = 1048576;
    protected internal const int FlagExtended = 262144;
    protected internal const int FlagLegacy = 65536;
    protected internal const int FlagBuffered = 16384;

    public static byte[] EmptyBytes = new byte[0];
    public static char[] EmptyChars = new char[0];
    public const String EmptyString = "";

    public static readonly DateTime UnixEpoch = new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc);
    public const int CarriageReturnCode = 13;
    public const int LineFeedCode = 10;
    public const String CarriageReturnText = "\r";
    public const String LineFeedText = "\n";
    public const String NewLineText = CarriageReturnText + LineFeedText;
    public const String ColonText = ":";
    public const String MaskText = "******";
    public const int ModeFirst = 1;
    public const int ModeSecond = 2;
    public const int ModeThird = 3;
    public const int StateClosed = 0;
    public const int StateOpen = 1;
    public const int StateReading = 2;
    public const int StateWriting = 3;
    public const int StateDone = 4;
    public const int PhaseZero = 0; public const int PhaseOne = 1;
    public const int PhaseTwo = 2; public const int PhaseThree = 3;
    public const int KindNone = 0;
    public const int KindDefault = 0;
    public const int KindFirst = 1;
    public const int KindSecond = 2;
    public const int KindThird = 3;
    public const int FlagSingle = 1;
    public const int FlagRead = 1; public const int FlagWrite = 2; public const int FlagAppend = 4;
    public const int FlagSeal = 8;
    public const int FlagHighBit = 0x40000000;
    public const int FlagLow = 1;
    public const int FlagHigh = 2;
    /// <summary>
    /// Allocated here at their final lengths and filled with CR and LF codes by the static
    /// constructor, which runs after these initializers.
    /// </summary>
    public static byte[] CarriageReturnBytes = new byte[1];
    public static byte[] LineFeedBytes = new byte[1];
    public static byte[] CrLfBytes = new byte[2];
    public static byte[] DoubleCrLfBytes = new byte[4];
    public static String NewLine;
    public static byte[] NewLineBytes;
    public static String DirectorySeparator;
    /// <summary>
    /// The static constructor overwrites this initial value with IsWindows(), so outside Windows it
    /// starts false.
    /// </summary>
    public static bool UsePlatformSecurityApi                                  = true;
        /// <summary>
        /// Changed through UsePlatformCryptoAPI (1) and UseInternalCryptoAPI (2) in
        /// ApplyConfigEntry; 0 means neither is selected.
        /// </summary>
        public static int CryptoProviderMode  = 0;

    /// <summary>
    /// Filled once by the static constructor on Windows and read by IsWindows10OrLater; elsewhere
    /// every field stays zero.
    /// </summary>
    private static OsVersionInfo osVersion = new OsVersionInfo();
        public static bool UseFipsCompliantApi = false, Allow3DesInFips = false;
        protected internal static bool AllowWeakAlgorithms=true,AllowWeakKeyLengths=true;
    /// <summary>
    /// Starts at FlagRead, which is 1; RNGAlgorithm config entries replace it with any integer
    /// GetIntValue accepts.
    /// </summary>
    protected internal static int RngAlgorithm=FlagRead;

    static CryptoContext() {
    IsMono = false;

    CarriageReturnBytes[0] = CarriageReturnCode;
    LineFeedBytes[0] = LineFeedCode;
    CrLfBytes[0] = CarriageReturnCode; CrLfBytes[1] = LineFeedCode;
    DoubleCrLfBytes[0] = CarriageReturnCode; DoubleCrLfBytes[1] = LineFeedCode; DoubleCrLfBytes[2] = CarriageReturnCode; DoubleCrLfBytes[3] = LineFeedCode;
    
    // NewLine is always CR LF here, unlike EnvironmentInfo.EolText, which follows the running
    // platform.
    NewLine = NewLineText;
    NewLineBytes = TextHelper._Im(NewLine);
    // Always a backslash, whatever the platform.
    DirectorySeparator = EnvironmentInfo.BackslashText;
    
    UsePlatformSecurityApi = IsWindows();

    try {
      // Type.GetType returns null when the type is not found, and the catch covers a type that is
      // found but fails to load.
      if (Type.GetType("Mono.Runtime") != null) {
        IsMono = true;
        UsePlatformSecurityApi = IsWindows();
      }
    }
    catch (TypeLoadException) {}
    // RtlGetVersion is called only on Windows, because ntdll.dll exists nowhere else. Its return
    // status is ignored, so on failure osVersion keeps its other fields zeroed.
    if (IsWindows()) osVersion.Size = Marshal.SizeOf(typeof(OsVersionInfo));
    if (IsWindows()) RtlGetVersion(ref osVersion);        
  }


    public bool IsInitialized = false;
    protected internal VaultException PendingError = null;
    protected internal VaultException DeferredError = null;
    protected internal bool IsDisposed = false;
    /// <summary>
    /// Assigned through SetSyncRoot, which rejects null, so the lock statements in SetError and
    /// ThrowPendingErrors have an object once construction succeeds.
    /// </summary>
    protected internal object SyncRoot = null;
    /// <summary>
    /// Bit 0 is the pending flag managed by SetPendingFlag, while SetState replaces all bits at
    /// once.
    /// </summary>
    protected internal int StateFlags = 0;
    protected internal ValueState StateHolder = new ValueState(false);
    protected internal String Label = "";
    protected internal String Description = "";


    public void SetPendingFlag(bool value) { if (value) StateFlags |= 1; else StateFlags &= ~1; }
    public void SetState(int value) { StateFlags = value; }
    /// <summary>
    /// True when any state bit is set, and also whenever the platform security API is turned off,
    /// whatever the bits.
    /// </summary>
    public bool HasState() { return (StateFlags != 0) || !UsePlatformSecurityApi; }
    public virtual void SetLabel(String value) { Label = value; }
    public String GetLabel() { return Label; }
    public virtual void SetDescription(String value) { Description = value; }
    public String GetDescription() { return Description; }

    /// <summary>
    /// Returns 1 when the CodePage of TextHelper._QF() is 932 and 0 otherwise; the constructor uses
    /// it as the initial charset mode.
    /// </summary>
    protected internal virtual int GetCodePageMode() { return TextHelper._QF().CodePage==932 ? 1 : 0; }

    /// <summary>
    /// SetSyncRoot runs first and throws on null, so no charset mode is set for a rejected object.
    /// Both calls are virtual, so overrides in derived types run before those types' own
    /// constructor bodies.
    /// </summary>
    protected internal CryptoContext(Object syncRoot) { SetSyncRoot(syncRoot); SetCharsetMode(GetCodePageMode()); }
    /// <summary>
    /// Exceptions from disposal are swallowed here because an exception escaping a finalizer would
    /// end the process.
    /// </summary>
    ~CryptoContext() { try { Dispose(); } catch { } }
    public ValueState GetStateHolder() { return StateHolder; }
    /// <summary>
    /// DisposeCore gets true only on the first call, and later calls pass false. IsDisposed is set
    /// and finalization suppressed in finally, so even a throwing DisposeCore is not retried by the
    /// finalizer.
    /// </summary>
    public void Dispose() { try { DisposeCore(!IsDisposed); } finally { IsDisposed = true; GC.SuppressFinalize(this); } }
    /// <summary>
    /// Empty hook for derived types; its flag tells whether this is the first Dispose call, not
    /// whether the call came from the finalizer.
    /// </summary>
    public virtual void DisposeCore(bool disposing) {}

    public Object GetSyncRoot() { return SyncRoot; }
    public virtual void SetSyncRoot(Object syncRoot) {
      if (syncRoot == null) throw new VaultException(ErrorInvalidArgument, "Synchronization object cannot be null.");
      SyncRoot = syncRoot;
    }
    public virtual void OnSettingChanged(bool value) {}
    public virtual bool IsReusable() { return false; }

    /// <summary>
    /// Charset mode and name are kept in StateHolder, so they are per instance, unlike the static
    /// settings.
    /// </summary>
    public virtual void SetCharsetMode(int mode) { StateHolder._2P(mode); }
    public virtual int GetCharsetMode() { return StateHolder._Ne(); }
    public virtual void SetCharset(String charset) { StateHolder._YQ(charset); }
    public virtual String GetCharset() { return StateHolder._tG(); }

    /// <summary>
    /// Passing null clears the pending error. Otherwise only the first error is kept until it is
    /// cleared or thrown, and later errors are dropped; a non-VaultException error is wrapped in a
    /// new VaultException.
    /// </summary>
    public virtual void SetError(Exception error) {
      lock (SyncRoot) {
        if (error == null) {
          PendingError = null;
          return;
        }
        if (PendingError == null) PendingError=error is VaultException ? (VaultException)error : new VaultException(error);
      }
    }
    protected internal VaultException GetError() { return PendingError; }

    /// <summary>
    /// Raises at most one error per call: the pending one if set, else the deferred one. Each slot
    /// is cleared in a finally as its exception leaves, so a deferred error that coexists with a
    /// pending one surfaces on the next call.
    /// </summary>
    protected internal void ThrowPendingErrors() {
      lock (SyncRoot) {
        if (PendingError != null) { try { throw PendingError; } finally { PendingError = null; } }
        if (DeferredError != null) { try { throw DeferredError; } finally { DeferredError = null; } }
      }
    }
    /// <summary>
    /// Overwrites any earlier deferred error without taking the SyncRoot lock.
    /// </summary>
    public void SetDeferredError(VaultException error) { DeferredError = error; }

    /// <summary>
    /// Every branch follows one pattern: an entry without '=' returns the current setting as text,
    /// and an entry with a value applies it and falls through to return an empty string. Keys are
    /// matched by ConfigEntry.KeyEquals, and an unmatched key throws ErrorInvalidArgument. Apart
    /// from charset and charsetmode, which go to this instance, the settings are static and affect
    /// all instances.
    /// </summary>
    protected internal virtual String ApplyConfigEntry(ConfigEntry entry) {
      if (entry.KeyEquals("UsePlatformSecurityAPI")) {
        if (entry.HasNoValue()) return UsePlatformSecurityApi.ToString() ?? "";
        SetPlatformSecurityApi(entry.GetBoolValue());
      } else
      if (entry.KeyEquals("UseInternalSecurityAPI") || entry.KeyEquals("UseManagedSecurityAPI")) {
        // The internal and managed names are inverses of UsePlatformSecurityAPI, so setting them
        // true disables the platform API; setting them false enables it, subject to the same Mono
        // check.
        if (entry.HasNoValue()) return (!UsePlatformSecurityApi).ToString() ?? "";
        SetPlatformSecurityApi(!entry.GetBoolValue());
      } else
      if (entry.KeyEquals("UsePlatformCryptoAPI")) {
        if (entry.HasNoValue()) return CryptoProviderMode==FlagRead ? "True" : "False";
        // Both crypto API keys share CryptoProviderMode, so setting UsePlatformCryptoAPI to false
        // resets the mode to 0 even if UseInternalCryptoAPI had selected 2. E.g.
        // UseInternalCryptoAPI=1 then UsePlatformCryptoAPI=0 leaves 0, and both queries then
        // return False.
        CryptoProviderMode = entry.GetBoolValue() ? FlagRead : StateClosed;
      } else
      if (entry.KeyEquals("UseInternalCryptoAPI")) {
        if (entry.HasNoValue()) return CryptoProviderMode==FlagWrite ? "True" : "False";
        CryptoProviderMode = entry.GetBoolValue() ? FlagWrite : StateClosed;
      } else
      if (entry.KeyEquals("Allow3DESInFIPS")) {
        if (entry.HasNoValue()) return Allow3DesInFips.ToString() ?? "";
        Allow3DesInFips = entry.GetBoolValue();
      } else
      if (entry.KeyEquals("UseFIPSCompliantAPI")) {
        if (entry.HasNoValue()) return UseFipsCompliantApi.ToString() ?? "";
        // The new flag is stored before it is passed to ProviderRegistry.Reject, so it keeps its
        // new value even if that call throws.
        UseFipsCompliantApi = entry.GetBoolValue(); ProviderRegistry.Reject(UseFipsCompliantApi);
      } else
      if (entry.KeyEquals("CryptoProvider")) {
        // Nothing is stored for CryptoProvider: a query describes a freshly created default
        // provider, and a value is only handed to ProviderRegistry.RejectValue.
        if (entry.HasNoValue()) return ProviderRegistry.CreateDefault().Describe();
        ProviderRegistry.RejectValue(entry.GetValue());
      } else
      if (entry.KeyEquals("charset") || entry.KeyEquals("encoding")) {
        if (entry.HasNoValue()) return GetCharset();
        SetCharset(entry.GetStringValue());
      } else
      if (entry.KeyEquals("charsetmode")) {
        if (entry.HasNoValue()) return GetCharsetMode().ToString() ?? "";
        // GetIntValue also accepts yes, no, true, false and 0x-prefixed values.
        SetCharsetMode(entry.GetIntValue());
      } else
      if (entry.KeyEquals("AllowWeakAlgorithms")) {
        if (entry.HasNoValue()) return AllowWeakAlgorithms.ToString() ?? "";
        AllowWeakAlgorithms = entry.GetBoolValue();
      } else
      if (entry.KeyEquals("AllowWeakKeyLengths")) {
        if (entry.HasNoValue()) return AllowWeakKeyLengths.ToString() ?? "";
        AllowWeakKeyLengths = entry.GetBoolValue();
      } else
      if (entry.KeyEquals("RNGAlgorithm")) {
        if (entry.HasNoValue()) return RngAlgorithm.ToString() ?? "";
        RngAlgorithm = entry.GetIntValue();
      } else { throw new VaultException(ErrorInvalidArgument, "Unknown config property name \"" + entry.GetKey() + "\"."); }

      return "";
    }

    /// <summary>
    /// Parses without unescaping, so backslash sequences inside a quoted value are kept as written.
    /// </summary>
    public virtual String ApplyConfigLine(String line) { return ApplyConfigEntry(new ConfigEntry(line)); }

    /// <summary>
    /// A null error reports code StateClosed, which is 0, with message OK; otherwise the code and
    /// message come from the error's _OF and _nS.
    /// </summary>
    public virtual void ReportResult(VaultException error) {
      if (error != null) OnResult(error._OF(), error._nS());
      else OnResult(StateClosed, "OK");
    }
    // for decendant classes to overwrite. Called by ReportResult
    public virtual void OnResult(int code, String message) {}

        public virtual int GetLength(String text) { return text.Length; }
    /// <summary>
    /// Compares ordinally, so case matters here; CompareIgnoreCaseInvariant and
    /// CompareNPrefixIgnoreCase lower-case both strings with the invariant culture before calling
    /// it.
    /// </summary>
    public virtual int CompareIgnoreCase(String first, String second) { return String.Compare(first, second, StringComparison.Ordinal);}
    public virtual int CompareIgnoreCaseInvariant(String first, String second) {
      return CompareIgnoreCase(
        first.ToLower(CultureInfo.InvariantCulture),
        second.ToLower(CultureInfo.InvariantCulture));}
    /// <summary>
    /// Math.Min bounds each length by both count and the string's own length, so a shorter string
    /// never pushes its bound past its end. E.g. "Ab" and "abc" with count 3 pass lengths 2 and 3
    /// to TextHelper._ll after lower-casing.
    /// </summary>
    public virtual int CompareNPrefixIgnoreCase(String first, String second, int count) {
      int firstLength = Math.Min(first.Length, count);
      int secondLength = Math.Min(second.Length, count);
      return CompareIgnoreCase(TextHelper._ll(first.ToLower(CultureInfo.InvariantCulture), 0, firstLength),
                 TextHelper._ll(second.ToLower(CultureInfo.InvariantCulture), 0, secondLength));
    }
    public virtual int CompareNPrefix(String first, String second, int count) {
      int firstLength = Math.Min(first.Length, count);
      int secondLength = Math.Min(second.Length, count);
      // Same bounds as CompareNPrefixIgnoreCase but without lower-casing, so case affects the
      // result.
      return CompareIgnoreCase(TextHelper._ll(first, 0, firstLength), TextHelper._ll(second, 0, secondLength));
    }

    /// <summary>
    /// Reads an optional sign and the run of ASCII digits after it, ignoring the rest. For "-12ab",
    /// start becomes 1, the scan stops at 'a' with end 3, then start returns to 0 so the minus sign
    /// falls inside the bounds 0..3 passed to TextHelper._ll. A leading '+' stays outside the
    /// bounds. Null or empty text gives 0, as does any exception from int.Parse, such as no digits
    /// or a value beyond int's range.
    /// </summary>
    public int ParseInt(String text) {
      if (text == null || text.Length == 0) return 0;
      int start = 0;
      int end = 0;
      if ('-' == text[0]) start ++;
      else if ('+' == text[0]) start ++;
      end = start;
      while (end < text.Length) {
        if (text[end] < '0' || text[end] > '9') break;
        end ++;
      }
      try {
        if ('-' == text[0]) start --;
        return int.Parse(TextHelper._ll(text, start, end));
      } catch (Exception) { return 0; }
    }
        public int ParseIntValue(String text) { return ParseInt(text); }
    /// <summary>
    /// Same scanning as ParseInt but with long.Parse, so any parse failure or overflow returns 0L.
    /// </summary>
    public long ParseLong(String text) {
      if (text == null || text.Length == 0) return 0L;
      int start = 0;
      int end = 0;
      if ('-' == text[0]) start ++;
      else if ('+' == text[0]) start ++;
      end = start;
      while (end < text.Length) {
        if (text[end] < '0' || text[end] > '9') break;
        end ++;
      }
      try {
        if ('-' == text[0]) start --;
        return long.Parse(TextHelper._ll(text, start, end));
      } catch (Exception) { return 0L; }
    }

    public static String BoolToDigit(bool value) { if (!value) return "0"; return "1"; }
    public static String IntToString(int value) { return value.ToString() ?? ""; }
    public static String Identity(String value) { return value; }
}
}


namespace VaultInterop {
    /// <summary>
    /// Holds one configuration line split into key, optional bracketed index and value. The whole
    /// parse happens in the constructor, and null or empty text leaves every field at its default.
    /// </summary>
    class ConfigEntry {
        public ConfigEntry(String text) : this(text, false) {}
        public ConfigEntry(String text, bool unescape) {
            if (text == null || text.Length == 0) return;
            // Only the first '=' splits the line, so later '=' characters stay in the value.
            // Without '=', the entry has no value, which ApplyConfigEntry treats as a query.
            int pos = text.IndexOf("=", StringComparison.Ordinal);
            if (pos == -1) {
                hasNoValue = true;
                key = text.Trim();
            }
            else {
                key = TextHelper._ll(text, 0, pos).Trim();
                // When '=' is the last character, value keeps its empty default but hasNoValue
                // stays false, so "key=" sets an empty value while "key" queries.
                if (pos < text.Length - 1) value = TextHelper._2S(text, pos+1).Trim();

                // A leading quote marks a quoted value: the start bound is 1, past the opening
                // quote, and the end bound moves back by one only when the last character is also
                // a quote.
                if (value.StartsWith("\"", StringComparison.Ordinal)) {
                    int end = value.Length;
                    if (value[end-1] == '"') end --;
                    value = TextHelper._ll(value, 1, end);
                    if (unescape) {
                        TextBuilder builder = new TextBuilder();
                        // With unescape, a backslash followed by r, n or t becomes CR, LF or tab,
                        // and a backslash before any other character yields that character alone.
                        // A backslash as the last character is copied as is, because i+1 must lie
                        // within the value.
                        for (int i = 0; i < value.Length; i ++) {
                            if (value[i] == '\\' && i+1 < value.Length) {
                                i ++;
                                if (value[i] == 'r')     builder.AppendChar('\r');
                                else if (value[i] == 'n') builder.AppendChar('\n');
                                else if (value[i] == 't') builder.AppendChar('\t');
                                else                        builder.AppendChar(value[i]);
                            }
                            else builder.AppendChar(value[i]);
                        }
                        value = builder.ToText();
                    }
                }
            }
            // A '[' in the key marks an index, and a missing ']' makes close the key's length.
            // indexText takes the bounds pos+1..close, and the key is rebuilt from TextHelper._ll
            // up to pos plus, when a ']' was found, TextHelper._2S from close+1.
            pos = key.IndexOf("[", StringComparison.Ordinal);
            if (pos != -1) {
                int close = key.IndexOf("]", pos, StringComparison.Ordinal);
                if (close < 0) close = key.Length;
                if (close != pos) indexText = TextHelper._ll(key, pos+1, close).Trim();
                key = TextHelper._ll(key, 0, pos) + (close==key.Length ? "" : TextHelper._2S(key, close+1));
            }
        }

        /// <summary>
        /// Parses indexText on first use and caches the result. Until a non-negative value is
        /// cached, each call parses again, and a failed parse, including on an empty index, leaves
        /// -1.
        /// </summary>
        public int GetIndexValue() {
            if (indexValue < 0) { try { indexValue = int.Parse(indexText); } catch (Exception) {} }
            return indexValue;
        }
        public String GetIndexText() { return indexText; }
        public bool HasNoValue() { return hasNoValue; }
        public bool KeyEquals(String name) { return TextHelper._yq(key, name); }
        public String GetKey() { return key; }
        public String GetValue() { return value; }
        public String GetStringValue() { return value; }
        /// <summary>
        /// Trims and lower-cases with the invariant culture, so " YES " is true; anything outside
        /// the six accepted words throws code 202 naming the key and the raw value.
        /// </summary>
        public bool GetBoolValue() {
            String lower = value.ToLower(CultureInfo.InvariantCulture).Trim();
            if (lower.Equals("1") || lower.Equals("yes") || lower.Equals("true")) return true;
            else if (lower.Equals("0") || lower.Equals("no") || lower.Equals("false")) return false;
            throw new VaultException(202, "Error parsing boolean value \"" + key + "\": [" + value + "]");
        }
        public int GetIntValue() {
            String lower = value.ToLower(CultureInfo.InvariantCulture).Trim();
            if (lower.Equals("1") || lower.Equals("yes") || lower.Equals("true")) return 1;
            else if (lower.Equals("0") || lower.Equals("no") || lower.Equals("false")) return 0;

            try {
                // After the 0x prefix, the rest goes to TextHelper._e and the result is cast to
                // int; any exception from either path becomes code 202.
                if (lower.StartsWith("0x", StringComparison.Ordinal)) return (int)TextHelper._e(TextHelper._2S(lower, 2));
                return int.Parse(lower);
            } catch (Exception) {
                throw new VaultException(202, "Error parsing integer value \"" + key + "\": [" + value + "]");
            }
        }
        /// <summary>
        /// Unlike GetIntValue, this does not accept yes, no, true or false; those words throw code
        /// 202.
        /// </summary>
        public long GetLongValue() {
            String lower = value.ToLower(CultureInfo.InvariantCulture).Trim();
            try {
                if (lower.StartsWith("0x", StringComparison.Ordinal)) return TextHelper._3l(TextHelper._2S(lower, 2));
                return long.Parse(lower);
            } catch (Exception) {
                throw new VaultException(202, "Error parsing long value \"" + key + "\": [" + value + "]");
            }
        }

        /// <summary>
        /// Key, value and index text start empty, so an entry built from null or empty text still
        /// has non-null strings for the getters and parsers.
        /// </summary>
        private bool hasNoValue = false;
        private String key = "", value = "", indexText = "";
        private int indexValue = -1;
    }
}
namespace VaultInterop {
    class EnvironmentInfo {
    public static byte[] EmptyByteArray = new byte[0];
    public static char[] EmptyCharArray = new char[0];
    public const String EmptyText = "";

    public const char CarriageReturnChar = '\r';
    public const char LineFeedChar = '\n';
    public const char SpaceChar = ' ';
    public const char TabChar = '\t';
    public const char ColonChar = ':';

    public const byte CarriageReturnByte = (byte)CarriageReturnChar;
    public const byte LineFeedByte = (byte)LineFeedChar;
    public const byte SpaceByte = (byte)SpaceChar;
    public const byte TabByte = (byte)TabChar;
    public const byte ColonByte = (byte)ColonChar;

    public static String CarriageReturnText = "\r";
    public static String LineFeedText = "\n";
    public static String ColonText = ":";
    /// <summary>
    /// Static fields initialize from top to bottom, so this must stay below CarriageReturnText and
    /// LineFeedText; moved above them, it would read them before they are set.
    /// </summary>
    public static String NewLineText = CarriageReturnText + LineFeedText;
    public static byte[] CarriageReturnBytes = new byte[]{CarriageReturnByte};
    public static byte[] LineFeedBytes = new byte[]{LineFeedByte};
    public static byte[] SpaceBytes = new byte[]{SpaceByte};
    public static byte[] TabBytes = new byte[]{TabByte};
    public static byte[] CrLfBytes = new byte[]{CarriageReturnByte,LineFeedByte};
    public static byte[] DoubleCrLfBytes = new byte[]{CarriageReturnByte,LineFeedByte,CarriageReturnByte,LineFeedByte};
    public const String BackslashText = "\\";

    /// <summary>
    /// Follows the running platform, CR LF on Windows and LF elsewhere, unlike the fixed CR LF of
    /// NewLineText.
    /// </summary>
    public static String EolText = GetNewLine();
    /// <summary>
    /// Must stay below EolText for the same top-to-bottom initialization order.
    /// </summary>
    public static byte[] EolBytes = TextHelper._Im(EolText);
    /// <summary>
    /// For example, a runtime whose major version is 8 gives "DN8".
    /// </summary>
    public static String RuntimeLabel = GetDotNetVersionLabel();
    public static String GetNewLine() { return Environment.NewLine; }
    public static String GetDotNetVersionLabel() {
      return "DN" + Environment.Version.Major.ToString();
    }
    /// <summary>
    /// Any platform other than Windows or macOS is reported as Linux/Unix.
    /// </summary>
    public static String GetPlatformName() {
      if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return ".NET (Windows)";
      if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))     return ".NET (macOS)";
      return ".NET (Linux/Unix)";
    }
    /// <summary>
    /// Reads Environment.OSVersion, not the RtlGetVersion data held by CryptoContext.
    /// </summary>
    public static int GetOsMajorVersion() { return Environment.OSVersion.Version.Major; }

    }
}
