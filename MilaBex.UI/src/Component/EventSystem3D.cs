/*
 * Turns pointer down, up, move and exit calls made against a camera view into 3D pointer events on
 * colliders in the UI3D and UI3DGizmo layers. Each Handle method turns the position into a
 * viewport ray, and HandleEvent routes it by the current _state. While nothing is captured,
 * RaycastWithPriority picks a target, and enter, exit, hover, down, up and click go to that
 * target's components. While something is captured, every event goes to the captured transform,
 * which gets drag or click and up. _state is the only state kept between calls; each event
 * replaces it with a new object, and its starting null counts as not captured, while handler
 * exceptions are logged instead of propagated.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace MilaBex.UI.Component
{
    public sealed partial class EventSystem3D : MonoBehaviour
    {
        /// <summary>
        /// Raised when an Up reaches the not-captured no-hit path: the ray hit no collider while
        /// nothing was captured, or the camera was null in any state. The PointerInfo then carries
        /// a null hitInfo.
        /// </summary>
        public sealed class PointerClickNotHit3DEvent : UnityEvent<PointerInfo>
        {
        }

        private sealed class LayerInfo
        {
            private int _ui3d;
            private int _ui3dGizmo;
            private int _ui3dMask;

            public int UI3D => _ui3d;

            public int UI3DGizmo => _ui3dGizmo;

            public int UI3DMask => _ui3dMask;

            /// <summary>
            /// Called from Awake because Unity does not allow layer name lookups from a
            /// MonoBehaviour's constructor or field initializers. NameToLayer yields -1 for a layer
            /// the project does not define, and the mask combines the bits of both layers for
            /// Physics.RaycastAll.
            /// </summary>
            public void InitInUnityLifecycle()
            {
                _ui3d = LayerMask.NameToLayer("UI3D");
                _ui3dGizmo = LayerMask.NameToLayer("UI3DGizmo");
                _ui3dMask = LayerMask.GetMask("UI3D", "UI3DGizmo");
            }
        }
        
        /// <summary>
        /// Current from a Down whose handler asked for capture until the next Up, a pointer exit or
        /// any event with a null camera. pointerDownMousePosition stays fixed to measure drag
        /// distance, and previousMousePosition is the last event's position, used to detect
        /// movement.
        /// </summary>
        private sealed class CapturedState : IState // transformがNotCapturedになるまでこの状態
        {
            public readonly Transform capturedTransform;
            public readonly Collider capturedCollider;
            public readonly Vector2 pointerDownMousePosition;
            public readonly Vector2 previousMousePosition;
            public readonly bool isDragging;
            
            public CapturedState(Transform capturedTransform, Collider capturedCollider, Vector2 pointerDownMousePosition, Vector2 previousMousePosition, bool isDragging)
            {
                this.capturedTransform = capturedTransform;
                this.capturedCollider = capturedCollider;
                this.pointerDownMousePosition = pointerDownMousePosition;
                this.previousMousePosition = previousMousePosition;
                this.isDragging = isDragging;
            }
        }

        /// <summary>
        /// previousHit is the transform the last event hit, used to send exit and enter when the
        /// hit changes. pointerDownTransform is set only by a non-capturing Down and is always
        /// either null or equal to previousHit.
        /// </summary>
        private sealed class NotCapturedState : IState
        {
            public readonly Transform previousHit;
            public readonly Transform pointerDownTransform;
            
            public NotCapturedState(Transform previousHit, Transform pointerDownTransform)
            {
                this.previousHit = previousHit;
                this.pointerDownTransform = pointerDownTransform;
            }
        }

        /// <summary>
        /// The default value has capture false, which is what the down path gets when no handler
        /// exists or every handler throws.
        /// </summary>
        public struct CaptureInfo
        {
            public readonly bool capture;

            public CaptureInfo(bool capture) => this.capture = capture;
        }

        public struct HitInfo
        {
            public readonly Transform transform;
            public readonly Collider collider;
            public readonly Vector3 position;
            public readonly Vector3 normal;
            public readonly Vector2 uv;

            public HitInfo(Transform transform, Collider collider, Vector3 position, Vector3 normal, Vector2 uv)
            {
                this.transform = transform;
                this.collider = collider;
                this.position = position;
                this.normal = normal;
                this.uv = uv;
            }
        }
        
        /// <summary>
        /// Snapshot handed to every handler. mousePosition is the raw position given to the Handle
        /// methods, not the normalised one. With a null camera, the matrix is identity, the
        /// position is zero and the rotation is identity.
        /// </summary>
        public struct PointerInfo
        {
            public readonly Matrix4x4 cameraMatrix;
            public readonly Vector2 viewportSize;
            public readonly Vector2 mousePosition;
            public readonly Ray ray;
            public readonly Vector3 cameraPosition;
            public readonly Quaternion cameraRotation;
            public readonly HitInfo? hitInfo; // 何もヒットしなかったらnull
            
            public PointerInfo(
                Matrix4x4 cameraMatrix,
                Vector2 viewportSize,
                Vector2 mousePosition,
                Ray ray,
                Vector3 cameraPosition,
                Quaternion cameraRotation,
                HitInfo? hitInfo)
            {
                this.cameraMatrix = cameraMatrix;
                this.viewportSize = viewportSize;
                this.mousePosition = mousePosition;
                this.ray = ray;
                this.cameraPosition = cameraPosition;
                this.cameraRotation = cameraRotation;
                this.hitInfo = hitInfo;
            }
        }
        
        public interface IBeginDrag3DHandler
        {
            void OnBeginDrag3D(PointerInfo pointerInfo);
        }
        
        public interface IDrag3DHandler
        {
            void OnDrag3D(PointerInfo pointerInfo);
        }
        
        public interface IEndDrag3DHandler
        {
            void OnEndDrag3D(PointerInfo pointerInfo);
        }

        public interface IPointerClick3DHandler
        {
            void OnPointerClick3D(PointerInfo pointerInfo);
        }
        
        /// <summary>
        /// Setting captureInfo.capture to true makes the handler's transform the target of all
        /// later events until Up, which enables the drag callbacks. Only the first handler on the
        /// transform that returns without throwing is asked.
        /// </summary>
        public interface IPointerDown3DHandler
        {
            void OnPointerDown3D(PointerInfo pointerInfo, out CaptureInfo captureInfo);
        }

        public interface IPointerEnter3DHandler
        {
            void OnPointerEnter3D(PointerInfo pointerInfo);
        }
        
        public interface IPointerExit3DHandler
        {
            void OnPointerExit3D(PointerInfo pointerInfo);
        }
        
        public interface IPointerHover3DHandler
        {
            void OnPointerHover3D(PointerInfo pointerInfo);
        }
        
        public interface IPointerUp3DHandler
        {
            void OnPointerUp3D(PointerInfo pointerInfo);
        }

        private enum InputEventType
        {
            Move,
            Up,
            Down
        }

        /// <summary>
        /// Priority used for colliders that have no EventSystem3DColliderProperty.
        /// </summary>
        public const int defaultPriority = 0;

        /// <summary>
        /// The pointer must move strictly more than this from its Down position, in the units of
        /// the positions given to the Handle methods, before a captured press becomes a drag.
        /// </summary>
        private const float dragThreshold = 3;

        private readonly LayerInfo _layerInfo = new LayerInfo();
        
        public PointerClickNotHit3DEvent OnPointerClickNotHit3D;

        /// <summary>
        /// Null until the first event; HandleEvent and HandlePointerExit treat null as
        /// NotCapturedState(null, null).
        /// </summary>
        private IState _state;
        
        private void Awake()
        {
            _layerInfo.InitInUnityLifecycle();
        }
        
        /// <summary>
        /// The three entry points share HandleEvent and differ only in the event type they pass.
        /// </summary>
        public void HandlePointerDown(Camera sourceCamera, Vector2 position, Vector2 viewportSize)
        {
            HandleEvent(sourceCamera, position, viewportSize, InputEventType.Down);
        }
        
        public void HandlePointerUp(Camera sourceCamera, Vector2 position, Vector2 viewportSize)
        {
            HandleEvent(sourceCamera, position, viewportSize, InputEventType.Up);
        }
        
        public void HandlePointerMove(Camera sourceCamera, Vector2 position, Vector2 viewportSize)
        {
            HandleEvent(sourceCamera, position, viewportSize, InputEventType.Move);
        }

        public void HandlePointerEnter()
        {
            
        }

        /// <summary>
        /// Treated as a move that hit nothing. When not captured, the last hit gets an exit and the
        /// state clears. When captured, the captured transform gets an exit and the capture ends
        /// without OnEndDrag3D or OnPointerUp3D. The fixed zero position and unit viewport only
        /// fill the PointerInfo.
        /// </summary>
        public void HandlePointerExit(Camera sourceCamera)
        {
            switch (_state)
            {
                case null:
                    _state = new NotCapturedState(null, null);
                    ProcessNotCapturedNotHit(sourceCamera, Vector2.zero, Vector2.one, InputEventType.Move);
                    break;
                
                case NotCapturedState _:
                    ProcessNotCapturedNotHit(sourceCamera, Vector2.zero, Vector2.one, InputEventType.Move);
                    break;
                
                case CapturedState _:
                    ProcessCapturedNotHit(sourceCamera, Vector2.zero, Vector2.one, InputEventType.Move);
                    break;
                
                default:
                    throw new InvalidOperationException($"Unexpected type for {nameof(_state)}: {_state.GetType()}");
            }
        }
        
        private void HandleEvent(Camera sourceCamera, Vector2 position, Vector2 viewportSize, InputEventType inputEventType)
        {
            // With no camera nothing can be raycast, so the event takes the not-captured no-hit
            // path whatever the state. From CapturedState that path's as-cast yields null, so no
            // exit is sent and the capture is replaced by an empty not-captured state.
            if (sourceCamera == null)
            {
                ProcessNotCapturedNotHit(sourceCamera, position, viewportSize, inputEventType);
                return;
            }

            switch (_state)
            {
                case null:
                    _state = new NotCapturedState(null, null);
                    ProcessNotCaptured(sourceCamera, position, viewportSize, inputEventType);
                    break;

                case NotCapturedState _:
                    ProcessNotCaptured(sourceCamera, position, viewportSize, inputEventType);
                    break;
                
                case CapturedState _:
                    ProcessCaptured(sourceCamera, position, viewportSize, inputEventType);
                    break;
                
                default:
                    throw new InvalidOperationException($"Unexpected type for {nameof(_state)}: {_state.GetType()}");
            }
        }
        
        private void ProcessNotCaptured(Camera sourceCamera, Vector2 position, Vector2 viewportSize, InputEventType inputEventType)
        {
            var ray = CreateRay(sourceCamera, position, viewportSize);

            // RaycastWithPriority returns null when no collider in the UI3D layers lies on the
            // ray.
            if (RaycastWithPriority(ray) is RaycastHit hit)
            {
                ProcessNotCapturedHit(sourceCamera, position, viewportSize, inputEventType, ray, hit);
            }
            else
            {
                ProcessNotCapturedNotHit(sourceCamera, position, viewportSize, inputEventType);
            }
        }

        private void ProcessNotCapturedHit(Camera sourceCamera, Vector2 position, Vector2 viewportSize, InputEventType inputEventType, Ray ray, RaycastHit hit)
        {
            // This direct cast holds because HandleEvent only calls ProcessNotCaptured after
            // making _state a NotCapturedState.
            var notCapturedState = (NotCapturedState) _state;
            var pointerInfo = CreatePointerInfo(
                sourceCamera, position, viewportSize, ray,
                new HitInfo(
                    hit.transform, hit.collider, hit.point, hit.normal, hit.textureCoord));
            
            var pointerEnterTransform = hit.transform;
            var pointerDownTransform = notCapturedState.pointerDownTransform;

            // 新しいcolliderにヒットした場合
            if (pointerEnterTransform != notCapturedState.previousHit)
            {
                // Exit goes out before enter, and the exit helper returns at once when there was
                // no previous hit. Clearing the pending down means that leaving a transform and
                // coming back cannot produce a click.
                ForEachHandlerSafe<IPointerExit3DHandler>(
                    notCapturedState.previousHit,
                    handler => handler.OnPointerExit3D(pointerInfo));
                
                ForEachHandlerSafe<IPointerEnter3DHandler>(
                    pointerEnterTransform,
                    handler => handler.OnPointerEnter3D(pointerInfo));

                pointerDownTransform = null;
            }

            // After any exit and enter, exactly one of down, up or hover is sent to the hit
            // transform.
            if (inputEventType == InputEventType.Down)
            {
                // If no component implements the handler, or all of them throw, the default
                // CaptureInfo leaves capture off.
                var captureInfo = ForEachHandlerSafe<IPointerDown3DHandler, CaptureInfo>(
                    pointerEnterTransform,
                    (IPointerDown3DHandler handler) =>
                    {
                        handler.OnPointerDown3D(pointerInfo, out var ci);
                        return ci;
                    });

                if (captureInfo.capture)
                {
                    // Both stored positions start at the Down position, so later moves measure
                    // drag distance from here.
                    _state = new CapturedState(pointerEnterTransform, hit.collider, pointerInfo.mousePosition, pointerInfo.mousePosition, false);
                }
                else
                {
                    // Recording the transform as pointerDownTransform makes a later Up on it
                    // produce a click.
                    _state = new NotCapturedState(pointerEnterTransform, pointerEnterTransform);
                }
            }
            else if (inputEventType == InputEventType.Up)
            {
                ForEachHandlerSafe<IPointerUp3DHandler>(
                    pointerEnterTransform,
                    handler => handler.OnPointerUp3D(pointerInfo));
                
                // This compares the stored state, not the local cleared above. Since the stored
                // value is null or previousHit, a click needs the Up to land on the Down's
                // transform with no hit change in between. Here up is sent before click.
                if (notCapturedState.pointerDownTransform == pointerEnterTransform)
                {
                    ForEachHandlerSafe<IPointerClick3DHandler>(
                        pointerEnterTransform,
                        handler => handler.OnPointerClick3D(pointerInfo));
                }

                // Clearing the pending down stops a second Up from clicking again.
                _state = new NotCapturedState(pointerEnterTransform, null);
            }
            else
            {
                ForEachHandlerSafe<IPointerHover3DHandler>(
                    pointerEnterTransform,
                    handler => handler.OnPointerHover3D(pointerInfo));
                    
                // The pending down survives hovers on the same transform, but it is null after a
                // hit change.
                _state = new NotCapturedState(pointerEnterTransform, pointerDownTransform);
            }
        }

        private void ProcessNotCapturedNotHit(Camera sourceCamera, Vector2 position, Vector2 viewportSize, InputEventType inputEventType)
        {
            // This uses as rather than a cast because the null-camera path arrives here from any
            // state. A non-NotCapturedState gives null, so no exit is sent.
            var notCapturedState = _state as NotCapturedState;
            var ray = CreateRay(sourceCamera, position, viewportSize);
            var pointerInfo = CreatePointerInfo(sourceCamera, position, viewportSize, ray, null);

            ForEachHandlerSafe<IPointerExit3DHandler>(notCapturedState?.previousHit, handler => handler.OnPointerExit3D(pointerInfo));

            if (inputEventType == InputEventType.Up)
            {
                // An Up over empty space goes to the UnityEvent listeners instead of to any
                // component.
                InvokePointerClickNotHit3DSafe(pointerInfo);
            }
            
            _state = new NotCapturedState(null, null);
        }
        
        private void ProcessCapturedNotHit(Camera sourceCamera, Vector2 position, Vector2 viewportSize, InputEventType inputEventType)
        {
            // Only HandlePointerExit calls this, and only while CapturedState is current.
            var capturedState = (CapturedState) _state;
            var ray = CreateRay(sourceCamera, position, viewportSize);
            var pointerInfo = CreatePointerInfo(sourceCamera, position, viewportSize, ray, null);
            
            ForEachHandlerSafe<IPointerExit3DHandler>(capturedState?.capturedTransform, handler => handler.OnPointerExit3D(pointerInfo));

            _state = new NotCapturedState(null, null);
        }
        
        private void ProcessCaptured(Camera sourceCamera, Vector2 position, Vector2 viewportSize, InputEventType inputEventType)
        {
            var capturedState = (CapturedState) _state;
            var ray = CreateRay(sourceCamera, position, viewportSize);
            HitInfo? hitInfo = null;
            
            // Only the captured collider is raycast, so colliders in front of it are ignored, and
            // hitInfo stays null when the pointer is off it while events still go to the captured
            // transform. The null checks cover a transform or collider destroyed during capture,
            // which Unity compares equal to null.
            if (capturedState.capturedTransform != null && capturedState.capturedCollider != null &&
                capturedState.capturedCollider.Raycast(ray, out var hit, float.PositiveInfinity))
            {
                hitInfo = new HitInfo(
                    capturedState.capturedTransform, capturedState.capturedCollider, hit.point, hit.normal,
                    hit.textureCoord);
            }
            
            var pointerInfo = CreatePointerInfo(sourceCamera, position, viewportSize, ray, hitInfo);

            // On Up the order is end-drag if a drag began, otherwise click, then up. The new state
            // keeps the captured transform as previousHit, so the next hit elsewhere sends it an
            // exit.
            if (inputEventType == InputEventType.Up)
            {
                if (capturedState.isDragging)
                {
                    ForEachHandlerSafe<IEndDrag3DHandler>(capturedState.capturedTransform, handler => handler.OnEndDrag3D(pointerInfo));
                }
                else
                {
                    ForEachHandlerSafe<IPointerClick3DHandler>(capturedState.capturedTransform, handler => handler.OnPointerClick3D(pointerInfo));
                }
                
                ForEachHandlerSafe<IPointerUp3DHandler>(capturedState.capturedTransform, handler => handler.OnPointerUp3D(pointerInfo));
                
                _state = new NotCapturedState(capturedState.capturedTransform, null);
            }
            else
            {
                // 左クリック位置からマウスがあまり動いていない場合はdragしなかったことにする
                if ((pointerInfo.mousePosition - capturedState.previousMousePosition).magnitude >= Mathf.Epsilon)
                {
                    // Down and Move both land here while captured. After movement since the last
                    // event, an ongoing drag gets OnDrag3D, or a drag begins once distance from
                    // the Down position exceeds dragThreshold. E.g. with Down at (100, 100), (102,
                    // 102) is about 2.83 away and stays a press, while (103, 101) is about 3.16
                    // away and fires OnBeginDrag3D alone, with OnDrag3D from the next movement on.
                    bool isDragging;
                    
                    if (capturedState.isDragging)
                    {
                        ForEachHandlerSafe<IDrag3DHandler>(
                            capturedState.capturedTransform,
                            handler => handler.OnDrag3D(pointerInfo));
                        
                        isDragging = true;
                    }
                    else if ((pointerInfo.mousePosition - capturedState.pointerDownMousePosition).magnitude > dragThreshold)
                    {
                        ForEachHandlerSafe<IBeginDrag3DHandler>(
                            capturedState.capturedTransform,
                            handler => handler.OnBeginDrag3D(pointerInfo));
                        
                        isDragging = true;
                    }
                    else
                    {
                        isDragging = false;
                    }

                    _state = new CapturedState(
                        capturedState.capturedTransform, capturedState.capturedCollider, capturedState.pointerDownMousePosition,
                        pointerInfo.mousePosition, isDragging);
                }
                else
                {
                    // Without movement only the stored position is refreshed, and the drag flag is
                    // kept.
                    _state = new CapturedState(
                        capturedState.capturedTransform, capturedState.capturedCollider, capturedState.pointerDownMousePosition,
                        pointerInfo.mousePosition, capturedState.isDragging);
                }
            }
        }
        
        /// <summary>
        /// The division is per component and gives viewport coordinates, e.g. (400, 300) over (800,
        /// 600) gives (0.5, 0.5), the view centre. With no camera, a default ray is returned only
        /// to fill PointerInfo.
        /// </summary>
        private Ray CreateRay(Camera sourceCamera, Vector2 position, Vector2 viewportSize)
        {
            return sourceCamera == null
                ? default
                : sourceCamera.ViewportPointToRay(position / viewportSize);
        }

        private PointerInfo CreatePointerInfo(Camera sourceCamera, Vector2 position, Vector2 viewportSize, Ray ray, HitInfo? hitInfo)
        {
            return new PointerInfo(
                GetViewProjectionMatrix(sourceCamera, viewportSize),
                viewportSize,
                position,
                ray,
                sourceCamera != null ? sourceCamera.transform.position : Vector3.zero,
                sourceCamera != null ? sourceCamera.transform.rotation : Quaternion.identity,
                hitInfo);
        }
        
        /// <summary>
        /// Rebuilds the projection from the camera's field of view and clip planes, but with the
        /// given viewport's aspect ratio rather than the camera's, e.g. 1920 by 1080 gives about
        /// 1.78. It then multiplies by the view matrix, so the result maps world points to clip
        /// space. A null camera gives identity.
        /// </summary>
        public static Matrix4x4 GetViewProjectionMatrix(Camera camera, Vector2 viewportSize)
        {
            if (camera == null)
            {
                return Matrix4x4.identity;
            }

            var fieldOfView = camera.fieldOfView;
            var aspectRatio = viewportSize.x / viewportSize.y;
            var nearClipPlane = camera.nearClipPlane;
            var farClipPlane = camera.farClipPlane;
            
            return Matrix4x4.Perspective(fieldOfView, aspectRatio, nearClipPlane, farClipPlane) * camera.worldToCameraMatrix;
        }
        
        /// <summary>
        /// Picks the hit with the highest priority and breaks ties by smallest distance, because
        /// RaycastAll returns hits in no set order. E.g. A with priority 0 at distance 5, B with
        /// priority 1 at 10 and C with priority 1 at 7 give C: B replaces A for its higher
        /// priority, and C replaces B for being nearer.
        /// </summary>
        private RaycastHit? RaycastWithPriority(Ray ray)
        {
            var rayCastHits = Physics.RaycastAll(ray, float.PositiveInfinity, _layerInfo.UI3DMask);
            RaycastHit? hit = null;
            var maximumPointerPriority = int.MinValue;
            
            foreach (var rayCastHit in rayCastHits)
            {
                var pointerPriority = rayCastHit.transform.GetComponent<EventSystem3DColliderProperty>()?.priority ?? defaultPriority;
                
                // The kept hit stays when it has higher priority, or equal priority at no greater
                // distance, so on an exact tie the earlier hit wins.
                if (hit.HasValue && maximumPointerPriority >= pointerPriority && (maximumPointerPriority != pointerPriority || hit.Value.distance <= rayCastHit.distance))
                {
                    continue;
                }

                hit = rayCastHit;
                maximumPointerPriority = pointerPriority;
            }
            
            return hit;
        }

        private void InvokePointerClickNotHit3DSafe(PointerInfo pointerInfo)
        {
            try
            {
                OnPointerClickNotHit3D?.Invoke(pointerInfo);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }
        
        /// <summary>
        /// Calls only the first component on the transform, in GetComponents order, that implements
        /// T and returns normally. A throwing handler is logged and the next implementer is tried.
        /// A null transform, such as no previous hit, does nothing.
        /// </summary>
        private static void ForEachHandlerSafe<T>(Transform transform, Action<T> action) where T : class
        {
            if (transform == null)
            {
                return;
            }
            
            foreach (var component in transform.GetComponents<UnityEngine.Component>())
            {
                if (component is T handler)
                {
                    try
                    {
                        action(handler);
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                        continue;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Runs the same search and returns the first non-throwing handler's result, or
        /// default(TResult) when the transform is null or no handler succeeds.
        /// </summary>
        private static TResult ForEachHandlerSafe<T, TResult>(Transform transform, Func<T, TResult> action)
            where T : class
        {
            if (transform == null)
            {
                return default;
            }
            
            foreach (var component in transform.GetComponents<UnityEngine.Component>())
            {
                if (component is T handler)
                {
                    try
                    {
                        return action(handler);
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                        continue;
                    }
                }
            }
            
            return default;
        }
    }
}
