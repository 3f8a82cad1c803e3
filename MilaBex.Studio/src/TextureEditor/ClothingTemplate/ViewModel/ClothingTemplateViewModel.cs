/*
 * Presents one clothing template as a section of the texture editor: its display name, its
 * selection state, whether it can be removed or duplicated, and the blend shape parameters the
 * user can edit. Names and validity are read live from the engine through sync queries. Renames
 * are written back as sync commands. Selection is held by the owning texture editor view model,
 * which this class reads and writes. At construction the template builds its parameter list once
 * and registers for history updates. It refreshes its name and duplication flag on each history
 * update until the template stops being valid.
 */
using System;
using System.Linq;
using MilaBex.UI;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.Util;
using CyveZo.Protobuf;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;
using CyveZo.Editing.History.Command;
using CyveZo.Common.TransferableTypes.Path;
using System.Collections.Generic;
using MilaBex.Studio.ModelConfiguration;
using MilaBex.Studio.TextureEditor.Section.ViewModel;

namespace MilaBex.Studio.TextureEditor.ClothingTemplate.ViewModel
{
    public sealed class ClothingTemplateViewModel : SectionViewModelBase, IHistoryStatusUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly bool _isPrimary;
        public readonly string transferableGroupId;
        public readonly string transferableId;
        private readonly SectionViewModelBase[] _childSections;
        private IParameterViewModel[] _parameters;
        public MilaBex.Studio.TextureEditor.ViewModel TextureEditor { get; }

        /// <summary>
        /// Duplication is offered only while the editor is not showing its template-limit message.
        /// </summary>
        public bool IsDuplicationAllowed => !TextureEditor.ShowTemplateLimitExceededMessage;
        public GlobalBus GlobalBus => TextureEditor.GlobalBus;
        public ActionHandler ActionHandler => TextureEditor.actionHandler;

