/*
 * Turns pointer events on a UI RectTransform into moves of the AvatarCameraPosition found on the
 * source camera: right drag rotates, middle drag or left drag with Shift or Space pans, and the
 * wheel zooms. _operation is set on pointer down and cleared on pointer up, while HandleUpdate
 * applies the drag each frame from the mouse movement since _cursorStartPos, which it then
 * advances. Events that start no camera move go to EventSystem3D with the pointer in rect-local
 * pixels and the rect's size. Subclasses can override each virtual step, and HandleCameraMoved
 * runs after every finished drag or scroll.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MilaBex.UI.Component
{
    public class AvatarCameraViewController : CameraViewController, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IScrollHandler
    {
        /// <summary>
        /// Looked up lazily, preferring sourceCamera over sourceUnityCamera; a found component is
        /// cached, while a null result is searched again on the next access.
        /// </summary>
        protected virtual AvatarCameraPosition cameraPosition
        {
            get
            {
                if ( _cameraPosition == null )
                {
                    if ( sourceCamera != null )
                    {
                        _cameraPosition = sourceCamera.Transform.GetComponent<AvatarCameraPosition>();
                    }
                    else if ( sourceUnityCamera != null )
                    {
                        _cameraPosition =
                            sourceUnityCamera.transform.GetComponent<AvatarCameraPosition>();
                    }
                }
                return _cameraPosition;
            }
        }

        protected enum Operation
        {
            None,
            Rotation,
            Pan
        }

        /// <summary>
        /// None, or the drag started by the last pointer down; only pointer up resets it.
        /// </summary>
        private Operation _operation;

        /// <summary>
        /// Mouse position at the last applied drag step, so each frame applies only the movement
        /// since then.
        /// </summary>
        private Vector2 _cursorStartPos;
        /// <summary>
        /// Yaw in x and pitch in y, seeded from the camera on right pointer down and accumulated
        /// while dragging.
        /// </summary>
        private Vector2 _currentAngles;

        protected AvatarCameraPosition _cameraPosition;
        /// <summary>
        /// Gates per-frame drag and hover updates; it is set on enter and cleared on exit after the
        /// exit handler runs.
        /// </summary>
        private bool _mousePointerIsInside = false;

        public void OnPointerEnter( PointerEventData data )
        {
            _mousePointerIsInside = true;
            HandlePointerEnter( data );
        }

        protected virtual bool HandlePointerEnter( PointerEventData data )
        {
            if ( EventSystem3D != null )
            {
                EventSystem3D.HandlePointerEnter();
            }
            return false;
        }

        public void OnPointerExit( PointerEventData data )
        {
            HandlePointerExit( data );
            _mousePointerIsInside = false;
        }

        protected virtual bool HandlePointerExit( PointerEventData data )
        {
            HandleCursorStateChange();

            if ( EventSystem3D != null )
            {
                EventSystem3D.HandlePointerExit( InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null );
            }
            return false;
        }

        public void OnPointerDown( PointerEventData data )
        {
            HandlePointerDown( data );
        }

        protected virtual bool HandlePointerDown( PointerEventData data )
        {
            if ( cameraPosition == null )
            {
                return false;
            }

            // Right always starts rotation; a left press without Shift or Space falls through to
            // EventSystem3D.
            if ( data.button == PointerEventData.InputButton.Right )
            {
                _cursorStartPos = data.position;
                _currentAngles = cameraPosition.GetAngles();
                _operation = Operation.Rotation;
                return true;
            }

            if ( data.button == PointerEventData.InputButton.Left )
            {
                if ( Input.GetKey( KeyCode.LeftShift ) || Input.GetKey( KeyCode.RightShift ) || Input.GetKey( KeyCode.Space ) )
                {
                    _cursorStartPos = data.position;
                    _operation = Operation.Pan;
                    return true;
                }
            }
            else if ( data.button == PointerEventData.InputButton.Middle )
            {
                _cursorStartPos = data.position;
                _operation = Operation.Pan;
                return true;
            }

            if ( EventSystem3D != null )
            {
                EventSystem3D.HandlePointerDown( InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null, ScreenToLocal( Input.mousePosition ), GetViewportSize() );
            }
            return false;
        }

        public void OnPointerUp( PointerEventData data )
        {
            HandlePointerUp( data );
        }

        protected virtual bool HandlePointerUp( PointerEventData data )
        {
            // A finished drag reports one HandleCameraMoved and is not forwarded as a 3D pointer
            // up.
            if ( _operation == Operation.Rotation || _operation == Operation.Pan )
            {
                _operation = Operation.None;

                HandleCameraMoved();
                return true;
            }

            if ( EventSystem3D != null )
            {
                EventSystem3D.HandlePointerUp( InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null, ScreenToLocal( Input.mousePosition ), GetViewportSize() );
            }
            return false;
        }

        public void OnScroll( PointerEventData data )
        {
            HandleScroll( data );
        }

        protected virtual bool HandleScroll( PointerEventData data )
        {
            if ( cameraPosition == null )
            {
                return false;
            }

            // Zoom is skipped during a rotation drag but allowed while panning.
            if ( _operation == Operation.Rotation )
            {
                return false;
            }

            // Positive wheel values move the camera closer; CalculateZoomedPosition scales them by
            // 1/9.
            float d = data.scrollDelta.y;
            cameraPosition.Zoom( d );
            HandleCameraMoved();
            return true;
        }

        protected virtual bool HandleCameraMoved()
        {
            return false;
        }

        protected virtual bool HandleCursorStateChange()
        {
            return false;
        }

        /// <summary>
        /// Drags advance only while the pointer is inside. If it leaves mid-drag, _operation stays
        /// set and the drag resumes from the last stored cursor position when the pointer comes
        /// back.
        /// </summary>
        protected override bool HandleUpdate()
        {
            if ( _mousePointerIsInside )
            {
                HandleMouseUpdate();
            }
            return base.HandleUpdate();
        }

        protected virtual bool HandleMouseUpdate()
        {
            if ( cameraPosition == null )
            {
                return false;
            }

            if ( _operation == Operation.Rotation )
            {
                var inputPos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );
                // One degree per pixel: moving the mouse 10 px right adds 10 to yaw, and moving it
                // up lowers the pitch value.
                _currentAngles.x += ( inputPos.x - _cursorStartPos.x );
                _currentAngles.y += ( _cursorStartPos.y - inputPos.y );

                // Keeps pitch within -90..90 degrees, unwrapping the 0..360 form GetAngles
                // returns.
                _currentAngles.y = ClampAngle( _currentAngles.y, -90, 90.0f );

                _cursorStartPos = inputPos;
                cameraPosition.ChangeAngles( _currentAngles );
                return true;
            }
            if ( _operation == Operation.Pan )
            {
                var inputPos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );
                inputPos.x -= _cursorStartPos.x;
                inputPos.y = _cursorStartPos.y - inputPos.y;
                // Pixels scale to world units by 0.002, so a 100 px drag pans 0.2; y is inverted
                // here as in rotation.
                cameraPosition.Pan( inputPos * 0.002f );
                _cursorStartPos = Input.mousePosition;
                return true;
            }

            if ( EventSystem3D != null )
            {
                Vector3 pointerPosition = Input.mousePosition;
                EventSystem3D.HandlePointerMove( InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null, ScreenToLocal( pointerPosition ), GetViewportSize() );
            }

            return false;
        }

        /// <summary>
        /// Subtracts the rect's bottom-left world corner (index 0 of GetWorldCorners) from p,
        /// treating the corner's world x and y as screen pixels; the object must have a
        /// RectTransform.
        /// </summary>
        protected Vector2 ScreenToLocal( Vector2 p )
        {
            var worldCorners = new Vector3[ 4 ];
            ( this.transform as RectTransform ).GetWorldCorners( worldCorners );
            var worldOriginScreenPos = (Vector2)worldCorners[ 0 ];
            return p - worldOriginScreenPos;
        }

        /// <summary>
        /// The top-right corner (index 2) minus the bottom-left gives the rect's width and height
        /// in the same units as ScreenToLocal.
        /// </summary>
        protected Vector2 GetViewportSize()
        {
            var worldCorners = new Vector3[ 4 ];
            ( this.transform as RectTransform ).GetWorldCorners( worldCorners );
            var worldOriginScreenPos = (Vector2)worldCorners[ 0 ];
            return (( Vector2 )worldCorners[ 2 ]) - worldOriginScreenPos;
        }

        /// <summary>
        /// Unwraps angles above 180 to negative values, clamps them, and wraps negatives back into
        /// 0..360. Example with -90..90: 350 becomes -10 and returns 350; 200 becomes -160, clamps
        /// to -90 and returns 270; 100 clamps to 90.
        /// </summary>
        private static float ClampAngle( float angle, float min, float max )
        {
            angle = angle > 180 ? angle - 360 : angle;
            angle = Mathf.Clamp( angle, min, max );
            return ( angle < 0 ) ? ( angle + 360 ) : angle;
        }
    }
}
