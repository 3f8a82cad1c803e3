using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using MilaBex.Studio;
using VRoidStudio.Application.UserPreferences;
using VRoidStudio.UICulture;

namespace VRoidStudio
{
	/// <summary>
	/// A controller for 2D view of a material in Texture Editor
	/// </summary>
	internal sealed class VRoidStudioTextureEditorImageViewController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IScrollHandler
	{
		/// <summary>
		/// Last pointer position seen while panning; each frame's pan step is the difference from
		/// it.
		/// </summary>
		private Vector2 grabPrevPos = Vector2.zero;
		private Vector2 scrollPosition = Vector2.zero;
		/// <summary>
		/// Zoom factor, kept within 0.1 to 10 by every path that changes it.
		/// </summary>
		private float zoom = 1.0f;

		private bool cursorIsEnabled;
		private bool isGrabMode;
		private MainViewModel _v1;

		/// <summary>
		/// Throws ArgumentNullException when v1 is null, so _v1 is never set to null here.
		/// </summary>
		public void Initialize(MainViewModel v1)
		{
			if (v1 == null)
				throw new System.ArgumentNullException("v1");

			_v1 = v1;
		}

		/// <summary>
		/// Enable mouse cursor
		/// </summary>
		private void EnableCursor()
		{
			cursorIsEnabled = true;
			Cursor.visible = false;
		}

		/// <summary>
		/// Disable mouse cursor
		/// </summary>
		private void DisableCursor()
		{
			cursorIsEnabled = false;
			Cursor.visible = true;
		}

		/// <summary>
		/// Called when the cursor is entered
		/// </summary>
		/// <param name="data">Event Data</param>
		public void OnPointerEnter(PointerEventData data)
		{
			var corners = new Vector3[4];
			((RectTransform)this.transform).GetWorldCorners(corners);

			// Only takes the cursor if no press is in progress or the press began on this view, so
			// a drag started elsewhere keeps its cursor.
			if (data.pointerPress == null || data.pointerPress == gameObject)
			{
				EnableCursor();
			}
		}

		/// <summary>
		/// Called when the cursor is moved out
		/// </summary>
		/// <param name="data">Event Data</param>
		public void OnPointerExit(PointerEventData data)
		{
			var corners = new Vector3[4];
			((RectTransform)this.transform).GetWorldCorners(corners);
			DisableCursor();
		}

		/// <summary>
		/// Called when the button is pressed down
		/// </summary>
		/// <param name="data">Event Data</param>
		public void OnPointerDown(PointerEventData data)
		{
			EnableCursor();
			// Holding either Shift key or Space while pressing starts a pan instead of a normal
			// press.
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) ||
				Input.GetKey(KeyCode.Space))
			{
				isGrabMode = true;
			}
			else
			{
				isGrabMode = false;
			}

			if (isGrabMode)
			{
				// Seeds the pan origin so the first Update delta is measured from the press point,
				// not from a stale position.
				grabPrevPos = data.position;
			}
			else
			{
				var corners = new Vector3[4];
				((RectTransform)this.transform).GetWorldCorners(corners);
			}
		}

		/// <summary>
		/// Called when the button is raised from the pressed state
		/// </summary>
		/// <param name="data">Event Data</param>
		public void OnPointerUp(PointerEventData data)
		{
			if (!isGrabMode)
			{
				var corners = new Vector3[4];
				((RectTransform)this.transform).GetWorldCorners(corners);
			}
			// Grab mode always ends on release, whatever the press did.
			isGrabMode = false;
		}


		public bool IsCurrentView()
		{
			return RectTransformUtility.RectangleContainsScreenPoint(transform as RectTransform, Input.mousePosition);
		}

		/// <summary>
		/// Per frame behaviour
		/// </summary>
		private void Update()
		{
			// Uses the live mouse position, so panning pauses while the pointer is outside the
			// view even if the button is still held.
			if (!IsCurrentView()) return;

			if (isGrabMode)
			{
				var currentPos = (Vector2)Input.mousePosition;
				var delta = currentPos - grabPrevPos;
				// Pan follows the pointer one to one in screen pixels, e.g. a move from (100,100)
				// to (110,95) adds (10,-5).
				scrollPosition += new Vector2(delta.x, delta.y);
				grabPrevPos = currentPos;
				return;
			}

            if (cursorIsEnabled)
            {
				var corners = new Vector3[4];
				((RectTransform)this.transform).GetWorldCorners(corners);
            }
		}

		/// <summary>
		/// Called when the mouse wheel is rotated
		/// </summary>
		/// <param name="data">Event Data</param>
		public void OnScroll(PointerEventData data)
		{
			EnableCursor();
			// Nine wheel units double or halve the zoom: scrollDelta.y = 9 gives zoom * 2, -9
			// gives zoom / 2.
			zoom = Mathf.Clamp(zoom * Mathf.Pow(2f, data.scrollDelta.y / 9f), 0.1f, 10f);
		}

		/// <summary>
		/// Called when the size of the object has changed
		/// </summary>
		private void OnRectTransformDimensionsChange()
		{
            // Layout can change while the object is inactive; skip work until it is enabled.
            if (!isActiveAndEnabled)
            {
	            return;
            }

            var corners = new Vector3[4];
			((RectTransform)this.transform).GetWorldCorners(corners);
		}

        //
        // ShortcutZoomIn
        //
        private void ShortcutZoomIn()
        {
            if (!IsCurrentView()) return;
			// Scales by (1 + deltaTime) per call, so holding the shortcut zooms at a frame-rate
			// independent pace, e.g. 60 frames at 1/60 s grows about 2.7 times per second.
			zoom = Mathf.Clamp(zoom * (1.0f + Time.deltaTime), 0.1f, 10f);
		}


        //
        // ShortcutZoomOut
        //
        private void ShortcutZoomOut()
        {
            if (!IsCurrentView()) return;
			// Divides by the same factor as ShortcutZoomIn, so in and out over equal time cancel
			// out.
			zoom = Mathf.Clamp(zoom / (1.0f + Time.deltaTime), 0.1f, 10f);
		}
	}
}
