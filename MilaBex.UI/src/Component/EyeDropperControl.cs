/*
 * Eye dropper that, while active, replaces the cursor with a 16 by 16 copy of a given texture and
 * samples the screen pixel under the pointer at the end of each frame. Play starts the sampling
 * coroutine, and Stop destroys both textures, restores the default cursor and raises OnCancelled.
 * Update ends the session on Escape or on a new press over the dropper button, and on a held left
 * button it raises OnTriggered with the last sampled colour before stopping. Losing application
 * focus also stops it.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MilaBex.UI.Component
{ 
    public sealed class EyeDropperControl : MonoBehaviour
    {
        public sealed class TriggeredEvent : UnityEvent<Color> { }
        
        public sealed class CancelledEvent : UnityEvent { }
        
        /// <summary>
        /// 1 by 1 texture into which ReadPixels copies the pixel under the pointer; it is created
        /// in Play and destroyed in Stop.
        /// </summary>
        private Texture2D _bufferTexture;
    
        private Texture2D _cursolTexture;

        private Coroutine _colorUpdateCoroutine;
    
        private RectTransform _eyeDropperButtonTransform;

        /// <summary>
        /// One instance is reused by every loop of the coroutine instead of allocating a new wait
        /// each frame.
        /// </summary>
        private WaitForEndOfFrame _waitForEndOfFrame;

        public bool IsActive { get; private set; } = false;
    
        public Color CurrentColor { get; private set; }
    
        public TriggeredEvent OnTriggered = new TriggeredEvent();
    
        public CancelledEvent OnCancelled = new CancelledEvent();

        public void Play(Texture2D source, RectTransform buttonTransform)
        {
            if(IsActive){return;}
        
            _bufferTexture = new Texture2D(1, 1);
            _cursolTexture = ScaleTexture(
                source,
                16,
                16);
            _eyeDropperButtonTransform = buttonTransform;

            _waitForEndOfFrame = new WaitForEndOfFrame();
            _colorUpdateCoroutine = StartCoroutine(ColorUpdateCoroutine());

            // The cursor hotspot is measured from the texture's top-left, so (0, height) puts the
            // picking point at its bottom-left corner.
            Cursor.SetCursor(_cursolTexture, new Vector2(0, _cursolTexture.height), CursorMode.Auto);
        
            IsActive = true;
        }

        public void Stop()
        {
            if(!IsActive){return;}
        
            Destroy(_bufferTexture);
            _bufferTexture = null;

            Destroy(_cursolTexture);
            _cursolTexture = null;
        
            _eyeDropperButtonTransform = null;

            _waitForEndOfFrame = null;
            StopCoroutine(_colorUpdateCoroutine);
            _colorUpdateCoroutine = null;
        
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);

            IsActive = false;

            // Raised on every stop, including the one right after Trigger in Update.
            OnCancelled.Invoke();
        }

        public void Trigger()
        {
            OnTriggered.Invoke(CurrentColor);
        }

        /// <summary>
        /// Unity message; losing focus stops the session, which also raises OnCancelled.
        /// </summary>
        public void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
            {
                Stop();
            }
        }
    
        private void Update()
        {
            if(!IsActive){return;}
        
            // && binds tighter than ||, so this means a new press inside the button, or Escape
            // held. It is checked before the left-button test, so pressing the button cancels
            // instead of picking a colour.
            if (IsCursorOnIcon() && GetMouseButtonDown() || Input.GetKey(KeyCode.Escape))
            {
                Stop();
                return;
            }
        
            // GetMouseButton is true on every frame the button is held, so a press outside the
            // button picks CurrentColor, the value sampled at the end of an earlier frame.
            if (Input.GetMouseButton(0))
            {
                Trigger();
                Stop();
            }
        }

        private IEnumerator ColorUpdateCoroutine()
        {
            while (true)
            {
                // Waiting until the end of the frame lets ReadPixels read the finished frame.
                yield return _waitForEndOfFrame;
                var mousePosition = GetMousePosition();
                var mouseX = mousePosition.x;
                var mouseY = mousePosition.y;

                // When the pointer is off screen, the previous colour is kept.
                if (mouseX < 0 || mouseX >= Screen.width) continue;
                if (mouseY < 0 || mouseY >= Screen.height) continue;

                // ReadPixels reads from the active render texture, so clearing it makes the read
                // come from the screen, and the previous target is restored afterwards.
                var renderTexture = RenderTexture.active;
                RenderTexture.active = null;

                // E.g. a pointer at (250, 120) copies that single pixel into (0, 0) of the buffer,
                // and Apply uploads it.
                _bufferTexture?.ReadPixels(new Rect(mouseX, mouseY, 1, 1), 0, 0);
                _bufferTexture?.Apply();

                RenderTexture.active = renderTexture;
            
                CurrentColor = _bufferTexture?.GetPixel(0, 0) ?? default(Color);
            }
        }
    
        /// <summary>
        /// The pointer counts as inside when it lies in the button rect scaled by lossyScale and
        /// offset by the button's position, with the lower bounds excluded and the upper bounds
        /// included. E.g. a position of (100, 50), x range -20 to 20 and scale 1 give x in (80,
        /// 120]. A missing or destroyed button stops the session and returns false.
        /// </summary>
        private bool IsCursorOnIcon()
        {
            var position = (Vector3)GetMousePosition();
        
            var buttonTransform = _eyeDropperButtonTransform;
            if (buttonTransform == null)
            {
                Stop();
                return false;
            }
            
            var buttonPosition = buttonTransform?.position ?? Vector3.zero;
            var buttonScale = buttonTransform?.lossyScale ?? Vector3.one;
            var buttonRect = buttonTransform?.rect ?? new Rect();
        
            return buttonPosition.x + buttonRect.xMin * buttonScale.x < position.x &&
                   position.x <= buttonPosition.x + buttonRect.xMax * buttonScale.x &&
                   buttonPosition.y + buttonRect.yMin * buttonScale.y < position.y &&
                   position.y <= buttonPosition.y + buttonRect.yMax * buttonScale.y;
        }

        private Vector2 GetMousePosition()
        {
            // The first touch takes precedence over the mouse.
            return Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
        }

        private bool GetMouseButton()
        {
            if (Input.touchCount > 0)
            {
                var phase = Input.GetTouch(0).phase;

                return phase != TouchPhase.Ended && phase != TouchPhase.Canceled;
            }
            else
            {
                return Input.GetMouseButton(0);
            }
        }

        private bool GetMouseButtonDown()
        {
            // The Began phase of the first touch counts as a press on that frame.
            return Input.touchCount > 0 ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
        }

        /// <summary>
        /// Samples the source bilinearly at (j / width, i / height) from the bottom-left corner,
        /// e.g. column 8 of 16 samples u = 0.5. The result keeps the source's format and has no
        /// mipmaps. GetPixelBilinear needs a readable source texture.
        /// </summary>
        private Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
        {
            var result = new Texture2D(targetWidth, targetHeight, source.format, false);

            for (var i = 0; i < result.height; i++)
            {
                for (var j = 0; j < result.width; j++)
                {
                    var newColor = source.GetPixelBilinear(j / (float)result.width, i / (float)result.height);
                    result.SetPixel(j, i, newColor);
                }
            }
        
            result.Apply();
            return result;
        }
        
        public static EyeDropperControl GetEyeDropperControl()
        {
            // Returns the first loaded active EyeDropperControl, or null when none exists.
            return FindObjectOfType<EyeDropperControl>();
        }

        private Button GetEyedropperButton()
        {
            // Looks under the named UI root for the first RectTransform whose name ends in
            // ColorPickerTransform, and returns the first Button beneath it, or null.
            var colorPickersRect = GameObject.Find("EditorWindow/MainTransform/UIRoot/2DUIRoot")
                .GetComponentsInChildren<RectTransform>()
                .FirstOrDefault(x => x.name.EndsWith("ColorPickerTransform"));
            if (colorPickersRect == null) return null;
            
            return colorPickersRect.GetComponentInChildren<Button>();
        }
        
        public void ShortcutStartToColorPicker()
        {
            if(IsActive){return;}
            
            var button = GetEyedropperButton();
            if (button == null) return;
            // Runs the button's onClick listeners as a press would; this is skipped while active
            // or when no button is found.
            button.onClick.Invoke();
        }
        
        public void ShortcutEndToColorPicker()
        {
            if(!IsActive){return;}
        
            Stop();
        }
    }
}
