/*
 * Exposes one blend shape of a transferable group to the UI as a bindable weight with a localized
 * label. The weight and its validity come from synchronous engine queries keyed by the group id
 * and blend-shape path, and new weights go out as a synchronous command. The constructor
 * subscribes to content updates, and each update either unsubscribes an invalid parameter or
 * re-notifies Weight.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;

namespace MilaBex.Studio.AccessoryEditor.InstanceItem.ViewModel
{
    public sealed class BlendShapeViewModel : ViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly string _transferableGroupId;
        private readonly IBlendShapeTransformPath _blendShapePath;
        private readonly LocalizedString _name;

        public string TranslatedDisplayName
        {
            get
            {
                var translatedDisplayName = MessagesMap.Current[_name.LocalizationKey];

                // The lookup runs on every read, and a missing or whitespace-only translation
                // falls back to the raw localization key instead of an empty label.
                if (string.IsNullOrWhiteSpace(translatedDisplayName))
                {
                    return _name.LocalizationKey;
                }

                return translatedDisplayName;
            }
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public float Weight
        {
            get
            {
                // An invalid parameter reads as 0 without asking the engine for a weight.
                if (!IsValid)
                {
                    return 0f;
                }

                return _engine.Context.ExecuteSyncQuery(
                    new GetBlendShapeQuery(
                        _transferableGroupId,
                        _blendShapePath));
            }
            set
            {
                if (!IsValid)
                {
                    return;
                }

                // Reading Weight here queries the engine; an approximately equal value sends no
                // command, so repeated identical sets are dropped.
                if (Mathf.Approximately(Weight, value))
                {
                    return;
                }

                // The setter raises no change notification itself; the Weight notification comes
                // from OnTransferableContentUpdated.
                _engine.Context.ExecuteSyncCommand(
                    new SetBlendShapeTransformParameterCommand(
                        _transferableGroupId,
                        new[]{
                            new KeyValuePair<IBlendShapeTransformPath, float>(
                                _blendShapePath,
                                value)
                        },
                        needsMarkUpdatedSinceLastRevision: false));
            }
        }

        public bool IsValid
        {
            get
            {
                // Not cached: every read, including those inside Weight and the event handler,
                // runs a fresh query.
                return _engine.Context.ExecuteSyncQuery(
                    new GetIsParameterValidQuery(
                        _transferableGroupId,
                        _blendShapePath));
            }
        }

        private bool _isEditable = true;
        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                _isEditable = value;
                OnPropertyChanged(nameof(IsEditable));
            }
        }

        public BlendShapeViewModel(
            BindableResources resources,
            Engine.Model engine,
            string transferableGroupId,
            IBlendShapeTransformPath blendShapePath,
            LocalizedString name)
            : base(resources)
        {
            _engine = engine;
            // The engine holds this listener until the group reports the parameter invalid or
            // the instance's Remove drops this view model.
            _engine.AddTransferableContentUpdatedEventListener(this);

            _transferableGroupId = transferableGroupId;
            _blendShapePath = blendShapePath;
            _name = name;
        }

        public void OnTransferableContentUpdated(
            string transferableId,
            TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Validity is checked before the content type, so an update of any type can
            // unsubscribe this view model once its parameter is invalid.
            if (!IsValid)
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            // Only blend-shape updates can change the weight.
            if (!type.Match(TransferableContentType.BlendShape))
            {
                return;
            }

            OnPropertyChanged(nameof(Weight));
        }
    }
}
