/*
 * Holds a bone entry for the accessory editor: an optional humanoid bone and a display name that
 * arrives already translated.
 */
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.AccessoryEditor.InstanceItem.ViewModel
{
    public sealed class BoneViewModel : ViewModelBase
    {
        private readonly Engine.Model _engine;

        public readonly HumanBodyBones? humanBodyBone;

        /// <summary>
        /// Fixed at construction; unlike the other view models here, it is not refreshed when the
        /// language changes.
        /// </summary>
        private readonly string _translatedDisplayName;
        public string TranslatedDisplayName
        {
            get { return _translatedDisplayName; }
        }

        public BoneViewModel(
            BindableResources resources,
            Engine.Model engine,
            HumanBodyBones? humanBodyBone,
            string translatedDisplayName)
            : base(resources)
        {
            _engine = engine;

            this.humanBodyBone = humanBodyBone;
            _translatedDisplayName = translatedDisplayName;
        }
    }
}
