/*
 * Contract for the photo booth screen's mode switching: photo booth, export, upload and 3D print
 * modes. Upload and print have go-back handling and icon-change events. It also has editor window
 * enter and leave hooks, a lighting reset, a keyboard color-picker flag and 3D print setup.
 */
using System;
using MilaBex.Studio.HubUploadScreen;

namespace MilaBex.Studio.PhotoBoothScreen
{
    public interface IObsoleteLegacyPhotoBoothViewModel
    {
        event Action<string> OnChangeUploadModeGoBackIcon;
        event Action<string> OnChangePrint3DModeGoBackIcon;
        PhotoBooth.ViewModel V1PhotoBooth { get; set; }
        bool IsColorPickerOnByKeyboard { get; set; }
        void SelectPhotoBoothMode();
        void SelectExportMode();
        void SelectUploadMode(HubUploadType hubUploadType);
        void SelectPrint3DMode();
        void OnEditorWindowModeEnter();
        void OnEditorWindowModeLeave();
        void ResetLighting();
        void UploadModeGoBack(HubUploadScreen.ViewModel popScreen);
        void Print3DModeGoBack(Print3DScreen.ViewModel popScreen);
        void InitPrint3D(MilaBex.UI.TranslatableRectTransform translatableRectTransform);
    }
}
