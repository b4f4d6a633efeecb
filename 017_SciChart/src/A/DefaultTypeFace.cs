namespace A {
    internal partial class DefaultTypeFace {
        #region Fields

        /// <summary>
        /// Stays null until the first read of Instance; nothing shown here sets it back.
        /// </summary>
        private static VNC _typeFace;
        #endregion

        public DefaultTypeFace() {
        }

        #region Properties
        /// <summary>
        /// The shared instance, created and initialised on first access.
        /// </summary>
        public static VNC Instance
        {
            get
            {
                if (_typeFace == null)
                {
                    _typeFace = new VNC();
                    _typeFace.ZB(J());
                }

                return _typeFace;
            }
        }
        #endregion
    }
}
