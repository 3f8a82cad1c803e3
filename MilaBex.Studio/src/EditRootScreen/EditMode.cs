namespace MilaBex.Studio.EditRootScreen
{
    public enum EditMode
    {
        FaceEditor,
        // The texture editor names the face editor's mode so.
        HeadEditor = FaceEditor,
        HairEditor,
        BodyEditor,
        ClothingEditor,
        AccessoryEditor,
        GeneralEditor,
    }
}
