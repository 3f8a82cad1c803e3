/*
 * Shows the colour group section title taken from the current message table and opens the colour
 * adjustment help page.
 */
using MilaBex.Studio.TextureEditor.Color.ViewModel;
using MilaBex.UI;
using Xamarin.Forms.Xaml;
using UnityEngine;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class ColorGroupSection : TranslatableRectTransform
    {
        /// <summary>
        /// Raising the change makes bindings re-read SectionName, which fetches the translation
        /// anew on each read.
        /// </summary>
        protected override void TextPropertyChange() => OnPropertyChanged("SectionName");
        
        public string SectionName => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.ColorGroupSection.SectionName;

        public ColorGroupSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The help URL is also looked up from the current message table.
        /// </summary>
        public void OnClickJumpToHelp() => UnityEngine.Application.OpenURL(MilaBex.UI.Messages.Messages.Current.URL.AboutColorAdjust);
    }
}
