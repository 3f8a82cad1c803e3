/*
 * Moves a camera object around an orbit center that it keeps looking at. Direct calls set the
 * angles, pan the center or change the distance, and RotateAxis starts short coroutine animations
 * to preset views or by fixed orbit steps. _rotationCenter is shared state: ResetPosition sets it
 * from the serialized initial values, Pan shifts it, and every other placement derives the camera
 * position from it and the current distance. One animation runs at a time, guarded by the
 * coroutine handle and the bool together. Zoom and SwitchCameraProjection push the clamped
 * distance into the orthographic size of either the MultipleRenderTextureCamera's groups or the
 * plain Camera that Start found.
 */
using System.Collections;
using UnityEngine;
using MilaBex.UI.Util;

namespace MilaBex.UI.Component
{
    public sealed class AvatarCameraPosition : MonoBehaviour
    {
        /// <summary>
        /// Front, Right and Top animate to a fixed rotation; the Rotate values and Reverse orbit
        /// around _rotationCenter by a signed angle.
        /// </summary>
        public enum CameraRotationMode
        {
            Front,
            Right,
            Top,
            Reverse,
            RotateUp,
            RotateLeft,
            RotateRight,
            RotateDown
        }

        private MultipleRenderTextureCamera _multipleRenderTextureCamera;
        private Camera _unityCamera;

        /// <summary>
        /// Point the camera orbits and faces; Pan moves it and ResetPosition restores it, while
        /// rotation and zoom keep the camera's distance from it.
        /// </summary>
        private Vector3 _rotationCenter;

        // Coroutine
        private Coroutine _currentCameraRotateCoroutine;
        /// <summary>
        /// Set before a rotation coroutine starts and cleared at its end; together with the handle
        /// it makes RotateAxis ignore requests during an animation.
        /// </summary>
        private bool _isRunningCameraRotateCoroutine = false;
        /// <summary>
        /// Durations in seconds, compared against summed Time.deltaTime; preset views and Reverse
        /// take 0.2 s, the single orbit steps 0.07 s.
        /// </summary>
        private const float CameraTransitionMoveTime = 0.2f;
        private const float CameraOrbitMoveTime = 0.07f;
        /// <summary>
        /// Degrees per orbit step; also the angle from straight up below which Reverse switches its
        /// axis.
        /// </summary>
        private const float CameraOrbitAngle = 15.0f;

        [SerializeField]
        private Vector3 _initialPosition = new Vector3(0, 0.8f, 6);

        [SerializeField]
        private Vector3 _initialRotationCenter = new Vector3(0, 1.4f, 0);

        /// <summary>
        /// ResetPosition only touches the transform, so it does not need the component fields
        /// fetched after it; until they are set, the orthographic updates do nothing.
        /// </summary>
        private void Start()
        {
            ResetPosition();
            _multipleRenderTextureCamera = GetComponent<MultipleRenderTextureCamera>();
            _unityCamera = GetComponent<Camera>();
        }

        private void OnDestroy()
        {
            if ( _currentCameraRotateCoroutine != null )
            {
                StopCoroutine( _currentCameraRotateCoroutine );
            }
        }

        /// <summary>
        /// angles.x is yaw about world up and angles.y is pitch, the order GetAngles returns. The
        /// distance to _rotationCenter is kept, and the camera is placed that far behind the center
        /// along the new forward, so it faces the center: with distance 5 and angles (0, 0) it ends
        /// at center + (0, 0, -5) looking along +z.
        /// </summary>
        public void ChangeAngles( Vector2 angles )
        {
            var rot = Quaternion.Euler( angles.y, angles.x, 0 );
            var transform = gameObject.transform;
            transform.rotation = rot;
            transform.position = rot * new Vector3( 0, 0, -( transform.position - _rotationCenter ).magnitude ) + _rotationCenter;
        }

