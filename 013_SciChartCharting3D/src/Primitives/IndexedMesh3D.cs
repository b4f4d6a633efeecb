using System;
using SciChart.Charting3D.Interop;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// Represents a wrapper on unmanaged SELLAVEX IndexedMesh object, which is a geometrical mesh defined by a list of Vertex3D and index-list of triangles.
    /// <para>You can create a mesh using <see cref="MeshBuilder3D"/></para>
    /// </summary>
    public class IndexedMesh3D : IDisposable
    {
        private readonly SELLAVEXIndexedMesh m_mesh;
        private readonly bool m_noDispose;

        /// <summary>
        /// Runs once, before the first instance is created, so the native libraries are loaded
        /// before any wrapped mesh is used.
        /// </summary>
        static IndexedMesh3D()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexedMesh3D"/> class.
        /// </summary>
        /// <param name="mesh">Wrapped IndexedMesh object</param>
        /// <param name="noDispose">Sets whether to not dispose wrapped <paramref name="mesh"/> as part of <see cref="IndexedMesh3D"/>'s</param>
        public IndexedMesh3D(SELLAVEXIndexedMesh mesh, bool noDispose = false)
        {
            m_mesh = mesh;
            m_noDispose = noDispose;
        }

        ~IndexedMesh3D()
        {
            Dispose(false);
        }

        /// <summary>
        /// Called to dispose the object. Normally, IDisposable.Dispose is expected to be called directly. But is can also be called by the GC
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // With noDispose set, the caller keeps ownership, and neither Dispose nor the
            // finalizer releases the mesh.
            if (!m_noDispose)
            {
                m_mesh.SafeDispose();
            }
        }

        /// <summary>
        /// Returns the wrapped instance itself, which this wrapper still releases unless noDispose
        /// was set.
        /// </summary>
        internal SELLAVEXIndexedMesh GetSELLAVEXObject()
        {
            return m_mesh;
        }

        /// <summary>
        /// Disposes a wrapped IndexedMesh referenced within the class
        /// <para><see cref="IDisposable.Dispose"/></para>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
