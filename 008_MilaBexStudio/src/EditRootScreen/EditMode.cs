namespace MilaBex.Studio.EditRootScreen
{
    public enum EditMode
    {
        FaceEditor,
        HeadEditor,
        HairEditor,
        BodyEditor,
        ClothingEditor,
        AccessoryEditor,
        GeneralEditor,
    }
}