        /// <summary>
        /// Euler angles come back in 0..360, so a pitch of -10 reads as 350; callers that clamp
        /// must unwrap it first, as ClampAngle in the view controller does.
        /// </summary>
        public Vector2 GetAngles()
        {
            var eulerAngles = gameObject.transform.rotation.eulerAngles;
            return new Vector2( eulerAngles.y, eulerAngles.x );
        }

        /// <summary>
        /// The camera is first snapped onto the line behind the current center at its current
        /// distance. Then the center shifts by d.y along the camera's up and by d.x along its left,
        /// because x is negated. The position set here still uses the center from before the shift.
        /// </summary>
        public void Pan( Vector2 d )
        {
            var transform = gameObject.transform;
            transform.position = transform.rotation * new Vector3( 0, 0, -( transform.position - _rotationCenter ).magnitude ) + _rotationCenter;
            _rotationCenter += transform.up * d.y + transform.right * ( -d.x );
        }

        public void Zoom( float d )
        {
            // The distance is measured from the new position, so the orthographic size matches the
            // position set below; in perspective mode only the position changes.
            var zoomedPosition = CalculateZoomedPosition( d );
            var distance = ( zoomedPosition - _rotationCenter ).magnitude;

            UpdateCameraOrthographicSize( distance );
            gameObject.transform.position = zoomedPosition;
        }

        /// <summary>
        /// Moves along the line from the center to the camera: each unit of d shortens the distance
        /// by 1/9, clamped to 0.5..10. Example: distance 6 and d = 1 give 5.89; d = -45 gives 11,
        /// clamped to 10. If the camera sits exactly on the center, the normalized vector is zero
        /// and the result is the center itself.
        /// </summary>
        public Vector3 CalculateZoomedPosition( float d )
        {
            var p = gameObject.transform.position;
            var distance = ( p - _rotationCenter ).magnitude;
            distance = Mathf.Clamp( distance - d / 9.0f, 0.5f, 10.0f );
            return ( p - _rotationCenter ).normalized * distance + _rotationCenter;
        }

        public void ResetPosition()
        {
            _rotationCenter = _initialRotationCenter;
            var camera = transform;
            camera.position = _initialPosition;
            // Points the camera at the initial center; both initial vectors are serialized and can
            // differ from their defaults.
            camera.forward = ( _initialRotationCenter - _initialPosition ).normalized;
        }

        /// <summary>
        /// Front and Right target rotations are built from the initial view direction, with Right
        /// turned -90 degrees about world up; Top uses a fixed downward-facing rotation.
        /// </summary>
        public void RotateAxis(CameraRotationMode cameraRotationMode)
        {
            if ( _currentCameraRotateCoroutine != null || _isRunningCameraRotateCoroutine )
            {
                return;
            }

            // Set before StartCoroutine, because a coroutine that ends before its first yield
            // clears it during that call.
            _isRunningCameraRotateCoroutine = true;
            
            var currentRotation = Quaternion.identity;
            var initialToLookPointQuaternion = Quaternion.LookRotation( _initialRotationCenter - _initialPosition );
            switch ( cameraRotationMode )
            {
                case CameraRotationMode.Front:
                    currentRotation = Quaternion.identity * initialToLookPointQuaternion;
                    _currentCameraRotateCoroutine = StartCoroutine( CameraRotateCoroutine( ( new Vector3( 0, 0.8f, 6 ), currentRotation ) ) );
                    break;

                case CameraRotationMode.Right:
                    currentRotation = Quaternion.Euler( new Vector3( 0, -90, 0 ) ) * initialToLookPointQuaternion;
                    _currentCameraRotateCoroutine = StartCoroutine( CameraRotateCoroutine( ( new Vector3( -6, 0.8f, 0 ), currentRotation ) ) );
                    break;

                case CameraRotationMode.Top:
                    _currentCameraRotateCoroutine = StartCoroutine( CameraRotateCoroutine( ( new Vector3( 0, 6, 0 ), Quaternion.Euler( new Vector3( 90, -180, 0 ) ) ) ) );
                    break;

                case CameraRotationMode.RotateUp:
                case CameraRotationMode.RotateLeft:
                    _currentCameraRotateCoroutine = StartCoroutine( CameraOrbitCoroutine( cameraRotationMode, CameraOrbitAngle ) );
                    break;

                case CameraRotationMode.RotateRight:
                case CameraRotationMode.RotateDown:
                    // RotateRight and RotateDown orbit by -15 degrees, RotateUp and RotateLeft by
                    // +15; Reverse turns 180 degrees.
                    _currentCameraRotateCoroutine = StartCoroutine( CameraOrbitCoroutine( cameraRotationMode, CameraOrbitAngle * -1 ) );
                    break;

                case CameraRotationMode.Reverse:
                    _currentCameraRotateCoroutine = StartCoroutine( CameraOrbitCoroutine( cameraRotationMode, 180 ) );
                    break;
            }

            if ( !_isRunningCameraRotateCoroutine )
            {
                _currentCameraRotateCoroutine = null;
            }
        }

