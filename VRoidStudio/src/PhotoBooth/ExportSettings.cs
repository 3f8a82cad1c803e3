/*
 * Holds the photo booth's export choices for the view layer. Texture compression, atlas resolution
 * and material reduction are each chosen by an index into a list of items, and the matching
 * Current property reads the enum from that list. The material reduction index gates the other
 * choices: while it is above 0, the getters force hair combination on and texture compression to
 * the first item. While it is 0, the atlas index reads as 0. The setters raise change
 * notifications through BindableBase, and the constructor links the mesh and hair bone reduction
 * helpers to the same view model.
 */
using System;
using System.Collections.Generic;
using VRM;
using VRoidStudio.Application;
using VRoidStudio.Exporter;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;
using VRoidStudio.UICulture;

namespace VRoidStudio.PhotoBooth
{
    static class AtlasResolutionExtension
    {
        /// <summary>
        /// Only two values map to a pixel edge length: Resolution_4K gives 4096 and Resolution_2K
        /// gives 2048. Any other value, such as an undefined enum cast, throws ArgumentException
        /// instead of falling back to a default.
        /// </summary>
        internal static int GetValue(this AtlasResolution atlasResolution)
        {
            switch (atlasResolution)
            {
                case AtlasResolution.Resolution_4K:
                    return 4096;
                case AtlasResolution.Resolution_2K:
                    return 2048;
                default:
                    throw new ArgumentException($"Unknown AtlasResolution: {atlasResolution}");
            }
        }
    }

    class ExportSettings : BindableBase
    {
        /// <summary>
        /// Index 0 is the None entry of MaterialReductionModeItems. Manual options show only when
        /// no material reduction is chosen, and atlas options show for High, Medium or Low, so the
        /// two flags are always opposites.
        /// </summary>
        public bool ManualOptimizationOptionsAreVisible => this.MaterialReductionModeIndex == 0;
        public bool AtlasResolutionOptionsAreVisible => this.MaterialReductionModeIndex != 0;

        public MeshReduction MeshReduction { get; private set; }
        public HairBoneReduction hairBoneReduction { get; private set; }

        private bool isEnableHairCombination = true;
        public bool IsEnableHairCombination
        {
            // Any material reduction mode (index above 0) reports combination as enabled, whatever
            // the stored value. The setter still compares against and writes the stored field, so
            // a value set while reduction is active is kept for when the mode returns to None.
            get => this.MaterialReductionModeIndex > 0 || isEnableHairCombination;
            set
            {
                if (this.isEnableHairCombination == value)
                {
                    return;
                }
                this.isEnableHairCombination = value;
                OnPropertyChanged(nameof(IsEnableHairCombination));
            }
        }

        public List<TextureCompressionModeItem> TextureCompressionModeItems { get; } = new List<TextureCompressionModeItem>()
        {
            new TextureCompressionModeItem("TextureCompressionMode.Original", TextureCompressionMode.Original),
            new TextureCompressionModeItem("TextureCompressionMode.Shrinked", TextureCompressionMode.Shrinked)
        };

        private int textureCompressionModeIndex;
        public int TextureCompressionModeIndex
        {
            // With material reduction active, the index reads as 0, the Original item. For
            // example, a stored 1 (Shrinked) with mode index 2 still makes
            // CurrentTextureCompressionMode Original.
            get => MaterialReductionModeIndex > 0 ? 0 : textureCompressionModeIndex;
            set
            {
                if (this.textureCompressionModeIndex == value)
                {
                    return;
                }
                this.textureCompressionModeIndex = value;
                OnPropertyChanged(nameof(TextureCompressionModeIndex));
            }
        }
        /// <summary>
        /// Indexes the list with the effective index from the getter, so a stored index outside
        /// 0..1 makes this throw ArgumentOutOfRangeException.
        /// </summary>
        public TextureCompressionMode CurrentTextureCompressionMode => TextureCompressionModeItems[TextureCompressionModeIndex].TextureCompressionMode;

