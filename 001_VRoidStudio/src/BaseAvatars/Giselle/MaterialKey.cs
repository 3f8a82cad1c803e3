namespace VRoidStudio.BaseAvatars.Giselle
{
    /// <summary>
    /// Names one of the second base body's materials; the key of its MaterialPrototypeInfo.
    /// </summary>
    enum MaterialKey
    {
        F00_000_FaceEyeline_00_FACE,
        F00_000_FaceEyelash_00_FACE,
        F00_000_FaceBrow_00_FACE,
        F00_000_EyeIris_00_EYE,
        F00_000_EyeHighlight_00_EYE,
        F00_000_Face_00_SKIN,
        F00_000_FaceMouth_00_FACE,
        F00_000_EyeWhite_00_EYE,
        F00_001_Accessory_01_CLOTH,
        F00_001_AccessoryNeck_01_CLOTH,
        F00_001_Accessory_Tie_01_CLOTH,
        F00_001_Bottoms_01_CLOTH,
        F00_001_Body_00_SKIN,
        F00_001_Shoes_01_CLOTH,
        F00_001_Tops_01_CLOTH,
        F00_000_Body_00_SKIN,
        F00_002_Body_00_SKIN,
        F00_002_Onepice_01_CLOTH,
        F00_002_Tops_01_CLOTH,
        F00_002_Shoes_01_CLOTH,
        F00_003_Accessory_01_CLOTH,
        F00_003_AccessoryNeck_01_CLOTH,
        F00_003_Accessory_Tie_01_CLOTH,
        F00_003_Body_00_SKIN,
        F00_003_Bottoms_01_CLOTH,
        F00_003_Shoes_01_CLOTH,
        F00_003_Tops_01_CLOTH,
    }
}