        /// <summary>
        /// Toggles between perspective and orthographic. The size is set from the clamped distance
        /// before the switch, so orthographic mode starts at a size matching the current zoom. With
        /// several camera groups, each one overwrites _currentOrthographicSize, so the last group's
        /// size is kept, and the stored status is flipped once after the loop.
        /// </summary>
        public void SwitchCameraProjection()
        {
            float distance = CalculateDistance();
            if ( _multipleRenderTextureCamera != null )
            {
                var orthographic = _multipleRenderTextureCamera._currentOrthographicStatus;
                foreach ( var cameraGroup in _multipleRenderTextureCamera.InstantiatedCameras.Keys )
                {
                    cameraGroup.AdjustOrthographicSizeByDistance( distance );
                    cameraGroup.Orthographic = !orthographic;
                    _multipleRenderTextureCamera._currentOrthographicSize = cameraGroup.PrimaryCamera.orthographicSize;
                }
                _multipleRenderTextureCamera._currentOrthographicStatus = !orthographic;
            }
            else if ( _unityCamera != null )
            {
                _unityCamera.AdjustOrthographicSizeByDistance( distance );
                _unityCamera.orthographic = !_unityCamera.orthographic;
            }
        }

        /// <summary>
        /// The center is copied at start, so a Pan during the animation does not move the pivot.
        /// Each frame rotates by anglePerTime * deltaTime around that point, and the last frame's
        /// step is trimmed so the total equals angle: with 0.07 s and three 0.03 s frames, the
        /// third step uses 0.01 s.
        /// </summary>
        private IEnumerator CameraOrbitCoroutine(CameraRotationMode cameraRotationMode, float angle)
        {
            var targetCamera = gameObject;
            var point = _rotationCenter;
            float moveTime = ( cameraRotationMode == CameraRotationMode.Reverse ) ? CameraTransitionMoveTime : CameraOrbitMoveTime;
            float pastTime = 0.0f;
            float anglePerTime = angle / moveTime;
            var toPointVector = point - targetCamera.transform.position;
            // Up and Down turn about the axis perpendicular to the camera's up and its direction
            // to the center, Left and Right about world up. Reverse turns about the camera's up,
            // or about world right when forward is within 15 degrees of straight up or down.
            Vector3 axis = cameraRotationMode switch
            {
                CameraRotationMode.RotateUp or
                CameraRotationMode.RotateDown => Vector3.Cross( targetCamera.transform.up, toPointVector ),
                CameraRotationMode.RotateLeft or
                CameraRotationMode.RotateRight => Vector3.up,
                CameraRotationMode.Reverse when
                    Vector3.Angle( transform.forward, Vector3.up ) > 165 ||
                    Vector3.Angle( transform.forward, Vector3.up ) < CameraOrbitAngle => Vector3.right,
                CameraRotationMode.Reverse => targetCamera.transform.up.normalized,
                CameraRotationMode.Front or
                CameraRotationMode.Right or
                CameraRotationMode.Top => Vector3.up,
                _ => Vector3.up
            };

            while ( pastTime < moveTime )
            {
                pastTime += Time.deltaTime;
                float deltaTime = Time.deltaTime;
                if ( pastTime > moveTime )
                {
                    deltaTime -= ( pastTime - moveTime );
                }
                if ( cameraRotationMode == CameraRotationMode.RotateUp
                    || cameraRotationMode == CameraRotationMode.RotateDown )
                {
                    // Adds the signed step to the current angle between forward and world up,
                    // which Vector3.Angle gives in 0..180; a step that would leave that range ends
                    // the orbit early without being applied.
                    float afterRotationAngle =
                        Vector3.Angle( transform.forward, Vector3.up ) + anglePerTime * deltaTime;
                    if ( afterRotationAngle > 180 || afterRotationAngle < 0 )
                    {
                        break;
                    }
                }

                targetCamera.transform.RotateAround( point, axis, anglePerTime * deltaTime );
                yield return null;
            }

            // Both guards are cleared here, when the loop ends or breaks; a break before the first
            // yield ends the coroutine inside StartCoroutine, so RotateAxis clears the handle it
            // stores afterwards. A coroutine stopped in OnDestroy never clears them.
            _currentCameraRotateCoroutine = null;
            _isRunningCameraRotateCoroutine = false;
        }

