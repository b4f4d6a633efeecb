namespace SciChart.Drawing.DirectX.Context.D3D10
{
    using System;

    /// <summary>
    /// Event args carrying the exception raised by a failure in DirectX initialization or rendering
    /// </summary>
    public class DXErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Private backing field for <see cref="Exception"/>
        /// </summary>
        private Exception _exception;

        /// <summary>
        /// Gets or sets the exception which caused the failure
        /// </summary>
        public Exception Exception
        {
            // Null unless the raiser sets it; RecreateSurface always fills it with the exception
            // it caught.
            get { return _exception; }
            set { _exception = value; }
        }
    }
}
