/*
 * Shows the current draw target's texture in a RawImage every frame, and turns pointer input into
 * drawing commands, pans and zooms. Setup supplies the context, view model, materials, camera,
 * image and tablet. Until the context, the view model and a draw target all exist, LateUpdate
 * blanks the image and the drawing handlers do nothing. LateUpdate reports the canvas size to the
 * view model, maps the visible rect to a UV window through BitmapPoint, and feeds the shader
 * parameters and the brush cursor. A left-button stroke runs as begin, continue and finish
 * commands, and _isStroking pairs each press with its release.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CyveZo.Common;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using MilaBex.Studio.TextureEditor.DrawCanvas.Model;
using UnityTablet;

namespace MilaBex.Studio.TextureEditor.DrawCanvas.Component
{
    /// <summary>
    /// The texture editor's 2D canvas: shows the draw target's composed texture under the screen
    /// transform, draws with the left button, pans with the other buttons and zooms with the wheel.
    /// Pointer positions are given to the brushes in bitmap pixels.
    /// </summary>
    public sealed class DrawCanvas : MonoBehaviour,
        IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler, IScrollHandler
    {
        private Context _context;
        private TextureEditor.ViewModel _viewModel;
        private Material _alphaBlendMaterial;
        private Material _checkerMaterial;
        private Material _drawCursorMaterial;
        private Camera _uiCamera;
        private RawImage _destination;
        private UnityTabletPlugin _tablet;
        /// <summary>
        /// Set only after a begin command actually ran. Drags and the release of a press that
        /// started no stroke therefore send no continue or finish commands.
        /// </summary>
        private bool _isStroking;

        /// <summary>
        /// Read each frame in LateUpdate and on every pointer conversion, so a new value takes
        /// effect on the next frame or event.
        /// </summary>
        public ScreenTransform ScreenTransform { get; set; } = ScreenTransform.Identity;

        public UnityEngine.Color ClearColor { get; set; }

        public UnityEngine.Texture GuideTexture { get; set; }

        public bool IsPointerInSelf { get; private set; }

        public event Action IsPointerInSelfUpdated;

        public void Setup(Context context, TextureEditor.ViewModel viewModel, Material alphaBlendMaterial, Material checkerMaterial,
            Material drawCursorMaterial, Camera uiCamera, RawImage destinationRawImage, UnityTabletPlugin tablet)
        {
            _context = context;
            _viewModel = viewModel;
            _alphaBlendMaterial = alphaBlendMaterial;
            _checkerMaterial = checkerMaterial;
            _drawCursorMaterial = drawCursorMaterial;
            _uiCamera = uiCamera;
            _destination = destinationRawImage;
            _tablet = tablet;
        }

        /// <summary>
        /// All three conditions must hold before the draw target's bitmap size or rendered texture
        /// can be read.
        /// </summary>
        private bool IsInteractable => _context != null && _viewModel != null && _context.DrawContext.IsTargetSet;

        private Vector2 CanvasSize => ((RectTransform)transform).rect.size;

        private void LateUpdate()
        {
            // The canvas size goes to the view model before any early return. This keeps it
            // current for the view model's fit-to-canvas reset even while nothing is drawn.
            var canvasSize = CanvasSize;
            if (_viewModel != null && _viewModel.DrawCanvasSize != canvasSize)
            {
                _viewModel.DrawCanvasSize = canvasSize;
            }
            if (_destination == null)
            {
                return;
            }
            if (!IsInteractable)
            {
                // Clearing the texture keeps a previous target's image from staying on screen.
                _destination.texture = null;
                return;
            }
            var bitmapSize = _context.DrawContext.Target.bitmapSize;
            var size = new Vector2(bitmapSize.x, bitmapSize.y);
            var screenTransform = ScreenTransform;
            // The part of the bitmap that the canvas rect covers, in UV.
            var min = BitmapPoint(-canvasSize / 2.0f, size);
            // Example: an 800x600 canvas at scale 2, with no rotation or translation, showing a
            // 1024x1024 bitmap. min is (-200,-150) + 512 = (312,362), so the rect starts at about
            // (0.305, 0.354) and spans (400/1024, 300/1024), about (0.39, 0.29).
            var uvRect = new Rect(min.x / size.x, min.y / size.y,
                canvasSize.x / screenTransform.scale / size.x, canvasSize.y / screenTransform.scale / size.y);
            _destination.texture = _context.DrawContext.Target.RenderedTexture;
            _destination.uvRect = uvRect;
            _destination.material = _alphaBlendMaterial;
            if (_alphaBlendMaterial != null)
            {
                _alphaBlendMaterial.SetColor("_ClearColor", ClearColor);
                _alphaBlendMaterial.SetTexture("_GuideTex", GuideTexture);
                // The UV rect ignores rotation; the rotation reaches the shader on its own as
                // _Rotation.
                _alphaBlendMaterial.SetFloat("_Rotation", screenTransform.rotation);
            }
            if (_checkerMaterial != null)
            {
                // The checker material gets the same UV window as the image.
                _checkerMaterial.SetVector("_UVRect", new Vector4(uvRect.x, uvRect.y, uvRect.width, uvRect.height));
            }
            UpdateCursor(canvasSize, size);
        }

        private void UpdateCursor(Vector2 canvasSize, Vector2 bitmapSize)
        {
            if (_drawCursorMaterial == null)
            {
                return;
            }
            // Visibility is written every frame before the early returns, so the cursor hides on
            // the first frame after the pointer leaves.
            _drawCursorMaterial.SetFloat("_Visible", IsPointerInSelf ? 1.0f : 0.0f);
            // The cursor follows the mouse position read each frame, because only enter and exit
            // events reach this component while the pointer hovers.
            if (!IsPointerInSelf || !ToLocal(Input.mousePosition, out var local))
            {
                return;
            }
            // The view model converts the UI radius for the draw target at this bitmap position.
            // The result is in bitmap pixels and depends on the current size space.
            _viewModel.GetPointerParameter(BitmapPoint(local, bitmapSize), out var radius);
            // The cursor is drawn in canvas pixels, so the bitmap radius is scaled by the zoom.
            _drawCursorMaterial.SetVector("_PointerPosition", (local + canvasSize / 2.0f) / canvasSize);
            _drawCursorMaterial.SetFloat("_PointerRadius", radius * ScreenTransform.scale);
        }

        /// <summary>Canvas point (origin at the rect centre) to bitmap pixels: the screen transform undone.</summary>
        private Vector2 BitmapPoint(Vector2 local, Vector2 bitmapSize)
        {
            var screenTransform = ScreenTransform;
            // Undoes the display mapping step by step: divide by scale, rotate by minus the
            // rotation, subtract the translation, then move the origin from the bitmap centre to
            // its corner. Example: scale 2, no rotation, translation (10,0), bitmap 512 wide.
            // Local (100,0) gives 50 - 10 + 256 = 296.
            var unrotated = (Vector2)(Quaternion.Euler(0.0f, 0.0f, -screenTransform.rotation) * (local / screenTransform.scale));
            return unrotated - screenTransform.translation + bitmapSize / 2.0f;
        }

        private bool ToLocal(Vector2 screenPosition, out Vector2 local)
        {
            return RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, screenPosition, _uiCamera, out local);
        }

        private PointerEvent CreatePointerEvent(Vector2 screenPosition)
        {
            // ScreenPointToLocalPointInRectangle also maps points beyond the rect edges. A stroke
            // dragged past the canvas edge keeps producing bitmap positions, which may lie outside
            // the bitmap.
            ToLocal(screenPosition, out var local);
            var bitmapSize = _context.DrawContext.Target.bitmapSize;
            var position = BitmapPoint(local, new Vector2(bitmapSize.x, bitmapSize.y));
            // Pressure comes from the tablet plugin when one was given. Otherwise the event is
            // built without a pressure value.
            return _tablet != null
                ? new PointerEvent(position, Time.unscaledTime, _tablet.CurrentPressure)
                : new PointerEvent(position, Time.unscaledTime);
        }

        private void SetPointerInSelf(bool value)
        {
            // The event fires on every enter and exit, even when the value stays the same.
            IsPointerInSelf = value;
            IsPointerInSelfUpdated?.Invoke();
        }

        public void OnPointerEnter(PointerEventData eventData) => SetPointerInSelf(true);

        public void OnPointerExit(PointerEventData eventData) => SetPointerInSelf(false);

        public void OnPointerDown(PointerEventData eventData)
        {
            // Only the left button draws. Presses of other buttons are ignored here, and their
            // drags reach OnDrag, which pans.
            if (eventData.button != PointerEventData.InputButton.Left || !IsInteractable)
            {
                return;
            }
            // A null command means the current tool does not draw.
            var command = _viewModel.GetStrokeBeginCommand(CreatePointerEvent(eventData.position));
            if (command == null)
            {
                return;
            }
            // The begin command runs as an ordinary synchronous command. Continue and finish are
            // sent as dependent commands, and only when the context reports they can run.
            _context.ExecuteSyncCommand(command);
            _isStroking = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Any non-left drag pans the view. The raw screen delta goes to the view model, which
            // divides it by the zoom.
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                _viewModel?.OnGrabCanvas(eventData.delta);
                return;
            }
            // IsInteractable is checked again here, because the draw target can be cleared in the
            // middle of a stroke.
            if (!_isStroking || !IsInteractable)
            {
                return;
            }
            var command = new TextureStrokeContinueCommand(CreatePointerEvent(eventData.position));
            if (_context.CanExecuteDependentSyncCommand(command))
            {
                _context.ExecuteDependentSyncCommand(command);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // A release ends a stroke only if a begin command ran for it.
            if (eventData.button != PointerEventData.InputButton.Left || !_isStroking)
            {
                return;
            }
            // The flag is cleared before the interactable check, so a stroke cut short by losing
            // the target does not leave it set.
            _isStroking = false;
            if (!IsInteractable)
            {
                return;
            }
            var command = new TextureStrokeFinishCommand(CreatePointerEvent(eventData.position));
            if (_context.CanExecuteDependentSyncCommand(command))
            {
                _context.ExecuteDependentSyncCommand(command);
            }
            // The whole stroke becomes one undo step.
            _context.FlushPendingHistory(false);
        }

        public void OnScroll(PointerEventData eventData)
        {
            // Only vertical scroll zooms; horizontal scroll is ignored.
            _viewModel?.OnScrollCanvas(eventData.scrollDelta.y);
        }
    }
}