        /// <summary>
        /// Interpolates over 0.2 s from the starting pose to the target rotation and to the point
        /// at the current distance behind the center along it. The position moves in a straight
        /// line, so the distance to the center can dip mid-move. The loop's fraction starts at 0
        /// and stays below 1, so the final SetPositionAndRotation lands exactly on the goal.
        /// </summary>
        private IEnumerator CameraRotateCoroutine((Vector3 moveVector, Quaternion moveRotationQuaternion) moveTarget)
        {
            float pastTime = 0;
            var cameraTransform = gameObject.transform;
            var camPosition = cameraTransform.position;
            var camRotation = cameraTransform.rotation;

            var goalPosition = moveTarget.moveRotationQuaternion * new Vector3( 0, 0, -( transform.position - _rotationCenter ).magnitude ) + _rotationCenter;

            while ( pastTime < CameraTransitionMoveTime )
            {
                var movePosition = Vector3.Lerp( camPosition, goalPosition, pastTime / CameraTransitionMoveTime );
                var moveRotation = Quaternion.Lerp( camRotation, moveTarget.moveRotationQuaternion, pastTime / CameraTransitionMoveTime );

                cameraTransform.SetPositionAndRotation( movePosition, moveRotation );
                pastTime += Time.deltaTime;
                yield return null;
            }

            cameraTransform.SetPositionAndRotation( goalPosition, moveTarget.moveRotationQuaternion );

            _currentCameraRotateCoroutine = null;
            _isRunningCameraRotateCoroutine = false;
        }

        /// <summary>
        /// Uses the same 0.5..10 range as CalculateZoomedPosition, so projection switches size the
        /// view for a distance zoom can produce.
        /// </summary>
        private float CalculateDistance()
        {
            var p = gameObject.transform.position;
            var distance = ( p - _rotationCenter ).magnitude;
            return Mathf.Clamp( distance, 0.5f, 10.0f );
        }

        /// <summary>
        /// Only groups already orthographic are resized, but every group writes its size into
        /// _currentOrthographicSize, leaving the last one's. A plain Camera is resized only when it
        /// is orthographic.
        /// </summary>
        private void UpdateCameraOrthographicSize( float distance )
        {
            if ( _multipleRenderTextureCamera != null )
            {
                foreach ( var cameraGroup in _multipleRenderTextureCamera.InstantiatedCameras.Keys )
                {
                    if ( cameraGroup.PrimaryCamera.orthographic )
                    {
                        cameraGroup.AdjustOrthographicSizeByDistance( distance );
                    }
                    _multipleRenderTextureCamera._currentOrthographicSize = cameraGroup.PrimaryCamera.orthographicSize;
                }
            }
            else if ( _unityCamera != null && _unityCamera.orthographic )
            {
                _unityCamera.AdjustOrthographicSizeByDistance( distance );
            }
        }
    }
}
