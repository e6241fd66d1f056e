namespace Welsatro.Client.Windows;

/// <summary>
/// The file picker's texts.
/// </summary>
internal static class Strings
{
    public const string Welsatro_Welsatro_Client_WelsatroFiles = "Welsatro Files (*.riox;*.rios)";
    public const string Welsatro_Welsatro_Client_AllFiles = "All files (*.*)";
    public const string Welsatro_Welsatro_Client_WelsatroFilePicker = "Choose Welsatro File";
    public const string TransferFilesFrom_Access_to_the_path_is_denied = "Access to the path is denied.";
}
