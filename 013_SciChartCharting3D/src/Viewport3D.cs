using System.Windows;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D
{
    /// <summary>
    /// The view of the 3D scene that a <see cref="SciChart3DRenderSurface"/> holds: the engine's
    /// world and viewport, the root entity of the scene and the camera that looks at it. A frame
    /// hands the render pass to every entity and draws the tree from the root through the engine.
    /// </summary>
    public class Viewport3D : FrameworkElement, IViewport3D
    {
        private readonly BRATETORSceneWorld _world = new BRATETORSceneWorld();
        private readonly SELLAVEXViewPort _viewPort = new SELLAVEXViewPort();
        private IBaseSceneEntity _rootEntity;

        public ISciChart3DSurface ParentSurface { get; set; }

        public IBaseSceneEntity RootEntity
        {
            get { return _rootEntity; }
            set
            {
                if (_rootEntity != null)
                {
                    _rootEntity.Viewport3D = null;
                }

                _rootEntity = value;
                if (_rootEntity != null)
                {
                    _rootEntity.Viewport3D = this;
                }
            }
        }

        public ICameraController CameraController { get; private set; }

        public void AttachCamera(ICameraController camera)
        {
            CameraController = camera;
        }

        public void SetCoordinateSystem(CoordinateSystem3D coordinateSystem)
        {
            _world.SetLeftHanded(coordinateSystem == CoordinateSystem3D.LeftHanded);
        }

        public void OnViewportResized(int width, int height)
        {
            _viewPort.Width = (uint)width;
            _viewPort.Height = (uint)height;
        }

        /// <summary>
        /// Draws one frame of the scene with the render pass given, from the camera's point of
        /// view. Without a root entity there is nothing to draw.
        /// </summary>
        internal void Render(IRenderPassInfo3D renderPassInfo)
        {
            var root = RootEntity as BRATETORSceneEntity;
            if (root == null)
            {
                return;
            }

            RootEntity.VisitEntities(entity => entity.SetRenderPassData(renderPassInfo));
            ApplyCamera();

            BrateZaEngine3D.BeginScene();
            root.Update(0f);
            root.Render();
            BrateZaEngine3D.EndScene();
        }

        public void Dispose()
        {
            RootEntity = null;
            _viewPort.Dispose();
            _world.Dispose();
        }

        private void ApplyCamera()
        {
            var camera = CameraController;
            if (camera == null)
            {
                return;
            }

            var engineCamera = _world.GetMainCamera();
            engineCamera.SetLoc(camera.Position);
            engineCamera.SetAt(camera.Target);
            engineCamera.SetProjectionMode(camera.ProjectionMode == CameraProjectionMode.Perspective
                ? eSELLAVEXCameraProjectionMode.CAMERA_PROJECTIONMODE_PERSPECTIVE
                : eSELLAVEXCameraProjectionMode.CAMERA_PROJECTIONMODE_ORTHOGONAL);
            engineCamera.SetOrthoWidth(camera.OrthoWidth);
            engineCamera.SetOrthoHeight(camera.OrthoHeight);
            if (_viewPort.Height > 0)
            {
                engineCamera.SetAspectRatio((float)_viewPort.Width / _viewPort.Height);
            }

            engineCamera.ComputeMatrices();
        }
    }
}
