// The Windows names of the crypto helpers that 008 holds in Welsatro.Client.Maui.Utils (its files are linked into this project).
namespace Welsatro.Client.Windows.Utils;

public class BCCrypt : Welsatro.Client.Maui.Utils.BCCrypt;

public class CryptoHelper : Welsatro.Client.Maui.Utils.CryptoHelper;
