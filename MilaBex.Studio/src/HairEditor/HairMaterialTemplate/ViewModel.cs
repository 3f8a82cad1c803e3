/*
 * Wraps one hair material template and its thumbnail for display, and forwards Apply to the hair
 * editor, which applies the template body to the currently selected category.
 */
using UnityEngine;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes.SharedMaterial;

namespace MilaBex.Studio.HairEditor.HairMaterialTemplate
{
    public sealed class ViewModel : ViewModelBase
    {
        private readonly HairEditor.ViewModel _hairEditor;
        /// <summary>
        /// Public field holding the template data that is handed to the hair editor when Apply
        /// runs.
        /// </summary>
        public readonly HairMaterialTemplateBody hairMaterialTemplateBody;

        public Texture2D Thumbnail { get; }

        public ViewModel(BindableResources resources, HairEditor.ViewModel hairEditor, Texture2D thumbnail,
            HairMaterialTemplateBody hairMaterialTemplateBody) : base(resources)
        {
            _hairEditor = hairEditor;
            Thumbnail = thumbnail;
            this.hairMaterialTemplateBody = hairMaterialTemplateBody;
        }

        public void Apply()
        {
            _hairEditor.ApplyMaterialTemplateToSelectedCategory(hairMaterialTemplateBody);
        }
    }
}
