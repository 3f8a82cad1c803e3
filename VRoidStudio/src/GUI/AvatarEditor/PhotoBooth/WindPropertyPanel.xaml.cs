/*
 * Sets up the wind settings panel and resets its values through WindViewModel, so BindingContext
 * must be a PhotoBoothViewModel when the reset runs, or the cast throws.
 */
namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// 風の設定パネル
    /// </summary>
    public sealed partial class WindPropertyPanel : Mux.Markup.RectTransform
    {
        public WindPropertyPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 風の設定を初期値に戻す
        /// </summary>
        private void OnResetWindSetting()
        {
            ((PhotoBoothViewModel)BindingContext).WindViewModel.Reset();
        }
    }
}
