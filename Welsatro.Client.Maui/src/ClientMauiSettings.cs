/*
 * Extends the shared core client settings with a web app address.
 */
using Welsatro.Client.Core;

namespace Welsatro.Client.Maui;

public class ClientMauiSettings : ClientCoreSettings
{
    public Uri WebAppUrl { get; set; } = default!;
}
