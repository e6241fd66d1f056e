/*
 * Lets a window report that it is closing, with arguments that can cancel the close.
 */
using System.ComponentModel;

namespace Welsatro.Client.Core.Services.Contracts;

public interface ICloseable
{
    event EventHandler<CancelEventArgs> WindowClosed;
    void OnClosing(CancelEventArgs e);
}
