/*
 * Forwards closing notifications to subscribers, who can set Cancel on the passed arguments.
 */
using System;
using System.ComponentModel;
using Welsatro.Client.Core.Services.Contracts;
namespace Welsatro.Client.Windows.Services;
public class WpfCloseable : ICloseable
{
  public event EventHandler<CancelEventArgs>? WindowClosed;
  public void OnClosing(CancelEventArgs e)
  {
    // With no subscribers, nothing runs and the arguments stay unchanged.
    WindowClosed?.Invoke(this, e);
  }
}
