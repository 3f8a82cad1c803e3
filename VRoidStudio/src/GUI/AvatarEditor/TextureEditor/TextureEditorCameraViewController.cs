/*
 * Computes the texture editor camera's view-projection matrix and viewport size from the view's
 * on-screen rectangle and publishes both. The inner controller recomputes them when the camera
 * moves or the rect resizes, then raises an event. The outer Mux component subscribes in its awake
 * step and unsubscribes before it is destroyed. It copies each value into a read-only bindable
 * property that XAML bindings can observe.
 */
using VRoidStudio.GUI.UserControls;
using UnityEngine;
using CyveZo.Draw.TiledBitmap;
using MilaBex.UI.Component;
using System;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
#region "Controllers"

/// Handle TextureEditor Specific
internal sealed class VRoidStudioTextureEditorCameraViewController : VRoidStudioAvatarCameraViewController
{

    /// <summary>
    /// Starts at 1x1, the same as the bindable default, until a layout with a positive size
    /// arrives.
    /// </summary>
    BitmapSize _viewportSize = new BitmapSize(1,1);

    Matrix4x4 _vpMatrix = Matrix4x4.identity;

    /// http://forum.unity3d.com/threads/opengl-equivalent-of-d3dxmatrixperspectivefovrh.101266/#post-689127
    /// https://msdn.microsoft.com/ja-jp/library/windows/desktop/bb205351(v=vs.85).aspx
    public static Matrix4x4 GetViewProjectionMatrix(CameraGroup cameraGroup, int viewportWidth, int viewportHeight)
    {
        // Unity's fieldOfView is the vertical angle in degrees, which is what
        // Matrix4x4.Perspective expects.
        float fov = cameraGroup.PrimaryCamera.fieldOfView;
        float aspectRatio = (float)viewportWidth / viewportHeight;
        float zNear = cameraGroup.PrimaryCamera.nearClipPlane;
        float zFar = cameraGroup.PrimaryCamera.farClipPlane;
        // Multiplying projection by view makes a point go from world space to camera space and
        // then to clip space. For an 800x600 viewport the aspect ratio is 1.333.
        return Matrix4x4.Perspective(fov, aspectRatio, zNear, zFar)
            * cameraGroup.PrimaryCamera.worldToCameraMatrix;
    }    

    Vector2Int RawViewportSize
    {
        get
        {
            // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right in that
            // order. Entries 0 and 2 are opposite corners.
            Vector3[] cornerArr = new Vector3[4];
            ((RectTransform)transform).GetWorldCorners(cornerArr);
            Vector3 leftDown = cornerArr[0];
            Vector3 rightUp = cornerArr[2];

            // The corner difference is cast to Vector2, which drops z, and then rounded. For
            // example, (10,20) to (810.4,619.6) gives (800,600).
            return Vector2Int.RoundToInt(rightUp - leftDown);
        }
    }

    public event Action ViewportSizeUpdated;

    public BitmapSize ViewportSize
    {
        get => _viewportSize;
        private set
        {
            _viewportSize = value;
            // A subscriber's exception is logged rather than thrown, so the caller of the setter
            // goes on. Subscribers later in the invocation list are skipped for that call.
            try
            {
                ViewportSizeUpdated?.Invoke();
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
    }

    public event Action VPMatrixUpdated;

    public Matrix4x4 VPMatrix
    {
        get => _vpMatrix;
        private set
        {
            _vpMatrix = value;
            try
            {
                VPMatrixUpdated?.Invoke();
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
    }
    
    protected override bool HandleCameraMoved()
    {
        // With no camera the matrix keeps its last value.
        if (InstantiatedCamera == null) return base.HandleCameraMoved();
        
        Vector2Int viewportSize = RawViewportSize;
        int viewportWidth = viewportSize.x;
        int viewportHeight = viewportSize.y;
        // Uses the rect's current size, so a camera move picks up any layout change too.
        VPMatrix = GetViewProjectionMatrix(InstantiatedCamera, viewportWidth, viewportHeight);

        return base.HandleCameraMoved();
    }

    protected override bool HandleRectTransformDimensionsChange()
    {
        // The base result is ignored, and this override always returns true.
        base.HandleRectTransformDimensionsChange();
        
        Vector2Int viewportSize = RawViewportSize;
        // A collapsed or empty rect is skipped, so the last valid size stays in place and the
        // aspect ratio never divides by zero.
        if (viewportSize.x >= 1 && viewportSize.y >= 1)
        {
            ViewportSize = new BitmapSize(viewportSize.x, viewportSize.y);
            // The size is published even before a camera exists. The matrix needs one.
            if (InstantiatedCamera != null)
            {
                VPMatrix = GetViewProjectionMatrix(InstantiatedCamera, viewportSize.x, viewportSize.y);
            }
        }


        return true;
    }
}
#endregion "Controllers"

/// 3D Scene of TextureEditor (Paint)
/// 
/// It contains CameraViewController internally because VRoidStudio might have double CameraViewController in Canvas
internal sealed class TextureEditorCameraViewController : CameraViewController<VRoidStudioTextureEditorCameraViewController>
{
    /// <summary>
    /// Only this class holds the key, so the handlers below are the only writers, and bindings see
    /// a read-only property.
    /// </summary>
    static readonly BindablePropertyKey s_VPMatrixPropertyKey =
        BindableProperty.CreateReadOnly(nameof(VPMatrix),
            typeof(Matrix4x4),
            typeof(TextureEditorCameraViewController),
            Matrix4x4.identity
        );

    public static readonly BindableProperty VPMatrixProperty = s_VPMatrixPropertyKey.BindableProperty;

    public Matrix4x4 VPMatrix => (Matrix4x4)GetValue(VPMatrixProperty);

    static readonly BindablePropertyKey s_viewportSizePropertyKey =
        BindableProperty.CreateReadOnly(nameof(ViewportSize),
            typeof(BitmapSize),
            typeof(TextureEditorCameraViewController),
            new BitmapSize(1,1)
        );

    public static readonly BindableProperty ViewportSizeProperty = s_viewportSizePropertyKey.BindableProperty;

    public BitmapSize ViewportSize => (BitmapSize)GetValue(ViewportSizeProperty);

    protected override void AwakeInMainThread()
    {
        base.AwakeInMainThread();
        // Body is the inner controller, and these handlers mirror its values into the bindable
        // properties.
        Body.VPMatrixUpdated += OnVPMatrixUpdated;
        Body.ViewportSizeUpdated += OnViewportSizeUpdated;
    }

    protected override void DestroyMuxInMainThread()
    {
        // Unsubscribes before base teardown, so no handler fires on a destroyed component.
        Body.VPMatrixUpdated -= OnVPMatrixUpdated;
        Body.ViewportSizeUpdated -= OnViewportSizeUpdated;

        base.DestroyMuxInMainThread();
    }

    void OnVPMatrixUpdated()
    {
        // The event carries no arguments, so the current value is read back from Body.
        SetValue(s_VPMatrixPropertyKey, Body.VPMatrix);
    }

    void OnViewportSizeUpdated()
    {
        SetValue(s_viewportSizePropertyKey, Body.ViewportSize);
    }
}
}
