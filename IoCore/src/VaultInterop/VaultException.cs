using System;

namespace VaultInterop {
    /// <summary>
    /// The library's own exception: an engine or library error code with its message. The
    /// components rethrow it as TordaDorException, which takes over the code and the message.
    /// A wrapped exception with no code of its own gets -1, the code used for unhandled errors.
    /// </summary>
    internal class VaultException : Exception {
        private readonly int code;

        public VaultException(int code, string message) : base(message) { this.code = code; }

        public VaultException(string message) : this(-1, message) { }

        public VaultException(Exception cause) : this(cause, -1, cause.Message) { }

        public VaultException(Exception cause, int code, string message) : base(message, cause) { this.code = code; }

        public int GetCode() { return code; }

        public string GetMessage() { return Message; }

        public string GetDescription() { return Message; }

        internal int _OF() { return code; }

        internal string _nS() { return Message; }
    }
}
