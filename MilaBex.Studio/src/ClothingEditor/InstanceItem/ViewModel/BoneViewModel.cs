/*
 * Holds one choice in the clothing item's parent bone list: an optional humanoid bone plus its
 * translated display name. A null humanBodyBone makes InstanceItemViewModel send a null parent
 * bone for the part origin.
 */
using MilaBex.UI;

namespace MilaBex.Studio.ClothingEditor.InstanceItem.ViewModel
{
    using UnityEngine;

    public sealed class BoneViewModel : ViewModelBase
    {
        private readonly Engine.Model _engine;
        public readonly HumanBodyBones? humanBodyBone;

        private readonly string _translatedDisplayName;

        public string TranslatedDisplayName => _translatedDisplayName;

        public BoneViewModel(BindableResources resources, Engine.Model engine ,HumanBodyBones? humanBodyBone, string translatedDisplayName) : base(resources)
        {
            _engine = engine;
            this.humanBodyBone = humanBodyBone;
            _translatedDisplayName = translatedDisplayName;
        }
    }
}
