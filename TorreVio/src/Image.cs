/*
 * Holds a bitmap with its timestamp and frees the wrapped Owl.vg object through the standard
 * dispose pattern.
 */
namespace TorreVio {
    internal class Image : IImage {
        public virtual System.DateTime Timestamp {
            get {
                return m_imageTimestamp;
            }
        }
        public virtual System.Drawing.Bitmap Bitmap {
            get {
                return m_pBitmap;
            }
        }
        private System.Drawing.Bitmap m_pBitmap;
        private System.DateTime m_imageTimestamp;
        private readonly Owl.vg m_pImage;
        /// <summary>
        /// Frees m_pImage only when disposing is true; with false it does nothing.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                m_pImage.Dispose();
            }
        }
        public void Dispose() {
            Dispose(true);
            // Takes this object off the finalization queue, since Dispose(true) has already freed
            // its resources.
            System.GC.SuppressFinalize(this);
        }
    }
}