        public List<AtlasResolutionItem> AtlasResolutionItems { get; } = new List<AtlasResolutionItem>()
        {
            new AtlasResolutionItem("AtlasResolution.FourK", AtlasResolution.Resolution_4K),
            new AtlasResolutionItem("AtlasResolution.TwoK", AtlasResolution.Resolution_2K)
        };

        private int atlasResolutionIndex;
        public int AtlasResolutionIndex
        {
            // Works the other way round from texture compression: the stored atlas index counts
            // only while material reduction is active. With mode None it reads as 0, the 4K item.
            get => MaterialReductionModeIndex > 0 ? atlasResolutionIndex : 0;
            set
            {
                if (this.atlasResolutionIndex == value)
                {
                    return;
                }
                this.atlasResolutionIndex = value;
                OnPropertyChanged(nameof(AtlasResolutionIndex));
            }
        }
        public AtlasResolution CurrentAtlasResolution => AtlasResolutionItems[AtlasResolutionIndex].AtlasResolution;

        public List<MaterialReductionModeItem> MaterialReductionModeItems { get; } = new List<MaterialReductionModeItem>()
        {
            new MaterialReductionModeItem("MaterialReductionMode.None", MaterialReductionMode.None),
            new MaterialReductionModeItem("MaterialReductionMode.High", MaterialReductionMode.High),
            new MaterialReductionModeItem("MaterialReductionMode.Medium", MaterialReductionMode.Medium),
            new MaterialReductionModeItem("MaterialReductionMode.Low", MaterialReductionMode.Low)
        };

        private int _materialReductionModeIndex;
        /// <summary>
        /// Changing the mode also notifies the two visibility flags, because both are computed from
        /// this index and have no setters of their own.
        /// </summary>
        public int MaterialReductionModeIndex
        {
            get => _materialReductionModeIndex;
            set
            {
                if (this._materialReductionModeIndex == value)
                {
                    return;
                }
                this._materialReductionModeIndex = value;
                OnPropertyChanged(nameof(MaterialReductionModeIndex));
                OnPropertyChanged(nameof(ManualOptimizationOptionsAreVisible));
                OnPropertyChanged(nameof(AtlasResolutionOptionsAreVisible));
            }
        }
        /// <summary>
        /// Reads the backing field directly. Positions 0 to 3 hold None, High, Medium and Low.
        /// </summary>
        public MaterialReductionMode CurrentMaterialReductionMode => MaterialReductionModeItems[_materialReductionModeIndex].MaterialReductionMode;

        /// <summary>
        /// Selects the item whose mode equals the argument by writing the backing field, so it
        /// raises none of the property setter's notifications. A mode absent from the list makes
        /// FindIndex store -1.
        /// </summary>
        public void SetMaterialReductionMode(MaterialReductionMode mode)
        {
            this._materialReductionModeIndex = this.MaterialReductionModeItems.FindIndex(x=>x.MaterialReductionMode == mode);
        }

        /// <summary>
        /// Looks up the label of every item in all three lists again, so each TranslatedDisplayName
        /// holds the current lookup result.
        /// </summary>
        public void UpdateTranslatedDisplayName()
        {
            foreach (var atlasResolutionItem in AtlasResolutionItems)
            {
                atlasResolutionItem.UpdateTranslatedDisplayName();
            }

            foreach (var textureCompressionModeItem in TextureCompressionModeItems)
            {
                textureCompressionModeItem.UpdateTranslatedDisplayName();
            }

            foreach (var materialReductionModeItem in MaterialReductionModeItems)
            {
                materialReductionModeItem.UpdateTranslatedDisplayName();
            }
        }

        /// <summary>
        /// Starts from the exporter's default VRM meta, built when the instance is created. The
        /// setter replaces the whole object.
        /// </summary>
        public glTF_VRM_Meta VRMMetaData { get; set; } = VRoidStudioExportUtil.BuildDefaultVRMMetaData();

