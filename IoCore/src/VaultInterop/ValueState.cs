namespace VaultInterop {
    /// <summary>
    /// The text settings a CryptoContext keeps: the charset mode (_2P/_Ne) and the charset name
    /// (_YQ/_tG), beside the flag it was made with.
    /// </summary>
    internal class ValueState {
        private bool flag;
        private int charsetMode;
        private string charset = "";

        public ValueState(bool flag) { this.flag = flag; }

        public bool GetFlag() { return flag; }
        internal void _2P(int mode) { charsetMode = mode; }
        internal int _Ne() { return charsetMode; }
        internal void _YQ(string name) { charset = name; }
        internal string _tG() { return charset; }
    }
}
