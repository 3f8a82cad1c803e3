/*
 * Builds a read-only tree of strings for the studio GUI. GUI holds an AvatarEditor and a
 * UserControls object, and UserControls holds four preset objects for body, clothing, face and
 * hair, each with a Customize and a Preset string. Every class is sealed and every property is
 * get-only, so a value can only be set through its constructor. The tree must therefore be built
 * from the leaves up and passed upward. No constructor checks its arguments, so a null child or
 * string is stored and later returned as null.
 */
namespace MilaBex.UI.Messages.Studio.GUI{
    /// <summary>
    /// Root of this tree. It does no work beyond keeping the two child references it is given.
    /// </summary>
    public sealed class GUI{
        public AvatarEditor.AvatarEditor AvatarEditor { get; }
        public UserControls.UserControls UserControls { get; }

        /// <summary>
        /// The parameters share the property names, so the body needs this. to reach the
        /// properties. Without it, each line would assign a parameter to itself and leave the
        /// property null.
        /// </summary>
        public GUI(AvatarEditor.AvatarEditor AvatarEditor, UserControls.UserControls UserControls)
        {
            this.AvatarEditor = AvatarEditor;
            this.UserControls = UserControls;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.GUI.UserControls
{
    /// <summary>
    /// Groups the four preset objects. Each comes from its own nested namespace, which is why every
    /// type is written as Namespace.Class.
    /// </summary>
    public sealed class UserControls
    {
        public DummyBodyPresetViewTransform.DummyBodyPresetViewTransform DummyBodyPresetViewTransform { get; }
        public DummyClothingPresetViewTransform.DummyClothingPresetViewTransform DummyClothingPresetViewTransform { get; }
        public DummyFacePresetViewTransform.DummyFacePresetViewTransform DummyFacePresetViewTransform { get; }
        public DummyHairPresetViewTransform.DummyHairPresetViewTransform DummyHairPresetViewTransform { get; }

        /// <summary>
        /// Takes all four children at once because the get-only properties cannot be filled later.
        /// The four are distinct types, so passing them in the wrong order fails to compile.
        /// </summary>
        public UserControls(DummyBodyPresetViewTransform.DummyBodyPresetViewTransform DummyBodyPresetViewTransform, DummyClothingPresetViewTransform.DummyClothingPresetViewTransform DummyClothingPresetViewTransform, DummyFacePresetViewTransform.DummyFacePresetViewTransform DummyFacePresetViewTransform, DummyHairPresetViewTransform.DummyHairPresetViewTransform DummyHairPresetViewTransform)
        {
            this.DummyBodyPresetViewTransform = DummyBodyPresetViewTransform;
            this.DummyClothingPresetViewTransform = DummyClothingPresetViewTransform;
            this.DummyFacePresetViewTransform = DummyFacePresetViewTransform;
            this.DummyHairPresetViewTransform = DummyHairPresetViewTransform;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.GUI.UserControls.DummyHairPresetViewTransform
{
    /// <summary>
    /// The four preset classes have the same two string properties but are distinct types, so a
    /// hair instance cannot be passed where a face, clothing or body one is expected.
    /// </summary>
    public sealed class DummyHairPresetViewTransform
    {
        public string Customize { get; }
        public string Preset { get; }

        /// <summary>
        /// Customize and Preset are both strings, so swapping the arguments compiles and silently
        /// stores each value in the other property; the same holds for the face, clothing and body
        /// constructors.
        /// </summary>
        public DummyHairPresetViewTransform(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.GUI.UserControls.DummyFacePresetViewTransform
{
    public sealed class DummyFacePresetViewTransform
    {
        public string Customize { get; }
        public string Preset { get; }

        public DummyFacePresetViewTransform(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.GUI.UserControls.DummyClothingPresetViewTransform
{
    public sealed class DummyClothingPresetViewTransform
    {
        public string Customize { get; }
        public string Preset { get; }

        public DummyClothingPresetViewTransform(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.GUI.UserControls.DummyBodyPresetViewTransform
{
    public sealed class DummyBodyPresetViewTransform
    {
        public string Customize { get; }
        public string Preset { get; }

        public DummyBodyPresetViewTransform(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor
{
    /// <summary>
    /// Holds seven child references, set once in the constructor and readable through get-only
    /// properties.
    /// </summary>
    public sealed class AvatarEditor
    {

        public AccessoryBoneEditorScreenTransform.AccessoryBoneEditorScreenTransform AccessoryBoneEditorScreenTransform { get; }
        public AccessoryDesignEditorScreenTransform.AccessoryDesignEditorScreenTransform AccessoryDesignEditorScreenTransform { get; }
        public ClothingEditor.ClothingEditor ClothingEditor { get; }
        public FaceEditor.FaceEditor FaceEditor { get; }
        public HairEditor.HairEditor HairEditor { get; }
        public PhotoBooth.PhotoBooth PhotoBooth { get; }
        public TextureEditor.TextureEditor TextureEditor { get; }

        /// <summary>
        /// The seven parameters are all distinct types, so the compiler rejects arguments given out
        /// of order, and each child must be constructed before this call.
        /// </summary>
        public AvatarEditor(AccessoryBoneEditorScreenTransform.AccessoryBoneEditorScreenTransform AccessoryBoneEditorScreenTransform, AccessoryDesignEditorScreenTransform.AccessoryDesignEditorScreenTransform AccessoryDesignEditorScreenTransform, ClothingEditor.ClothingEditor ClothingEditor, FaceEditor.FaceEditor FaceEditor, HairEditor.HairEditor HairEditor, PhotoBooth.PhotoBooth PhotoBooth, TextureEditor.TextureEditor TextureEditor)
        {
            this.AccessoryBoneEditorScreenTransform = AccessoryBoneEditorScreenTransform;
            this.AccessoryDesignEditorScreenTransform = AccessoryDesignEditorScreenTransform;
            this.ClothingEditor = ClothingEditor;
            this.FaceEditor = FaceEditor;
            this.HairEditor = HairEditor;
            this.PhotoBooth = PhotoBooth;
            this.TextureEditor = TextureEditor;
        }
    }
}
