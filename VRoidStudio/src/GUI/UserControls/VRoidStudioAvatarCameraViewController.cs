/*
 * Turns pointer input over a UI rect into camera moves. A right drag rotates, a middle drag or a
 * left drag with Shift or Space pans, and scrolling zooms; other input goes to EventSystem3D with
 * the pointer in rect-local coordinates. A press records the start position and the operation,
 * then HandleUpdate applies the movement since the last frame, and a release ends the operation
 * and calls HandleCameraMoved. The virtual Handle methods return whether they used the event, so
 * subclasses can extend them.
 */
using Colorful;
using UnityEngine;
using UnityEngine.EventSystems;
using MilaBex.UI.Component;
using Operation = VRoidStudio.GUI.AvatarEditor.Operation;

namespace VRoidStudio.GUI.UserControls
{
	/**
	 * <summary>
	 * A camera view controller that supports mouse operations.
	 * </summary>
	 */
	internal class VRoidStudioAvatarCameraViewController : VRoidStudioCameraViewController,
		IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IScrollHandler
	{
		/// <summary>
		/// Set on a rotate or pan press and cleared on release; while it is Rotation or Pan,
		/// presses, releases and moves are not passed to EventSystem3D.
		/// </summary>
		private Operation operation = Operation.None;
		/// <summary>
		/// Mouse position of the last applied sample, moved forward every frame so each frame
		/// applies only the new movement.
		/// </summary>
		private Vector2 cursorStartPos;
		/// <summary>
		/// Yaw in x and pitch in y, taken from the camera on a right press and then changed by each
		/// frame's mouse movement.
		/// </summary>
		private Vector2 currentAngles;

		/// <summary>
		/// Looked up on first use from sourceCamera, or else from sourceUnityCamera; while neither
		/// gives a component it stays null and is looked up again on the next access.
		/// </summary>
		protected virtual AvatarCameraPosition cameraPosition
		{
			get
			{
				if (_cameraPosition == null)
				{
					if (sourceCamera != null)
					{
						_cameraPosition = sourceCamera.Transform.GetComponent<AvatarCameraPosition>();
					} else if (sourceUnityCamera != null)
					{
						_cameraPosition = sourceUnityCamera.transform.GetComponent<AvatarCameraPosition>();
					}
				}

				return _cameraPosition;
			}
		}

		protected AvatarCameraPosition _cameraPosition;

		/// <summary>
		/// While false, HandleUpdate skips all mouse handling, so a drag stops moving the camera
		/// once the pointer leaves the rect, even before the button is released.
		/// </summary>
		private bool _mousePointerIsInside = false;
		

		public void OnPointerEnter(PointerEventData data)
		{
			_mousePointerIsInside = true;
			HandlePointerEnter(data);
		}

		protected virtual bool HandlePointerEnter(PointerEventData data)
		{
			if (EventSystem3D != null)
			{
				EventSystem3D.HandlePointerEnter();
			}

			return false;
		}

		public void OnPointerExit(PointerEventData data)
		{
			// Runs before the flag is cleared, so overrides still see the pointer as inside.
			HandlePointerExit(data);
			_mousePointerIsInside = false;
		}

		protected virtual bool HandlePointerExit(PointerEventData data)
		{
			HandleCursorStateChange();

			if (EventSystem3D != null)
			{
				EventSystem3D.HandlePointerExit(InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null);
			}

			return false;
		}

		public void OnPointerDown(PointerEventData data)
		{
			HandlePointerDown(data);
		}

		protected virtual bool HandlePointerDown(PointerEventData data)
		{
			// The right button starts a rotation whatever keys are held, and the press is not
			// forwarded.
			if (data.button == PointerEventData.InputButton.Right)
			{
				cursorStartPos = data.position;
				currentAngles = cameraPosition.GetAngles();
				operation = Operation.Rotation;
				return true;
			}

			if (data.button == PointerEventData.InputButton.Left)
			{
				// A left press with none of these keys falls through and is forwarded as a normal
				// click.
				if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.Space))
				{
					cursorStartPos = data.position;
                    operation = Operation.Pan;
                    return true;
                }
            }
            else if (data.button == PointerEventData.InputButton.Middle)
			{
				cursorStartPos = data.position;
				operation = Operation.Pan;
				return true;
			}

			if (EventSystem3D != null)
			{
				EventSystem3D.HandlePointerDown(InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null, ScreenToLocal(Input.mousePosition), GetViewportSize());
            }

