namespace IxraRen.DBUtility {
    /// <summary>
    /// DbOperEventArgs ¿‡µƒ ¬º˛≤Œ ˝°£
    /// </summary>
    public class DbOperEventArgs : System.EventArgs {
        /// <summary>
        /// Writable public field; any listener may change it after construction.
        /// </summary>
        public int id;
        /// <summary>
        /// ππ‘Ïœµÿ≥∂¸≈Ë÷√œÓ»¥
        /// </summary>
        public DbOperEventArgs(int _id) {
            id = _id;
        }
    }
}
