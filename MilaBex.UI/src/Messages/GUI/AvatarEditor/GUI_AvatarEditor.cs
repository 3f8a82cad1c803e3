/*
 * Holds a fixed tree of text values for the avatar editor's screens, panels and view models. Each
 * type is a sealed class whose get-only properties are set once, by its constructor. Some
 * properties hold child objects rather than strings, so a caller reads a leaf by walking down the
 * tree, for example
 * AvatarEditor.TextureEditor.TextureEditorViewModel.LayerCompositionMode.Multiply. Construction
 * goes from the bottom up: every leaf object must exist before the parent that receives it through
 * its constructor. Nothing here checks, changes or formats a value; each string is returned
 * exactly as it was passed in, null included.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor {
    /// <summary>
    /// Root of the tree. It holds one child object per editor area plus one plain string. It is
    /// sealed and every property is get-only, so after construction its references cannot be
    /// swapped; a different set of texts needs a whole new instance.
    /// </summary>
    public sealed class AvatarEditor {
        /// <summary>
        /// Each type name is written out in full because every child class shares its name with the
        /// last segment of its own namespace. Inside MilaBex.UI.Messages.GUI.AvatarEditor, a bare
        /// AccessoryBoneEditorScreen would resolve to the namespace of that name, not the class,
        /// and the declaration would not compile.
        /// </summary>
        public MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryBoneEditorScreen.AccessoryBoneEditorScreen
            AccessoryBoneEditorScreen { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryDesignEditorScreen.AccessoryDesignEditorScreen
            AccessoryDesignEditorScreen { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditor AccessoryEditor { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.BodyEditor.BodyEditor BodyEditor { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditor ClothingEditor { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.Common.Common Common { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.EditorWindowViewModel.EditorWindowViewModel EditorWindowViewModel
            { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FaceEditor FaceEditor { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.GeneralEditor GeneralEditor { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.HairBoneEditorScreenTransform.HairBoneEditorScreenTransform
            HairBoneEditorScreenTransform { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.HairDesignEditorScreenTransform.HairDesignEditorScreenTransform
            HairDesignEditorScreenTransform { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditor HairEditor { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.HubUploadScreenTransform.HubUploadScreenTransform
            HubUploadScreenTransform { get; }
        /// <summary>
        /// Mirror is the only direct string at this level; every other property here is a child
        /// object. Code reads it straight off the root, without going through a child.
        /// </summary>
        public string Mirror { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBooth PhotoBooth { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.Print3DScreenTransform.Print3DScreenTransform
            Print3DScreenTransform { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditor TextureEditor { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.TextureEditorScreenTransform
            TextureEditorScreenTransform { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.VRMExportScreenTransform.VRMExportScreenTransform
            VRMExportScreenTransform { get; }
        /// <summary>
        /// The constructor is positional, with 19 parameters: 18 child objects and the string
        /// Mirror. Every parameter has a distinct type, so passing arguments in the wrong order is
        /// a compile error rather than a silent mix-up. Nothing rejects null arguments; a null
        /// child is stored as is and fails only when a caller tries to read through it.
        /// </summary>
        public AvatarEditor(MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryBoneEditorScreen.AccessoryBoneEditorScreen
            AccessoryBoneEditorScreen, MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryDesignEditorScreen.AccessoryDesignEditorScreen
            AccessoryDesignEditorScreen, MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditor
            AccessoryEditor, MilaBex.UI.Messages.GUI.AvatarEditor.BodyEditor.BodyEditor BodyEditor, MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditor
            ClothingEditor, MilaBex.UI.Messages.GUI.AvatarEditor.Common.Common Common, MilaBex.UI.Messages.GUI.AvatarEditor.EditorWindowViewModel.EditorWindowViewModel
            EditorWindowViewModel, MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FaceEditor
            FaceEditor, MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.GeneralEditor
            GeneralEditor, MilaBex.UI.Messages.GUI.AvatarEditor.HairBoneEditorScreenTransform.HairBoneEditorScreenTransform
            HairBoneEditorScreenTransform, MilaBex.UI.Messages.GUI.AvatarEditor.HairDesignEditorScreenTransform.HairDesignEditorScreenTransform
            HairDesignEditorScreenTransform, MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditor
            HairEditor, MilaBex.UI.Messages.GUI.AvatarEditor.HubUploadScreenTransform.HubUploadScreenTransform
            HubUploadScreenTransform, string Mirror, MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBooth
            PhotoBooth, MilaBex.UI.Messages.GUI.AvatarEditor.Print3DScreenTransform.Print3DScreenTransform
            Print3DScreenTransform, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditor
            TextureEditor, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.TextureEditorScreenTransform
            TextureEditorScreenTransform, MilaBex.UI.Messages.GUI.AvatarEditor.VRMExportScreenTransform.VRMExportScreenTransform
            VRMExportScreenTransform) {
            // The this. prefix is needed because each parameter has the same name as the property
            // it fills. Without it, the line would assign the parameter to itself and leave the
            // property at null. Every constructor in this file follows this pattern.
            this.AccessoryBoneEditorScreen = AccessoryBoneEditorScreen;
            this.AccessoryDesignEditorScreen = AccessoryDesignEditorScreen;
            this.AccessoryEditor = AccessoryEditor;
            this.BodyEditor = BodyEditor;
            this.ClothingEditor = ClothingEditor;
            this.Common = Common;
            this.EditorWindowViewModel = EditorWindowViewModel;
            this.FaceEditor = FaceEditor;
            this.GeneralEditor = GeneralEditor;
            this.HairBoneEditorScreenTransform = HairBoneEditorScreenTransform;
            this.HairDesignEditorScreenTransform = HairDesignEditorScreenTransform;
            this.HairEditor = HairEditor;
            this.HubUploadScreenTransform = HubUploadScreenTransform;
            // Mirror is assigned the same way as the object-typed properties around it. Its string
            // value is stored by reference, exactly as passed in.
            this.Mirror = Mirror;
            this.PhotoBooth = PhotoBooth;
            this.Print3DScreenTransform = Print3DScreenTransform;
            this.TextureEditor = TextureEditor;
            this.TextureEditorScreenTransform = TextureEditorScreenTransform;
            this.VRMExportScreenTransform = VRMExportScreenTransform;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.VRMExportScreenTransform {
    /// <summary>
    /// A leaf holder with a single Title string. Print3DScreenTransform and several other screen
    /// types have the same shape, but they are separate types, so one cannot be passed where
    /// another is expected.
    /// </summary>
    public sealed class VRMExportScreenTransform {
        public string Title { get; }
        public VRMExportScreenTransform(string Title) {
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform {
    /// <summary>
    /// Groups two child objects, one per mode, with the screen's own Title. Each mode object
    /// carries its own Title, so this screen has three separate title strings, reached through
    /// different paths.
    /// </summary>
    public sealed class TextureEditorScreenTransform {
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.MaterialMode.MaterialMode
            MaterialMode { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.TextureMode.TextureMode
            TextureMode { get; }
        public string Title { get; }
        /// <summary>
        /// Parameters come in the order MaterialMode, TextureMode, Title. The two mode types are
        /// distinct classes, so swapping them fails to compile even though each holds only a Title.
        /// </summary>
        public TextureEditorScreenTransform(MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.MaterialMode.MaterialMode
            MaterialMode, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.TextureMode.TextureMode
            TextureMode, string Title) {
            this.MaterialMode = MaterialMode;
            this.TextureMode = TextureMode;
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.TextureMode {
    /// <summary>
    /// Holds the title for the texture mode of TextureEditorScreenTransform. The instance is
    /// reached only through that parent's TextureMode property.
    /// </summary>
    public sealed class TextureMode {
        public string Title { get; }
        public TextureMode(string Title) {
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditorScreenTransform.MaterialMode {
    /// <summary>
    /// Same shape as TextureMode. It is kept as its own type, so the parent's two mode slots cannot
    /// be filled the wrong way round.
    /// </summary>
    public sealed class MaterialMode {
        public string Title { get; }
        public MaterialMode(string Title) {
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor {
    /// <summary>
    /// Aggregates the eleven parts of the texture editor. Some are single-string leaves and some,
    /// like TextureEditorViewModel, are large subtrees; callers walk through this object to reach
    /// any of them.
    /// </summary>
    public sealed class TextureEditor {
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ColorGroupSection.ColorGroupSection
            ColorGroupSection { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ColorSelector.ColorSelector ColorSelector
            { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel.ParameterConfigPanel
            ParameterConfigPanel { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.SizeSpaceItem.SizeSpaceItem SizeSpaceItem
            { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.SketchUniversalCommandUtils.SketchUniversalCommandUtils
            SketchUniversalCommandUtils { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorDevInitializer.TextureEditorDevInitializer
            TextureEditorDevInitializer { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorLayerPanel.TextureEditorLayerPanel
            TextureEditorLayerPanel { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorPanel.TextureEditorPanel
            TextureEditorPanel { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorTexturePanel.TextureEditorTexturePanel
            TextureEditorTexturePanel { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.TextureEditorViewModel
            TextureEditorViewModel { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureSection.TextureSection TextureSection
            { get; }
        /// <summary>
        /// All eleven parameters have different types, so the compiler enforces their order. As at
        /// the root, a null child is accepted and stored without complaint.
        /// </summary>
        public TextureEditor(MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ColorGroupSection.ColorGroupSection
            ColorGroupSection, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ColorSelector.ColorSelector
            ColorSelector, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel.ParameterConfigPanel
            ParameterConfigPanel, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.SizeSpaceItem.SizeSpaceItem
            SizeSpaceItem, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.SketchUniversalCommandUtils.SketchUniversalCommandUtils
            SketchUniversalCommandUtils, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorDevInitializer.TextureEditorDevInitializer
            TextureEditorDevInitializer, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorLayerPanel.TextureEditorLayerPanel
            TextureEditorLayerPanel, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorPanel.TextureEditorPanel
            TextureEditorPanel, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorTexturePanel.TextureEditorTexturePanel
            TextureEditorTexturePanel, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.TextureEditorViewModel
            TextureEditorViewModel, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureSection.TextureSection
            TextureSection) {
            this.ColorGroupSection = ColorGroupSection;
            this.ColorSelector = ColorSelector;
            this.ParameterConfigPanel = ParameterConfigPanel;
            this.SizeSpaceItem = SizeSpaceItem;
            this.SketchUniversalCommandUtils = SketchUniversalCommandUtils;
            this.TextureEditorDevInitializer = TextureEditorDevInitializer;
            this.TextureEditorLayerPanel = TextureEditorLayerPanel;
            this.TextureEditorPanel = TextureEditorPanel;
            this.TextureEditorTexturePanel = TextureEditorTexturePanel;
            this.TextureEditorViewModel = TextureEditorViewModel;
            this.TextureSection = TextureSection;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureSection {
    /// <summary>
    /// Holds a single SectionName. ColorGroupSection has the identical shape, but the two types are
    /// separate and not interchangeable.
    /// </summary>
    public sealed class TextureSection {
        public string SectionName { get; }
        public TextureSection(string SectionName) {
            this.SectionName = SectionName;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel {
    /// <summary>
    /// The largest holder in the tree: 30 plain strings plus three child objects (ClothingTemplate,
    /// LayerCompositionMode, SubCategory) that group related labels.
    /// </summary>
    public sealed class TextureEditorViewModel {
        public string BrushColor { get; }
        public string BrushOpacity { get; }
        public string BrushParameters { get; }
        public string BrushProperties { get; }
        public string BrushType { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.ClothingTemplate
            ClothingTemplate { get; }
        public string ColorConfig { get; }
        public string CompositionMode { get; }
        public string CopyPostfix { get; }
        public string DuplicateLayer { get; }
        public string ExportGuide { get; }
        public string ExportLayer { get; }
        public string Highlight { get; }
        public string ImportLayer { get; }
        public string Layer { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.LayerCompositionMode.LayerCompositionMode
            LayerCompositionMode { get; }
        public string LayerOpacity { get; }
        public string LayerProperties { get; }
        public string LineWidth { get; }
        public string MaterialConfig { get; }
        public string MoveDownLayer { get; }
        public string MoveUpLayer { get; }
        public string NewLayerNameFormat { get; }
        /// <summary>
        /// Kept as a plain string, like every other property. Nothing in these types compiles it as
        /// a pattern or checks that it agrees with NewLayerNameFormat; keeping the two consistent
        /// is left to whoever supplies them.
        /// </summary>
        public string NewLayerNameFormatRegex { get; }
        public string NormalMapWeight { get; }
        public string RemoveLayer { get; }
        public string RenameLayer { get; }
        public string Select { get; }
        public string SizeSpace { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.SubCategory.SubCategory
            SubCategory { get; }
        public string TextureEdition { get; }
        public string ToggleLayerAlphaLock { get; }
        public string ToggleLayerVisibility { get; }
        /// <summary>
        /// Of the 33 positional parameters, 30 are strings. Swapping two string arguments, such as
        /// MoveUpLayer and MoveDownLayer, still compiles and silently puts each value under the
        /// other name. Named arguments at the call site guard against this.
        /// </summary>
        public TextureEditorViewModel(string BrushColor, string BrushOpacity, string BrushParameters, string BrushProperties, string BrushType, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.ClothingTemplate ClothingTemplate, string ColorConfig, string CompositionMode, string CopyPostfix, string DuplicateLayer, string ExportGuide, string ExportLayer, string Highlight, string ImportLayer, string Layer, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.LayerCompositionMode.LayerCompositionMode LayerCompositionMode, string LayerOpacity, string LayerProperties, string LineWidth, string MaterialConfig, string MoveDownLayer, string MoveUpLayer, string NewLayerNameFormat, string NewLayerNameFormatRegex, string NormalMapWeight, string RemoveLayer, string RenameLayer, string Select, string SizeSpace, MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.SubCategory.SubCategory SubCategory, string TextureEdition, string ToggleLayerAlphaLock, string ToggleLayerVisibility) {
            // The assignments follow the parameter order, which is alphabetical by name. Keeping
            // the lists in step makes it easy to spot an added property that never gets assigned.
            this.BrushColor = BrushColor;
            this.BrushOpacity = BrushOpacity;
            this.BrushParameters = BrushParameters;
            this.BrushProperties = BrushProperties;
            this.BrushType = BrushType;
            this.ClothingTemplate = ClothingTemplate;
            this.ColorConfig = ColorConfig;
            this.CompositionMode = CompositionMode;
            this.CopyPostfix = CopyPostfix;
            this.DuplicateLayer = DuplicateLayer;
            this.ExportGuide = ExportGuide;
            this.ExportLayer = ExportLayer;
            this.Highlight = Highlight;
            this.ImportLayer = ImportLayer;
            this.Layer = Layer;
            this.LayerCompositionMode = LayerCompositionMode;
            this.LayerOpacity = LayerOpacity;
            this.LayerProperties = LayerProperties;
            this.LineWidth = LineWidth;
            this.MaterialConfig = MaterialConfig;
            this.MoveDownLayer = MoveDownLayer;
            this.MoveUpLayer = MoveUpLayer;
            this.NewLayerNameFormat = NewLayerNameFormat;
            this.NewLayerNameFormatRegex = NewLayerNameFormatRegex;
            this.NormalMapWeight = NormalMapWeight;
            this.RemoveLayer = RemoveLayer;
            this.RenameLayer = RenameLayer;
            this.Select = Select;
            this.SizeSpace = SizeSpace;
            this.SubCategory = SubCategory;
            this.TextureEdition = TextureEdition;
            this.ToggleLayerAlphaLock = ToggleLayerAlphaLock;
            this.ToggleLayerVisibility = ToggleLayerVisibility;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.SubCategory {
    /// <summary>
    /// Holds two strings, AlphaMask and Main. It is reached through
    /// TextureEditorViewModel.SubCategory.
    /// </summary>
    public sealed class SubCategory {
        public string AlphaMask { get; }
        public string Main { get; }
        public SubCategory(string AlphaMask, string Main) {
            this.AlphaMask = AlphaMask;
            this.Main = Main;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.LayerCompositionMode {
    /// <summary>
    /// One string per composition mode, 27 in all, reached through
    /// TextureEditorViewModel.LayerCompositionMode. The names are matched by code that reads these
    /// properties, so renaming one means updating every reader.
    /// </summary>
    public sealed class LayerCompositionMode {
        public string Color { get; }
        public string ColorBurn { get; }
        public string ColorDodge { get; }
        public string Darken { get; }
        public string DarkerColor { get; }
        public string Difference { get; }
        public string Dither { get; }
        public string Divide { get; }
        public string Exclusion { get; }
        public string HardLight { get; }
        public string HardMix { get; }
        public string Hue { get; }
        public string Lighten { get; }
        public string LighterColor { get; }
        public string LinearBurn { get; }
        public string LinearDodge { get; }
        public string LinearLight { get; }
        public string Luminocity { get; }
        public string Multiply { get; }
        public string Normal { get; }
        public string Overlay { get; }
        public string PinLight { get; }
        public string Saturation { get; }
        public string Screen { get; }
        public string SoftLight { get; }
        public string Subtract { get; }
        public string VividLight { get; }
        /// <summary>
        /// All 27 parameters are strings in one long positional list. Misplacing one argument
        /// shifts nothing else, but it stores that value under the wrong mode without any error.
        /// </summary>
        public LayerCompositionMode(string Color, string ColorBurn, string ColorDodge, string Darken, string DarkerColor, string Difference, string Dither, string Divide, string Exclusion, string HardLight, string HardMix, string Hue, string Lighten, string LighterColor, string LinearBurn, string LinearDodge, string LinearLight, string Luminocity, string Multiply, string Normal, string Overlay, string PinLight, string Saturation, string Screen, string SoftLight, string Subtract, string VividLight) {
            this.Color = Color;
            this.ColorBurn = ColorBurn;
            this.ColorDodge = ColorDodge;
            this.Darken = Darken;
            this.DarkerColor = DarkerColor;
            this.Difference = Difference;
            this.Dither = Dither;
            this.Divide = Divide;
            this.Exclusion = Exclusion;
            this.HardLight = HardLight;
            this.HardMix = HardMix;
            this.Hue = Hue;
            this.Lighten = Lighten;
            this.LighterColor = LighterColor;
            this.LinearBurn = LinearBurn;
            this.LinearDodge = LinearDodge;
            this.LinearLight = LinearLight;
            this.Luminocity = Luminocity;
            this.Multiply = Multiply;
            this.Normal = Normal;
            this.Overlay = Overlay;
            this.PinLight = PinLight;
            this.Saturation = Saturation;
            this.Screen = Screen;
            this.SoftLight = SoftLight;
            this.Subtract = Subtract;
            this.VividLight = VividLight;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate {
    /// <summary>
    /// Three strings for actions on a clothing template. They are separate from
    /// TextureEditorViewModel's DuplicateLayer, RemoveLayer and RenameLayer, so changing one group
    /// leaves the other untouched.
    /// </summary>
    public sealed class ClothingTemplate {
        public string Duplicate { get; }
        public string Remove { get; }
        public string Rename { get; }
        public ClothingTemplate(string Duplicate, string Remove, string Rename) {
            this.Duplicate = Duplicate;
            this.Remove = Remove;
            this.Rename = Rename;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorTexturePanel {
    /// <summary>
    /// Holds a single Layers string. It is distinct from TextureEditorViewModel.Layer and
    /// SketchUniversalCommandUtils.Layer, which are stored separately.
    /// </summary>
    public sealed class TextureEditorTexturePanel {
        public string Layers { get; }
        public TextureEditorTexturePanel(string Layers) {
            this.Layers = Layers;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorPanel {
    /// <summary>
    /// Two strings, Property and Texture, in that constructor order. Swapping them compiles
    /// silently.
    /// </summary>
    public sealed class TextureEditorPanel {
        public string Property { get; }
        public string Texture { get; }
        public TextureEditorPanel(string Property, string Texture) {
            this.Property = Property;
            this.Texture = Texture;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorLayerPanel {
    /// <summary>
    /// Holds a single AddPattern string for the layer panel.
    /// </summary>
    public sealed class TextureEditorLayerPanel {
        public string AddPattern { get; }
        public TextureEditorLayerPanel(string AddPattern) {
            this.AddPattern = AddPattern;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.TextureEditorDevInitializer {
    /// <summary>
    /// Eight independent strings. The left and right eye values are separate properties, so setting
    /// EyeIrisL has no effect on EyeIrisR; each pair must be supplied in full.
    /// </summary>
    public sealed class TextureEditorDevInitializer {
        public string Color { get; }
        public string EyeHighlightL { get; }
        public string EyeHighlightR { get; }
        public string EyeIrisL { get; }
        public string EyeIrisR { get; }
        public string Skin { get; }
        public string Tint { get; }
        public string Unlit { get; }
        public TextureEditorDevInitializer(string Color, string EyeHighlightL, string EyeHighlightR, string EyeIrisL, string EyeIrisR, string Skin, string Tint, string Unlit) {
            this.Color = Color;
            this.EyeHighlightL = EyeHighlightL;
            this.EyeHighlightR = EyeHighlightR;
            this.EyeIrisL = EyeIrisL;
            this.EyeIrisR = EyeIrisR;
            this.Skin = Skin;
            this.Tint = Tint;
            this.Unlit = Unlit;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.SketchUniversalCommandUtils {
    /// <summary>
    /// Holds three strings. Its Layer property is its own value, independent of the other Layer
    /// strings in the texture editor tree.
    /// </summary>
    public sealed class SketchUniversalCommandUtils {
        public string DefaultImage { get; }
        public string Guide { get; }
        public string Layer { get; }
        public SketchUniversalCommandUtils(string DefaultImage, string Guide, string Layer) {
            this.DefaultImage = DefaultImage;
            this.Guide = Guide;
            this.Layer = Layer;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.SizeSpaceItem {
    /// <summary>
    /// One string each for the UV, Viewport and World size spaces. TextureEditorViewModel.SizeSpace
    /// is a separate string, not derived from these three.
    /// </summary>
    public sealed class SizeSpaceItem {
        public string UV { get; }
        public string Viewport { get; }
        public string World { get; }
        public SizeSpaceItem(string UV, string Viewport, string World) {
            this.UV = UV;
            this.Viewport = Viewport;
            this.World = World;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel {
    /// <summary>
    /// Holds a single Parameter string.
    /// </summary>
    public sealed class ParameterConfigPanel {
        public string Parameter { get; }
        public ParameterConfigPanel(string Parameter) {
            this.Parameter = Parameter;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ColorSelector {
    /// <summary>
    /// HashCharacter is typed as string, not char, so nothing limits it to one character. Whatever
    /// length is passed in is returned unchanged.
    /// </summary>
    public sealed class ColorSelector {
        public string HashCharacter { get; }
        public string RGBSlidersHeader { get; }
        public ColorSelector(string HashCharacter, string RGBSlidersHeader) {
            this.HashCharacter = HashCharacter;
            this.RGBSlidersHeader = RGBSlidersHeader;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.TextureEditor.ColorGroupSection {
    /// <summary>
    /// Same single-SectionName shape as TextureSection, reached through
    /// TextureEditor.ColorGroupSection instead.
    /// </summary>
    public sealed class ColorGroupSection {
        public string SectionName { get; }
        public ColorGroupSection(string SectionName) {
            this.SectionName = SectionName;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.Print3DScreenTransform {
    /// <summary>
    /// Holds this screen's Title. PhotoBoothViewPanel.Print3DConfirm is a separate string and does
    /// not read from it.
    /// </summary>
    public sealed class Print3DScreenTransform {
        public string Title { get; }
        public Print3DScreenTransform(string Title) {
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth {
    /// <summary>
    /// Groups the photo booth's view model and view panel. It is reached through
    /// AvatarEditor.PhotoBooth, and its two constructor parameters have distinct types, so their
    /// order is checked by the compiler.
    /// </summary>
    public sealed class PhotoBooth {
        public MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PhotoBoothViewModel
            PhotoBoothViewModel { get; }
        public MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel.PhotoBoothViewPanel
            PhotoBoothViewPanel { get; }
        public PhotoBooth(MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PhotoBoothViewModel
            PhotoBoothViewModel, MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel.PhotoBoothViewPanel
            PhotoBoothViewPanel) {
            this.PhotoBoothViewModel = PhotoBoothViewModel;
            this.PhotoBoothViewPanel = PhotoBoothViewPanel;
        }
    }
}
namespace MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel {
    /// <summary>
    /// The last leaf of the tree, holding two strings used by the photo booth's view panel.
    /// </summary>
    public sealed class PhotoBoothViewPanel {
        public string PoseSelect { get; }
        public string Print3DConfirm { get; }
        /// <summary>
        /// Both parameters are strings, so the compiler cannot catch a caller that swaps PoseSelect
        /// and Print3DConfirm.
        /// </summary>
        public PhotoBoothViewPanel(string PoseSelect, string Print3DConfirm) {
            this.PoseSelect = PoseSelect;
            this.Print3DConfirm = Print3DConfirm;
        }
    }
}
