/*
 * Acts as the top-level view model of the hair editor. It builds the preset selector and three
 * hair material templates and reads hair material colors from the engine through synchronous
 * queries. It writes colors back through a template material command. Each query and command works
 * on the transferable ids of the worn hair types, gathered again on every call. Engine events and
 * category changes cache nothing; they only raise property-change notifications so that bound
 * views re-read the query-backed getters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor;
using MilaBex.Studio.HairEditor.DesignEditor;
using MilaBex.Studio.HairEditor.HairMaterialTemplate;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.TransferableGenerator;
using Color = UnityEngine.Color;
using Context = CyveZo.Editing.Context;

namespace MilaBex.Studio.HairEditor
{
    public sealed class ViewModel : FeatureViewModelBase, ITransferableContentUpdatedEventListener, IBaseContentUpdatedEventListener, IHistoryStatusUpdatedEventListener, ITransferableGroupListUpdatedEventListener
    {
        internal ViewModel(BindableResources resources, GlobalBus globalBus, EditRootScreen.ViewModel editRootScreen, Model model, MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel,
            PresetCategoryModelCollection presetCategories, CustomItemRegistry customItemRegistry)
            : base(resources, globalBus)
        {
            _engine = engine;
            _model = model;
            // The selector and the refresh handler receive weak references to this view model
            // rather than the instance itself. OnChangeSelectedCategory, added next, is an
            // ordinary delegate bound to this instance.
            PresetsSelector = new PresetsSelectorViewModel(globalBus, engine, engineViewModel, new WeakReference<ViewModel>(this), presetCategories, customItemRegistry, editRootScreen, model);
            PresetsSelector.SelectedCategoryUpdate += CreateRefreshHairMaterialTemplateInfoDelegate(new WeakReference<ViewModel>(this));
            PresetsSelector.SelectedCategoryUpdate += OnChangeSelectedCategory;

            IsShowPresets = true;

            // There are exactly three templates; SelectedHairMaterialTemplate falls back to the
            // first of them when the engine's active id matches none.
            HairMaterialTemplates = new[]
            {
                new HairMaterialTemplate.ViewModel(Resources, this, Resources.HairMaterialTemplate0ThumbnailTexture, new HairMaterialTemplateBody("N00/N00_000_Hair_00_HAIR.material", "HairMaterialTemplate.N00.000")),
                new HairMaterialTemplate.ViewModel(Resources, this, Resources.HairMaterialTemplate1ThumbnailTexture, new HairMaterialTemplateBody("N00/N00_000_Hair_01_HAIR.material", "HairMaterialTemplate.N00.001")),
                new HairMaterialTemplate.ViewModel(Resources, this, Resources.HairMaterialTemplate2ThumbnailTexture, new HairMaterialTemplateBody("N00/N00_000_Hair_02_HAIR.material", "HairMaterialTemplate.N00.002"))
            };

            _engine.AddTransferableContentUpdatedEventListener(this);
            _engine.AddBaseContentUpdatedEventListener(this);
            _engine.AddHistoryStatusUpdatedEventListener(this);
            _engine.AddTransferableGroupListUpdatedEventListener(this);
        }

        private static readonly string[] s_allHairTransferableTypesExceptBaseHair = new[]
        {
            "TransferableType.N00.AllHair",
            "TransferableType.N00.HairFront",
            "TransferableType.N00.HairBack",
            "TransferableType.N00.HairTied",
            "TransferableType.N00.HairAhoge",
            "TransferableType.N00.HairHanege",
            "TransferableType.N00.HairSideburns",
        };
        private string[] GetTransferableIds()
        {
            // Types with no worn item resolve to null and are dropped, so the array may be shorter
            // than the type list, or empty when none of these types is present.
            return s_allHairTransferableTypesExceptBaseHair.Select(transferableType => _engine.Context.GetTransferableIdOfType(transferableType)).Where(transferableId => transferableId != null).ToArray();
        }

        public IReadOnlyCollection<HairMaterialTemplate.ViewModel> HairMaterialTemplates { get; }

        public HairMaterialTemplate.ViewModel SelectedHairMaterialTemplate
        {
            get
            {
                // The getter re-queries the engine on every read; the setter discards its value,
                // so assigning this property from a binding changes nothing.
                var materialTemplateId = _engine.Context.ExecuteSyncQuery(new GetActiveHairMaterialTemplateId(GetTransferableIds()));
                return HairMaterialTemplates.FirstOrDefault(hairMaterialTemplate => hairMaterialTemplate.hairMaterialTemplateBody.templateId == materialTemplateId) ?? HairMaterialTemplates.First();
            }
            set { }
        }

        private readonly Color _defaultHairMaterialTemplateColor = global::MilaBex.Studio.Engine.Model.DefaultHairMaterialParameters.OverlayColor;

        public Color HairSetColor
        {
            get
            {
                // A null result means the query found no color, in which case the default overlay
                // color is returned.
                var active = _engine.Context.ExecuteSyncQuery(new GetActiveHairMaterialTemplateColorOrBaseHairColor(GetTransferableIds()));
                return active == null ? _defaultHairMaterialTemplateColor : active.GetValueOrDefault();
            }
            set
            {
                // Approximately equal values are ignored, so no command runs when a binding writes
                // back nearly the same color.
                if (ColorUtil.Approximately(HairSetColor, value))
                {
                    return;
                }

                // Reapplies the selected template with the new color and the current emission
                // color; unlike the other color setters, it passes includeBaseHair: true.
                ApplyMaterialTemplateToSelectedCategoryAndSetBaseHairColor(SelectedHairMaterialTemplate.hairMaterialTemplateBody, value, HairMaterialTemplateEmissionColor);
                OnPropertyChanged();
            }
        }

        public Color HairMaterialTemplateColor
        {
            get
            {
                var active = _engine.Context.ExecuteSyncQuery(new GetActiveHairMaterialTemplateColor(GetTransferableIds()));
                // The query returns an optional pair: the first item is the main color and the
                // second the emission color. With no result, both getters use the engine's default
                // hair material parameters.
                return active == null ? _defaultHairMaterialTemplateColor : active.GetValueOrDefault().Item1;
            }

            set
            {
                if (ColorUtil.Approximately(HairMaterialTemplateColor, value))
                {
                    return;
                }

                // Keeps the current template and emission color, changing only the main color, and
                // leaves base hair out.
                ApplyMaterialTemplateToSelectedCategory(SelectedHairMaterialTemplate.hairMaterialTemplateBody, value, HairMaterialTemplateEmissionColor);
                OnPropertyChanged();
            }
        }

        private readonly Color _defaultHairMaterialTemplateEmissiveColor = global::MilaBex.Studio.Engine.Model.DefaultHairMaterialParameters.EmissionColor;

        public Color HairMaterialTemplateEmissionColor
        {
            get
            {
                var active = _engine.Context.ExecuteSyncQuery(new GetActiveHairMaterialTemplateColor(GetTransferableIds()));
                return active == null ? _defaultHairMaterialTemplateEmissiveColor : active.GetValueOrDefault().Item2;
            }
            set
            {
                if (ColorUtil.Approximately(HairMaterialTemplateEmissionColor, value))
                {
                    return;
                }

                // Mirror of the main-color setter: the main color is read back from the engine, so
                // only the emission color changes.
                ApplyMaterialTemplateToSelectedCategory(SelectedHairMaterialTemplate.hairMaterialTemplateBody, HairMaterialTemplateColor, value);
                OnPropertyChanged();
            }
        }

        private bool _isShowPresets;

        public bool IsShowPresets
        {
            get => _isShowPresets;
            set
            {
                _isShowPresets = value;
                OnPropertyChanged();
            }
        }

        private readonly MilaBex.Studio.Engine.Model _engine;
        
        private readonly Model _model;

        public Model Model => _model;

        public MilaBex.Studio.HairEditor.DesignEditor.ViewModel DesignEditor { get; set; }

        public MilaBex.Studio.HairEditor.BoneEditor.ViewModel BoneEditor { get; set; }

        private PresetsSelectorViewModel _presetsSelector;

        public PresetsSelectorViewModel PresetsSelector
        {
            // Each read also raises a change notification for IsAllHair.
            get
            {
                OnPropertyChanged("IsAllHair");
                return _presetsSelector;
            }
            set => _presetsSelector = value;
        }

        public bool IsHairSet => _presetsSelector.SelectedCategory.TransferableGroupType == "TransferableGroupType.N00.Level0.HairSet";
        public bool IsAllHair => _presetsSelector.SelectedCategory.TransferableGroupType == "TransferableGroupType.N00.Level1.AllHair";
        public bool IsBaseHair => PresetsSelector.SelectedCategory.TransferableGroupType == "TransferableGroupType.N00.Level1.BaseHair";
        /// <summary>
        /// False when the selector or its category is null, when the category is not customizable,
        /// or when it is the base-hair group type.
        /// </summary>
        public bool IsCustomizableNonBaseHair => PresetsSelector?.SelectedCategory?.IsCustomable == true && PresetsSelector?.SelectedCategory?.TransferableGroupType != "TransferableGroupType.N00.Level1.BaseHair";
        public MultiCustomItemSavingModel MultiCustomItemSavingModelNonBaseHair => _model.MultiCustomItemSavingModelNonBaseHair;
        public MultiCustomItemSavingModel MultiCustomItemSavingModelBaseHair => _model.MultiCustomItemSavingModelBaseHair;

        /// <summary>
        /// True only for the base-hair category, and only while a transferable group of that type
        /// exists in the engine context.
        /// </summary>
        public bool CanEnterTextureEditor
        {
            get
            {
                if (_presetsSelector.SelectedCategory == null)
                {
                    return false;
                }

                if (_presetsSelector.SelectedCategory.TransferableGroupType != "TransferableGroupType.N00.Level1.BaseHair")
                {
                    return false;
                }

                if (_engine.Context.GetTransferableGroupIdOfType(_presetsSelector.SelectedCategory.TransferableGroupType) == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Unlike CanEnterTextureEditor, this accepts any selected category that has a group in the
        /// context; it is then true only while that group's texture is reported as not edited.
        /// </summary>
        public bool CanBakeColorToTexture
        {
            get
            {
                if (_presetsSelector.SelectedCategory == null)
                {
                    return false;
                }

                var transferableGroupId = _engine.Context.GetTransferableGroupIdOfType(_presetsSelector.SelectedCategory.TransferableGroupType);
                if (transferableGroupId == null)
                {
                    return false;
                }

                return !_engine.Context.ExecuteSyncQuery(new GetIsTextureInTransferableGroupEditedQuery(transferableGroupId));
            }
        }

        /// <summary>
        /// Recomputed on every read through HasCategorySelectedItem, which queries the context, so
        /// the view refreshes only when the event handlers below announce it.
        /// </summary>
        public bool IsRightPanelActive => HasCategorySelectedItem();

        /// <summary>
        /// Lazily filters the selector's top-level categories to the customizable, non-base-hair
        /// ones that currently have a group in the context; the checks run again each time the
        /// sequence is enumerated.
        /// </summary>
        public IEnumerable<CategoryViewModel> CustomizableNonBaseHairWornCategories
        {
            get
            {
                foreach (var child in PresetsSelector.Categories.Children)
                {
                    if (child.TransferableGroupType == "TransferableGroupType.N00.Level1.BaseHair")
                    {
                        continue;
                    }

                    if (!child.IsCustomable)
                    {
                        continue;
                    }

                    try
                    {
                        var transferableId = _engine.Context.GetTransferableGroupIdOfType(child.TransferableGroupType);
                        if (transferableId == null)
                        {
                            continue;
                        }
                    }
                    catch (Exception e) // Note: 現在選んでいるモデルが持っているアイテムを元に CategoryViewModel を生成しているので不具合抑止のため catch する
                    {
                        Debug.LogException(e);
                        continue;
                    }

                    yield return child;
                }
            }
        }

        /// <summary>
        /// The method is static, so the lambda captures only the weak reference and not the
        /// instance; once the view model is collected, the delegate does nothing.
        /// </summary>
        private static Action CreateRefreshHairMaterialTemplateInfoDelegate(WeakReference<ViewModel> weakHairEditor) => () =>
        {
            if (!weakHairEditor.TryGetTarget(out var hairEditor))
            {
                return;
            }

            hairEditor.RefreshHairMaterialTemplateInfo();
        };

        /// <summary>
        /// Applies a template while keeping the main and emission colors currently read from the
        /// engine.
        /// </summary>
        internal void ApplyMaterialTemplateToSelectedCategory(HairMaterialTemplateBody hairMaterialTemplateBody)
        {
            ApplyMaterialTemplateToSelectedCategory(hairMaterialTemplateBody, HairMaterialTemplateColor, HairMaterialTemplateEmissionColor);
        }

        private void ApplyMaterialTemplateToSelectedCategory(HairMaterialTemplateBody hairMaterialTemplateBody, Color color, Color emissionColor)
        {
            var transferableIds = GetTransferableIds();

            // Base hair is excluded here; the HairSetColor setter uses the variant below, which
            // passes includeBaseHair: true.
            _engine.Context.ExecuteSyncCommand(new SetTemplateMaterialForHairCategoryCommand(transferableIds, hairMaterialTemplateBody, color, emissionColor, "Material", includeBaseHair: false));
        }
        private void ApplyMaterialTemplateToSelectedCategoryAndSetBaseHairColor(HairMaterialTemplateBody hairMaterialTemplateBody, Color color, Color emissionColor)
        {
            var transferableIds = GetTransferableIds();

            _engine.Context.ExecuteSyncCommand(new SetTemplateMaterialForHairCategoryCommand(transferableIds, hairMaterialTemplateBody, color, emissionColor, "Material", includeBaseHair: true));
        }

        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            RefreshHairMaterialTemplateInfo();
        }

        private void RefreshHairMaterialTemplateInfo()
        {
        }

        /// <summary>
        /// Runs whenever the selector's category changes and announces every property derived from
        /// the selected category so that bindings re-read them.
        /// </summary>
        private void OnChangeSelectedCategory()
        {
            OnPropertyChanged(nameof(IsHairSet));
            OnPropertyChanged(nameof(IsAllHair));
            OnPropertyChanged(nameof(IsBaseHair));
            OnPropertyChanged(nameof(IsCustomizableNonBaseHair));
            OnPropertyChanged(nameof(CanEnterTextureEditor));
            OnPropertyChanged(nameof(CanBakeColorToTexture));
            OnPropertyChanged(nameof(IsRightPanelActive));
        }

        public void OnHistoryStatusUpdated()
        {
            // After history changes, only the properties that depend on engine context state are
            // refreshed, not the category-type flags.
            OnPropertyChanged(nameof(CanEnterTextureEditor));
            OnPropertyChanged(nameof(CanBakeColorToTexture));
            OnPropertyChanged(nameof(IsRightPanelActive));
        }

        /// <summary>
        /// カテゴリーが選択されており、装着中のアイテムが存在する場合に true を返す
        /// </summary>
        private bool HasCategorySelectedItem()
        {
            // Reads SelectedPresetCategory, a different member from the SelectedCategory used by
            // the other properties.
            if (PresetsSelector.SelectedPresetCategory is not { } category)
            {
                return false;
            }

            // For the hair-set category, the set counts as having an item when at least one
            // category other than base hair and the hair set itself has a non-empty group id in
            // the context.
            if (category.TransferableGroupType == "TransferableGroupType.N00.Level0.HairSet")
            {
                return PresetsSelector.Categories.Children.Where(x => x.TransferableGroupType != "TransferableGroupType.N00.Level1.BaseHair" && x.TransferableGroupType != "TransferableGroupType.N00.Level0.HairSet").Any(x => !string.IsNullOrEmpty(_engine.Context.GetTransferableGroupIdOfType(x.TransferableGroupType)));
            }

            // Any other category needs its own group id to be non-null and non-empty.
            return !string.IsNullOrEmpty(_engine.Context.GetTransferableGroupIdOfType(category.TransferableGroupType));
        }

        public void OnBaseContentUpdated(Context context)
        {
            // The three color getters query the engine on each read, so announcing them is enough
            // for views to pick up the new base content.
            OnPropertyChanged(nameof(HairSetColor));
            OnPropertyChanged(nameof(HairMaterialTemplateColor));
            OnPropertyChanged(nameof(HairMaterialTemplateEmissionColor));
        }

        public void OnTransferableGroupListUpdated()
        {
            // A changed group list can change which categories are worn, which affects both the
            // right-panel state and the filtered category list.
            OnPropertyChanged(nameof(IsRightPanelActive));
            OnPropertyChanged(nameof(CustomizableNonBaseHairWornCategories));
        }
    }
}
