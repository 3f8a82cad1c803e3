/*
 * Exposes one blend-shape weight of one transferable group as a bindable, localized property.
 * Reads and writes go straight to the engine context as synchronous queries and commands, and no
 * value is cached. Each weight access first checks that the parameter is still valid. The engine
 * calls this view model back on content updates. Blend-shape updates re-raise the Weight
 * notification so bound controls read it again, and the first callback after the parameter stops
 * being valid unregisters the view model.
 */
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;

namespace MilaBex.Studio.ClothingEditor.InstanceItem.ViewModel
{
    public sealed class BlendShapeViewModel : ViewModelBase, ITransferableContentUpdatedEventListener
    {
        readonly Engine.Model _engine;
        readonly string _transferableGroupId;
        readonly IBlendShapeTransformPath _blendShapePath;
        readonly LocalizedString _name;

        /// <summary>
        /// Falls back to the raw localization key when the current message map has no non-blank
        /// text for it, so a missing translation still shows something.
        /// </summary>
        public string TranslatedDisplayName
        {
            get
            {
                var result = MessagesMap.Current[_name.LocalizationKey];
                if (string.IsNullOrWhiteSpace(result))
                {
                    return _name.LocalizationKey;
                }
                return result;
            }
        }

        /// <summary>
        /// The display name getter reads the current map on every access, so a language switch only
        /// needs to re-raise its notification.
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        /// <summary>
        /// The getter returns 0 and logs a warning when the parameter is invalid; otherwise it asks
        /// the engine each time.
        /// </summary>
        public float Weight
        {
            get
            {
                if (!IsValid)
                {
                    UnityEngine.Debug.LogWarning($"TransferableGroup: {_transferableGroupId}, BlendShapePath: {_blendShapePath} not found");
                    return 0f;
                }

                return _engine.Context.ExecuteSyncQuery(new GetBlendShapeQuery(_transferableGroupId, _blendShapePath));
            }
            set
            {
                // This goes through the Weight getter and so costs one engine query. Writing 0.5
                // when the engine already holds 0.5 issues no command. On an invalid parameter the
                // getter warns once, and the check below warns again.
                if (UnityEngine.Mathf.Approximately(Weight, value))
                {
                    return;
                }

                if (!IsValid)
                {
                    UnityEngine.Debug.LogWarning($"TransferableGroup: {_transferableGroupId}, BlendShapePath: {_blendShapePath} not found");
                    return;
                }

                // Sends a one-entry batch that maps this path to the new weight.
                _engine.Context.ExecuteSyncCommand(new SetBlendShapeTransformParameterCommand(_transferableGroupId, new[] {new System.Collections.Generic.KeyValuePair<IBlendShapeTransformPath, float>(_blendShapePath, value)}));
            }
        }

        /// <summary>
        /// Queried afresh on every read rather than cached, so it follows the group when it is
        /// replaced or removed.
        /// </summary>
        public bool IsValid => _engine.Context.ExecuteSyncQuery(new GetIsParameterValidQuery(_transferableGroupId, _blendShapePath));

        public BlendShapeViewModel(BindableResources resources, Engine.Model engine, string transferableGroupId, IBlendShapeTransformPath blendShapePath, LocalizedString name) : base(resources)
        {
            _engine = engine;
            // The registration lasts until OnTransferableContentUpdated sees the parameter as
            // invalid; nothing else here removes it.
            _engine.AddTransferableContentUpdatedEventListener(this);
            _transferableGroupId = transferableGroupId;
            _blendShapePath = blendShapePath;
            _name = name;
        }

        /// <summary>
        /// transferableId is not compared, so a blend-shape update on any group re-notifies Weight.
        /// </summary>
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!IsValid)
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            if (!type.Match(TransferableContentType.BlendShape))
            {
                return;
            }

            OnPropertyChanged(nameof(Weight));
        }
    }
}