        /// <summary>
        /// MeshReduction is created first because HairBoneReduction takes it as an argument, and
        /// HairBoneReduction's constructor already snapshots the active model through the view
        /// model.
        /// </summary>
        public ExportSettings(PhotoBoothViewModel photoBoothViewModel)
        {
            MeshReduction = new MeshReduction(photoBoothViewModel);
            hairBoneReduction = new HairBoneReduction(photoBoothViewModel, MeshReduction);
        }

        /// <summary>
        /// List entry that pairs a compression mode with the key for its label. The key is kept so
        /// the label can be looked up again later.
        /// </summary>
        public class TextureCompressionModeItem
        {
            private string displayName;

            public string TranslatedDisplayName { get; private set; }
            public TextureCompressionMode TextureCompressionMode { get; private set; }

            public TextureCompressionModeItem(string displayName, TextureCompressionMode textureCompressionMode)
            {
                // The dictionary is built with the photo booth view model suffix and indexed by
                // the item's key, both here and on each refresh.
                const string viewModelSuffix = "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel";
                SuffixDictionary uiCultureSuffixDictionary = new SuffixDictionary(viewModelSuffix);

                this.displayName = displayName;
                this.TranslatedDisplayName = uiCultureSuffixDictionary[displayName];
                this.TextureCompressionMode = textureCompressionMode;
            }

            public void UpdateTranslatedDisplayName()
            {
                const string viewModelSuffix = "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel";
                SuffixDictionary uiCultureSuffixDictionary = new SuffixDictionary(viewModelSuffix);
                TranslatedDisplayName = uiCultureSuffixDictionary[displayName];
            }
        }

        /// <summary>
        /// Same key-and-lookup pattern as TextureCompressionModeItem, here for an atlas resolution.
        /// </summary>
        public class AtlasResolutionItem
        {
            private string displayName;

            public string TranslatedDisplayName { get; private set; }
            public AtlasResolution AtlasResolution { get; private set; }

            public AtlasResolutionItem(string displayName, AtlasResolution atlasResolution)
            {
                const string viewModelSuffix = "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel";
                SuffixDictionary uiCultureSuffixDictionary = new SuffixDictionary(viewModelSuffix);

                this.displayName = displayName;
                this.TranslatedDisplayName = uiCultureSuffixDictionary[displayName];
                this.AtlasResolution = atlasResolution;
            }

            public void UpdateTranslatedDisplayName()
            {
                const string viewModelSuffix = "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel";
                SuffixDictionary uiCultureSuffixDictionary = new SuffixDictionary(viewModelSuffix);
                TranslatedDisplayName = uiCultureSuffixDictionary[displayName];
            }
        }

        /// <summary>
        /// Same key-and-lookup pattern as TextureCompressionModeItem, here for a material reduction
        /// mode.
        /// </summary>
        public class MaterialReductionModeItem
        {
            private string displayName;

            public string TranslatedDisplayName { get; private set; }
            public MaterialReductionMode MaterialReductionMode { get; private set; }

            public MaterialReductionModeItem(string displayName, MaterialReductionMode materialReductionMode)
            {
                const string viewModelSuffix = "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel";
                SuffixDictionary uiCultureSuffixDictionary = new SuffixDictionary(viewModelSuffix);

                this.displayName = displayName;
                this.TranslatedDisplayName = uiCultureSuffixDictionary[displayName];
                this.MaterialReductionMode = materialReductionMode;
            }

            public void UpdateTranslatedDisplayName()
            {
                const string viewModelSuffix = "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel";
                SuffixDictionary uiCultureSuffixDictionary = new SuffixDictionary(viewModelSuffix);
                TranslatedDisplayName = uiCultureSuffixDictionary[displayName];
            }
        }
    }
}
