/*
 * Lists four ways an exception can be shown, from none to default.
 */
namespace Welsatro.Client.Core.Services.Contracts;

public enum ExceptionDisplayKind { None, Interrupting, NonInterrupting, Default }