			return false;
		}

		public void OnPointerUp(PointerEventData data)
		{
			HandlePointerUp(data);
		}

		protected virtual bool HandlePointerUp(PointerEventData data)
		{
			if (operation == Operation.Rotation || operation == Operation.Pan)
			{
				operation = Operation.None;
				HandleCameraMoved();
				return true;
			}

			if (EventSystem3D != null)
			{
				EventSystem3D.HandlePointerUp(InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null, ScreenToLocal(Input.mousePosition), GetViewportSize());
            }

			return false;
		}

		public void OnScroll(PointerEventData data)
		{
			HandleScroll(data);
		}

		protected virtual bool HandleScroll(PointerEventData data)
		{
			// Zooming is blocked only during a rotation; it still works during a pan.
			if (operation == Operation.Rotation)
			{
				return false;
			}

			var z = data.scrollDelta.y;
			cameraPosition.Zoom(z);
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

		protected override bool HandleUpdate()
		{
			if (_mousePointerIsInside)
			{
				HandleMouseUpdate();
			}

			return base.HandleUpdate();
		}

		protected virtual bool HandleMouseUpdate()
		{
			if (operation == Operation.Rotation)
			{
				var currentMousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				// A horizontal move changes yaw, and an upward move lowers pitch: from (100,200)
				// to (110,190) gives x += 10 and y += 10.
				currentAngles.x += currentMousePos.x - cursorStartPos.x;
				currentAngles.y += cursorStartPos.y - currentMousePos.y;
				// Pitch stays within 90 degrees of level, stored in the 0..360 range.
				currentAngles.y = ClampAngle(currentAngles.y, -90f, 90f);
				cursorStartPos = currentMousePos;
				cameraPosition.ChangeAngles(currentAngles);
				return true;
			}

			if (operation == Operation.Pan)
			{
				var currentMousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				currentMousePos.x -= cursorStartPos.x;
				currentMousePos.y = cursorStartPos.y - currentMousePos.y;
				// Each pixel of movement pans by 0.002, so a 50 pixel drag pans by 0.1.
				cameraPosition.Pan(currentMousePos * 2e-3f);
				cursorStartPos = Input.mousePosition;
				return true;
			}

			if (EventSystem3D != null)
			{
				var mp = Input.mousePosition;
				EventSystem3D.HandlePointerMove(InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null, ScreenToLocal(mp), GetViewportSize());
            }

			return false;
		}

		/// <summary>
		/// Subtracts the rect's lower-left world corner, treating p and the corners as being in the
		/// same space.
		/// </summary>
		protected Vector2 ScreenToLocal(Vector2 p)
		{
			var corners = new Vector3[4];
			((RectTransform) transform).GetWorldCorners(corners);
			var lowerLeft = (Vector2) corners[0];
			return p - lowerLeft;
		}

		protected Vector2 ScreenToViewport(Vector2 p)
		{
			var corners = new Vector3[4];
			((RectTransform) transform).GetWorldCorners(corners);
			var lowerLeft = (Vector2) corners[0];
			var upperRight = (Vector2) corners[2];
			// Gives (0,0) at the lower-left corner and (1,1) at the upper-right corner of the
			// rect.
			return (p - lowerLeft) / (upperRight - lowerLeft);
		}

		private Vector2 GetViewportSize()
		{
			var corners = new Vector3[4];
			((RectTransform) transform).GetWorldCorners(corners);
			var lowerLeft = (Vector2) corners[0];
			var upperRight = (Vector2) corners[2];
			return upperRight - lowerLeft;
		}

		/// <summary>
		/// Uses sourceUnityCamera if there is one, then the instantiated primary camera, and
		/// returns null when there is no camera.
		/// </summary>
		public Ray? ScreenToWorld(Vector2 p)
		{
			if (sourceUnityCamera != null)
			{
				return sourceUnityCamera.ViewportPointToRay(ScreenToViewport(p));
			}
			else
			{
                var camera = InstantiatedCamera != null ? InstantiatedCamera.PrimaryCamera : null;
				if(camera != null)
				{
					return camera.ViewportPointToRay(ScreenToViewport(p));
				}
			}

			return null;
		}

		/// <summary>
		/// Maps an angle above 180 to its negative form, clamps it, then maps it back to 0..360:
		/// 350 becomes -10, stays, and returns 350; 200 becomes -160, is clamped to -90, and
		/// returns 270.
		/// </summary>
		private static float ClampAngle(float angle, float min, float max)
		{
			angle = angle > 180f ? angle - 360f : angle;
			angle = Mathf.Clamp(angle, min, max);
			return angle < 0f ? angle + 360f : angle;
		}
	}
}
