/*
 * Holds the camera, 3D event system and texture that a 3D view binds to. Each is exposed through a
 * property whose setter stores the value and raises a change notification under that property's
 * name.
 */
using MilaBex.UI;
using MilaBex.UI.Component;
using UnityEngine;
using MilaBex.UI.GenericCamera;
using MultipleRenderTextureCamera = MilaBex.UI.GenericCamera.MultipleRenderTextureCamera;

namespace MilaBex.Studio
{
    public sealed class Common3DViewModel : ViewModelBase
    {
        public MultipleRenderTextureCamera AvatarCamera
        {
            get => _avatarCamera;
            // The setter notifies on every assignment, even when the same camera is set again. The
            // other two properties behave the same way.
            set
            {
                _avatarCamera = value;
                OnPropertyChanged(nameof(AvatarCamera));
            }
        }

        public EventSystem3D EventSystem3D
        {
            get => _eventSystem3d;
            set
            {
                _eventSystem3d = value;
                OnPropertyChanged(nameof(EventSystem3D));
            }
        }

        public Texture Texture
        {
            get => _texture;
            set
            {
                _texture = value;
                OnPropertyChanged(nameof(Texture));
            }
        }

        private MultipleRenderTextureCamera _avatarCamera;
        private EventSystem3D _eventSystem3d;
        private Texture _texture;

        public Common3DViewModel(BindableResources resources) : base(resources)
        {
        }
    }
}
