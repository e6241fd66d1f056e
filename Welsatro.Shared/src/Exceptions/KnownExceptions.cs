namespace Welsatro.Shared.Exceptions;

/// <summary>
/// The server answered that what was asked for does not exist (404).
/// </summary>
public class NotFoundException(string message) : Exception(message);

/// <summary>
/// The server could not be reached.
/// </summary>
public class ServerConnectionException(string message, Exception? innerException = null) : Exception(message, innerException);
