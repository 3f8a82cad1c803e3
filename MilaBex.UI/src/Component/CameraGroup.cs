/*
 * Holds a serialized array of Unity cameras and passes settings on to them. Background color is
 * read from and written to the first camera only. Target texture, orthographic mode, orthographic
 * size and the distance-based size adjustment are applied to every listed camera. The orthographic
 * members also walk GetComponentsInChildren on each listed camera, which includes that camera
 * itself, so a listed camera is handled by the inner loop and then again directly.
 */
#nullable enable
using System.Linq;
using UnityEngine;
using MilaBex.UI.Util;

namespace MilaBex.UI.Component
{
    public sealed class CameraGroup : MonoBehaviour
    {
        [SerializeField]
        private Camera[] _cameras = new Camera[0];

        /// <summary>
        /// Enumerable.First throws InvalidOperationException on an empty array, so backgroundColor
        /// and the targetTexture getter need at least one camera in _cameras.
        /// </summary>
        public Camera PrimaryCamera => _cameras.First();

        public Color backgroundColor
        {
            get => PrimaryCamera.backgroundColor;
            set => PrimaryCamera.backgroundColor = value;
        }

        public RenderTexture targetTexture
        {
            // Reading returns the first camera's texture only, while the setter below assigns the
            // same texture to every camera in the group.
            get { return PrimaryCamera.targetTexture; }
            set
            {
                foreach (var camera in _cameras)
                {
                    camera.targetTexture = value;
                }
            }
        }
        
        internal bool Orthographic
        {
            set
            {
                foreach (var camera in _cameras)
                {
                    // The nested cameras get the same value as their parent, so a camera stack
                    // under each listed camera stays in the same projection mode.
                    foreach (var upperCamera in camera.GetComponentsInChildren<Camera>())
                    {
                        upperCamera.orthographic = value;
                    }
                    
                    camera.orthographic = value;
                }
            }
        }
        
        internal float OrthographicSize
        {
            set
            {
                foreach (var camera in _cameras)
                {
                    foreach (var upperCamera in camera.GetComponentsInChildren<Camera>())
                    {
                        upperCamera.orthographicSize = value;
                    }
                    
                    camera.orthographicSize = value;
                }
            }
        }

        internal void AdjustOrthographicSizeByDistance(float distance)
        {
            foreach (var camera in _cameras)
            {
                foreach (var upperCamera in camera.GetComponentsInChildren<Camera>())
                {
                    upperCamera.AdjustOrthographicSizeByDistance(distance);
                }
                
                camera.AdjustOrthographicSizeByDistance(distance);
            }
        }
    }
}
