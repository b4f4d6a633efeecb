namespace A {
    internal partial class DNC {
        #region Fields

        /// <summary>
        /// Stays null until the first read of I; nothing shown here sets it back.
        /// </summary>
        private static VNC _configuration;
        #endregion

        public DNC() {
        }

        #region Properties
        /// <summary>
        /// The shared instance, created and initialised on first access.
        /// </summary>
        public static VNC I
        {
            get
            {
                if (_configuration == null)
                {
                    _configuration = new VNC();
                    _configuration.ZB(J());
                }

                return _configuration;
            }
        }
        #endregion
    }
}