        public override IReadOnlyCollection<SectionViewModelBase> ChildSections => _childSections;
        public override object Key => transferableId;
        public bool IsOptionSelected
        {
            get => TextureEditor.SelectedClothingTemplate == this;
            // Setting true makes this the editor's selection. Setting false clears the selection
            // only when this template is the one selected, so deselecting an unselected template
            // leaves another template's selection intact.
            set
            {
                if (value)
                {
                    TextureEditor.SelectedClothingTemplate = this;
                    return;
                }

                if (TextureEditor.SelectedClothingTemplate == this)
                {
                    TextureEditor.SelectedClothingTemplate = null;
                }
            }
        }
        public IReadOnlyCollection<IParameterViewModel> Parameters => _parameters;
        /// <summary>
        /// Returns an empty LocalizedString once the transferable is invalid, so the name getters
        /// still get a value. Otherwise _isPrimary chooses between the group's display name and the
        /// transferable's own display name.
        /// </summary>
        private LocalizedString GetLocalizedString()
        {
            if (!IsValid)
            {
                return new LocalizedString();
            }
            if (_isPrimary)
            {
                return _engine.Context.ExecuteSyncQuery(new GetTransferableGroupDisplayNameQuery(transferableGroupId));
            }
            else
            {
                return _engine.Context.ExecuteSyncQuery(new GetTransferableDisplayNameQuery(transferableId));
            }
        }
        /// <summary>
        /// True when this template's id matches the id the engine holds for the skin alpha mask
        /// transferable type; the engine is queried on each read.
        /// </summary>
        public bool IsSkinAlphaMask => transferableId == _engine.Context.GetTransferableIdOfType(
            "TransferableType.Common.AdditionalClothingSkinAlphaMask");
        public string TranslatedDisplayName
        {
            // Resolution order is the user-defined name, then the translation of the localization
            // key, then the fallback string. For example, with no user name and an empty or
            // missing translation, the fallback string is shown.
            get
            {
                var localizedString = GetLocalizedString();
                if (localizedString.UserDefinedString != null)
                {
                    return localizedString.UserDefinedString;
                }
                var translatedString =
                    MessagesMap.Current[localizedString.LocalizationKey];
                return !string.IsNullOrEmpty(translatedString)
                ? translatedString : localizedString.FallbackString;
            }
            set
            {
                // Comparing with the displayed name avoids sending a command (and its history
                // entry) when nothing would change.
                if (TranslatedDisplayName == value)
                {
                    return;
                }

                var localizedString = new LocalizedString(GetLocalizedString());
                // Setting UserDefinedString makes the new name win over the translation from then
                // on; the command goes to the group or to the transferable, matching the source
                // GetLocalizedString read from.
                localizedString.UserDefinedString = value;

                if (_isPrimary)
                {
                    _engine.Context.ExecuteSyncCommand(new SetTransferableGroupDisplayNameCommand(
                        transferableGroupId, localizedString));
                }
                else
                {
                    _engine.Context.ExecuteSyncCommand(new SetTransferableDisplayNameCommand(
                        transferableId, localizedString));
                }
            }
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Each assigned value matches what the getter already returns when it comes from the
            // user-defined string or from a non-empty translation, and in those cases the setter
            // sends no command. The explicit notification below then makes bindings re-read the
            // name in the new language.
            var localizedString = GetLocalizedString();
            if (localizedString.UserDefinedString != null)
            {
                TranslatedDisplayName = localizedString.UserDefinedString;
            }
            else
            {
                TranslatedDisplayName = MessagesMap.Current[localizedString.LocalizationKey];
            }
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public IView View { get; set; }

        /// <summary>
        /// Validity is asked of the engine on every read, so it turns false as soon as the
        /// transferable is gone.
        /// </summary>
        public override bool IsValid => _engine.Context.ExecuteSyncQuery(new GetIsTransferableValidQuery(transferableId));

        public bool IsRemovable => _engine.Context.ExecuteSyncQuery(new GetIsClothingTemplateRemovableQuery(transferableId));

        public ClothingTemplateViewModel(
            BindableResources resources, MilaBex.Studio.TextureEditor.ViewModel textureEditor, Engine.Model engine, string transferableGroupId, string transferableId,
            IEnumerable<SectionViewModelBase> childSections, SectionArguments sectionArguments)
        : base(resources)
        {
            TextureEditor = textureEditor;
            _engine = engine;
            this.transferableGroupId = transferableGroupId;
            this.transferableId = transferableId;
            _childSections = childSections.ToArray();
            // The pattern fails when sectionArguments is null or its combined blend shape model
            // map is null; both cases throw, because the parameter list cannot be built without
            // that map.
            if (sectionArguments?.clothingCombinedBlendshapeParameterModels is not { } clothingCombinedBlendshapeParameterModels)
            {
                throw new System.ArgumentException(nameof(sectionArguments));
            }

            // Parameters are built once here. Blend shapes added to or removed from the
            // transferable later are not reflected in this list.
            _parameters = GetBlendShapeParameters(Resources, _engine, transferableGroupId, transferableId, clothingCombinedBlendshapeParameterModels);

            // Registration must follow parameter setup. OnHistoryStatusUpdated unregisters the
            // listener once the template is invalid.
            _engine.AddHistoryStatusUpdatedEventListener(this);
        }

        public void Rename()
        {
            // Does nothing when no view is attached.
            View?.StartEditName();
        }

        public void OnClothingTemplateSelectionStatusChanged()
        {
            OnPropertyChanged(nameof(IsOptionSelected));
        }

        public void OnHistoryStatusUpdated()
        {
            // An invalid template unregisters itself and skips notifications, since its queries
            // would no longer refer to an existing transferable.
            if (!IsValid)
            {
                _engine.RemoveHistoryStatusUpdatedEventListener(this);
                return;
            }

            OnPropertyChanged(nameof(TranslatedDisplayName));
            OnPropertyChanged(nameof(IsDuplicationAllowed));
        }

        /// <summary>
        /// Builds combined parameters first, in the order of the group type's models, then one
        /// single parameter for each remaining blend shape, in query order. Example: with shapes
        /// A+, A- and B and a model pairing A+ with A-, the result is [combined A, B]. If only A+
        /// exists, the pair is skipped and A+ becomes a single parameter. When the group type has
        /// no entry in the map, every blend shape becomes a single parameter.
        /// </summary>
        private static IParameterViewModel[] GetBlendShapeParameters(
           BindableResources resources, Engine.Model engine, string transferableGroupId, string transferableId,
           IReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]> clothingCombinedBlendshapeParameterModels)
        {
            var groupType = engine.Context.GetTypeOfTransferableGroup(transferableGroupId);
            var query = new GetTransferableGroupBlendShapesQuery(transferableGroupId, transferableId);
            var result = engine.Context.ExecuteSyncQuery(query);

            var combinedBlendShapeTransformParameterViewModelTransformPaths = new System.Collections.Generic.HashSet<IBlendShapeTransformPath>();
            var parameterViewModels = new System.Collections.Generic.List<IParameterViewModel>();

            if (clothingCombinedBlendshapeParameterModels.TryGetValue(groupType, out var parameterModels))
            {
                foreach (var parameterModel in parameterModels)
                {
                    // FirstOrDefault takes the first shape whose edit key matches, so only one
                    // shape per key is paired.
                    var positive = result.blendShapes.FirstOrDefault(b => BlendShapeTransformPathUtil.GetBlendShapeEditKey(b.path) == parameterModel.positiveKey);
                    var negative = result.blendShapes.FirstOrDefault(b => BlendShapeTransformPathUtil.GetBlendShapeEditKey(b.path) == parameterModel.negativeKey);

                    // A combined parameter is created only when both halves exist. The constructor
                    // takes the negative path before the positive path.
                    if (positive != null && negative != null)
                    {
                        var parameterViewModel = new CombinedBlendShapeTransformParameterViewModel(
                            resources,
                            engine.Context,
                            groupType,
                            negative.path,
                            positive.path,
                            parameterModel.displayName,
                            parameterModel.translationKey);
                        parameterViewModels.Add(parameterViewModel);
                        // Recording both paths keeps the second loop from adding these shapes
                        // again as single parameters.
                        combinedBlendShapeTransformParameterViewModelTransformPaths.Add(positive.path);
                        combinedBlendShapeTransformParameterViewModelTransformPaths.Add(negative.path);
                    }
                }
            }

            foreach (var blendShape in result.blendShapes)
            {
                if (!combinedBlendShapeTransformParameterViewModelTransformPaths.Contains(blendShape.path))
                {
                    // Single parameters take their translated name at build time and keep the
                    // localization key alongside it.
                    var translatedDisplayName = MessagesMap.Current[blendShape.name.LocalizationKey];
                    var parameterViewModel = new BlendShapeTransformParameterViewModel(
                        resources,
                        engine.Context,
                        groupType,
                        blendShape.path,
                        translatedDisplayName,
                        blendShape.name.LocalizationKey);
                    parameterViewModels.Add(parameterViewModel);
                }
            }

            return parameterViewModels.ToArray();
        }

        /// <summary>
        /// Implemented by the view attached through View so that Rename can start inline name
        /// editing.
        /// </summary>
        public interface IView
        {
            void StartEditName();
        }
    }
}
