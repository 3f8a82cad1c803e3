/*
 * Exposes the high/normal preview quality choice as two booleans read from the shared editor
 * preference, so only one is true at a time. Setting either to true stores its quality. Every set
 * then runs UpdateQuality, which asks the avatar camera to rebuild its render texture and notifies
 * both properties so the bound controls stay in step.
 */
using UnityEngine;
using MilaBex.UI;
using MilaBex.UI.EditorOption;

namespace MilaBex.Studio.AccountIcon.SettingDialog.ViewModel
{
    public class PreviewQualitySettingViewModel : ViewModelBase
    {
        private bool _isHigh = true;
        private bool _isNormal;

        /// <summary>
        /// Supplies the avatar camera whose render texture must follow the quality setting.
        /// </summary>
        private Common3DViewModel _common3DViewModel;

        public bool IsHigh
        {
            get
            {
                return EditorOptionManager.Instance.EditorOption.Preference.previewQuality == PreviewQuality.High;
            }
            set
            {
                _isHigh = value;
                if (_isHigh) EditorOptionManager.Instance.EditorOption.Preference.previewQuality = PreviewQuality.High;

                UpdateQuality();
            }
        }

        public bool IsNormal
        {
            get
            {
                return EditorOptionManager.Instance.EditorOption.Preference.previewQuality == PreviewQuality.Normal;
            }
            set
            {
                _isNormal = value;
                // Assigning false does not switch back to High; the stored quality stays as it
                // was.
                if (_isNormal) EditorOptionManager.Instance.EditorOption.Preference.previewQuality = PreviewQuality.Normal;

                UpdateQuality();
            }
        }

        public PreviewQualitySettingViewModel(BindableResources resources, Common3DViewModel common3DViewModel) : base(resources)
        {
            _common3DViewModel = common3DViewModel;
        }

        public void SetHighQuality()
        {
            IsHigh = true;
            OnPropertyChanged(nameof(IsHigh));
        }

        public void SetNormalQuality()
        {
            IsNormal = true;
            OnPropertyChanged(nameof(IsNormal));
        }

        private void UpdateQuality()
        {
            switch (EditorOptionManager.Instance.EditorOption.Preference.previewQuality)
            {
                case PreviewQuality.Normal:
                    EditorOptionManager.Instance.EditorOption.Preference.previewQuality = PreviewQuality.Normal;
                    // Invoked only when a handler is attached to OnRenderTextureUpdate; with none,
                    // the preview is not refreshed.
                    _common3DViewModel.AvatarCamera.OnRenderTextureUpdate?.Invoke();
                    break;
                case PreviewQuality.High:
                    EditorOptionManager.Instance.EditorOption.Preference.previewQuality = PreviewQuality.High;
                    _common3DViewModel.AvatarCamera.OnRenderTextureUpdate?.Invoke();
                    break;
                // Any other stored value is normalised to Normal before the camera refresh, so the
                // preference ends on a known quality.
                default:
                    EditorOptionManager.Instance.EditorOption.Preference.previewQuality = PreviewQuality.Normal;
                    _common3DViewModel.AvatarCamera.OnRenderTextureUpdate?.Invoke();
                    break;
            }
            // Both are raised because changing one option changes the other's getter result.
            OnPropertyChanged(nameof(IsHigh));
            OnPropertyChanged(nameof(IsNormal));
        }
    }
}
