/*
 * Provides the shared base for the texture editor's tree of sections and the factory that builds
 * that tree from query results. Create switches on the section's runtime type and returns the
 * matching view model. It recurses into child sections for clothing templates and top categories,
 * passing the same engine, editor and SectionArguments down every level. Colour groups are turned
 * into parameter view models through CreateParameterViewModel, which recurses for colour
 * sub-groups. Each subclass supplies validity, children and a Key, which callers use to match
 * existing view models against new data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.TextureEditor.Color.ViewModel;
using MilaBex.Studio.TextureEditor.ClothingTemplate.ViewModel;
using MilaBex.Studio.TextureEditor.SubCategory.ViewModel;
using MilaBex.Studio.TextureEditor.Texture.ViewModel;
using MilaBex.Studio.TextureEditor.TopCategory.ViewModel;
using MilaBex.UI;
using CyveZo.Editing.Query.AdvancedEdit;

namespace MilaBex.Studio.TextureEditor.Section.ViewModel
{
    public abstract class SectionViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Passed down the recursive Create calls; only the clothing-template view model receives
        /// it directly.
        /// </summary>
        public sealed class SectionArguments
        {
            public IReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]>
                clothingCombinedBlendshapeParameterModels;
        }

        /// <summary>
        /// Decided by each subclass; for example, a top category is valid only when all its
        /// children are.
        /// </summary>
        public abstract bool IsValid { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            // Raises the change notification on every assignment, even when the value does not
            // change.
            set
            {
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// Sections start expanded.
        /// </summary>
        private bool _isExpanded = true;

        protected SectionViewModelBase(BindableResources resources) : base(resources)
        {
        }

        public abstract IReadOnlyCollection<SectionViewModelBase> ChildSections { get; }

        /// <summary>
        /// Used for identity when reconciling collections, such as SubCategoryViewModel.Apply
        /// comparing with Equals. It should stay stable and comparable across rebuilds of the same
        /// section.
        /// </summary>
        public abstract object Key { get; }

        /// <summary>
        /// Maps one colour definition to its editor by runtime type. A ColorSubGroup nests further
        /// parameters, and any other IColor throws InvalidOperationException.
        /// </summary>
        private static IParameterViewModel CreateParameterViewModel(BindableResources resources,
            Engine.Model engine, IColor c, ColorPaletteViewModel colorPaletteViewModel)
        {
            switch (c)
            {
                case CommonBool commonBool:
                    return new CommonBoolViewModel(resources, engine, commonBool.transferableGroupId,
                        commonBool.elementKey, commonBool.translationKey);
                case CommonColor commonColor:
                    return new CommonColorViewModel(resources, engine, commonColor.transferableGroupId,
                        commonColor.elementKey, commonColor.disableFlagElementKey, commonColor.translationKey,
                        colorPaletteViewModel);
                case BaseColor baseColor:
                    return new BaseColorViewModel(resources, engine, baseColor.colorId,
                        baseColor.disableFlagBoolId, baseColor.translationKey, colorPaletteViewModel);
                case MaterialColor materialColor:
                    return new MaterialColorViewModel(resources, engine, materialColor.materialPath,
                        materialColor.parameterKey, materialColor.disableValueId, materialColor.translationKey,
                        colorPaletteViewModel);
                case MaterialFloat materialFloat:
                    return new MaterialFloatViewModel(resources, engine, materialFloat.materialPath,
                        materialFloat.parameterKey, materialFloat.minValue, materialFloat.maxValue,
                        materialFloat.translationKey);
                case ColorSubGroup subGroup:
                    // The Select is deferred, so nested view models are built only when the
                    // sub-group view model enumerates the sequence. They are built again on each
                    // enumeration.
                    return new SubGroupViewModel(resources, subGroup.translationKey, subGroup.colors.Select((child) =>
                        CreateParameterViewModel(resources, engine, child, colorPaletteViewModel)));
                default:
                    throw new InvalidOperationException($"Unknown {nameof(IColor)}: {c}");
            }
        }


        /// <summary>
        /// An unknown section type throws ArgumentException. Child sections are built by calling
        /// Create again on each childSections entry, so a deep tree recurses once per level.
        /// </summary>
        public static SectionViewModelBase Create(BindableResources resources, TextureEditor.ViewModel textureEditor,
            Engine.Model engine,
            ISection section, SectionArguments sectionArguments)
        {
            switch (section)
            {
                case ColorGroup colorGroup:
                    // Deferred sequence: the parameter view models are created only when
                    // ColorGroupViewModel enumerates vms, all sharing the global colour palette.
                    var vms = colorGroup.colors.Select((c) =>
                        CreateParameterViewModel(resources, engine, c, textureEditor.GlobalBus.ColorPalette));
                    return new ColorGroupViewModel(resources, colorGroup.transferableId, colorGroup.Key,
                        colorGroup.translationKey, vms);
                case CyveZo.Editing.Query.AdvancedEdit.Texture texture:
                    // The section's texturePaths become the texture view model's referring texture
                    // paths.
                    return new TextureViewModel(resources, engine, textureEditor, texture.editableImagePath,
                        texture.translationKey, texture.texturePaths);
                case CyveZo.Editing.Query.AdvancedEdit.ClothingTemplate clothingTemplate:
                    return new ClothingTemplateViewModel(resources,
                        textureEditor,
                        engine, clothingTemplate.transferableGroupId,
                        clothingTemplate.transferableId,
                        clothingTemplate.childSections.Select((c) =>
                            Create(resources, textureEditor, engine, c, sectionArguments)),
                        sectionArguments);
                // TopCategoryViewModel calls ToArray on this sequence, so its children are built
                // right away, while the top category itself is being constructed.
                case CyveZo.Editing.Query.AdvancedEdit.TopCategory textureType:
                    return new TopCategoryViewModel(resources, textureEditor, textureType.Key,
                        textureType.translationKey,
                        textureType.childSections.Select((c) =>
                            Create(resources, textureEditor, engine, c, sectionArguments)));
                default:
                    throw new ArgumentException($"Unknown {nameof(ISection)} {section}");
            }
        }
    }
}
