namespace VRoidStudio.BaseAvatars.Adam
{
    /// <summary>
    /// Names one of the first base body's materials; the key of its MaterialPrototypeInfo.
    /// </summary>
    enum MaterialKey
    {
        M00_000_Body_00_SKIN,
        M00_000_EyeHighlight_00_EYE,
        M00_000_EyeIris_00_EYE,
        M00_000_EyeWhite_00_EYE,
        M00_000_Face_00_SKIN,
        M00_000_FaceBrow_00_FACE,
        M00_000_FaceEyelash_00_FACE,
        M00_000_FaceEyeline_00_FACE,
        M00_000_FaceMouth_00_FACE,
        M00_001_Accessory_01_CLOTH,
        M00_001_AccessoryNeck_01_CLOTH,
        M00_001_Accessory_Tie_01_CLOTH,
        M00_001_Bottoms_01_CLOTH,
        M00_001_Body_00_SKIN,
        M00_001_Shoes_01_CLOTH,
        M00_001_Tops_01_CLOTH,
    }
}
