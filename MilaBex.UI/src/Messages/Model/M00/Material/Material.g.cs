namespace MilaBex.UI.Messages.Model.M00.Material
{
  public sealed class Material
  {
    public global::System.String M00_000_00_Body_00_SKIN { get; }

    public global::System.String M00_000_00_EyeExtra_01_EYE { get; }

    public global::System.String M00_000_00_EyeHighlight_00_EYE { get; }

    public global::System.String M00_000_00_EyeIris_00_EYE { get; }

    public global::System.String M00_000_00_EyeWhite_00_EYE { get; }

    public global::System.String M00_000_00_Face_00_SKIN { get; }

    public global::System.String M00_000_00_FaceBrow_00_FACE { get; }

    public global::System.String M00_000_00_FaceEyelash_00_FACE { get; }

    public global::System.String M00_000_00_FaceEyeline_00_FACE { get; }

    public global::System.String M00_000_00_FaceMouth_00_FACE { get; }

    public global::System.String M00_000_01_Body_00_SKIN { get; }

    public global::System.String M00_001_01_AccessoryNeck_01_CLOTH { get; }

    public global::System.String M00_001_01_Body_00_SKIN { get; }

    public global::System.String M00_001_01_Bottoms_01_CLOTH { get; }

    public global::System.String M00_001_01_Shoes_01_CLOTH { get; }

    public global::System.String M00_001_01_Tops_01_CLOTH { get; }

    public global::System.String M00_001_02_Tops_01_CLOTH { get; }

    public global::System.String M00_002_01_Shoes_01_CLOTH { get; }

    public global::System.String M00_002_01_Tops_01_CLOTH { get; }

    public global::System.String M00_002_02_Body_00_SKIN { get; }

    public global::System.String M00_002_02_Tops_01_CLOTH { get; }

    public global::System.String M00_002_03_Tops_01_CLOTH { get; }

    public global::System.String M00_002_04_Tops_01_CLOTH { get; }

    public global::System.String M00_003_01_AccessoryNeck_01_CLOTH { get; }

    public global::System.String M00_003_01_Body_00_SKIN { get; }

    public global::System.String M00_003_01_Bottoms_01_CLOTH { get; }

    public global::System.String M00_003_01_Shoes_01_CLOTH { get; }

    public global::System.String M00_003_01_Tops_01_CLOTH { get; }

    public global::System.String M00_003_02_Tops_01_CLOTH { get; }

    public global::System.String M00_004_00_Body_00_SKIN { get; }

    public global::System.String M00_004_01_Bottoms_01_CLOTH { get; }

    public global::System.String M00_004_01_Shoes_01_CLOTH { get; }

    public global::System.String M00_004_01_Tops_01_CLOTH { get; }

    public global::System.String M00_005_01_Shoes_01_CLOTH { get; }

    public global::System.String M00_005_01_Tops_01_CLOTH { get; }

    public global::System.String M00_006_01_Shoes_01_CLOTH { get; }

    public global::System.String M00_006_01_Tops_01_CLOTH { get; }

    public global::System.String M00_007_01_Shoes_01_CLOTH { get; }

    public global::System.String M00_008_01_Body_00_SKIN { get; }

    public global::System.String M00_008_01_Bottoms_01_CLOTH { get; }

    public global::System.String M00_008_01_Tops_01_CLOTH { get; }

    public global::System.String M00_008_02_Tops_01_CLOTH { get; }

    public global::System.String M00_008_03_Tops_01_CLOTH { get; }

    public Material(global::System.String M00_000_00_Body_00_SKIN, global::System.String M00_000_00_EyeExtra_01_EYE, global::System.String M00_000_00_EyeHighlight_00_EYE, global::System.String M00_000_00_EyeIris_00_EYE, global::System.String M00_000_00_EyeWhite_00_EYE, global::System.String M00_000_00_Face_00_SKIN, global::System.String M00_000_00_FaceBrow_00_FACE, global::System.String M00_000_00_FaceEyelash_00_FACE, global::System.String M00_000_00_FaceEyeline_00_FACE, global::System.String M00_000_00_FaceMouth_00_FACE, global::System.String M00_000_01_Body_00_SKIN, global::System.String M00_001_01_AccessoryNeck_01_CLOTH, global::System.String M00_001_01_Body_00_SKIN, global::System.String M00_001_01_Bottoms_01_CLOTH, global::System.String M00_001_01_Shoes_01_CLOTH, global::System.String M00_001_01_Tops_01_CLOTH, global::System.String M00_001_02_Tops_01_CLOTH, global::System.String M00_002_01_Shoes_01_CLOTH, global::System.String M00_002_01_Tops_01_CLOTH, global::System.String M00_002_02_Body_00_SKIN, global::System.String M00_002_02_Tops_01_CLOTH, global::System.String M00_002_03_Tops_01_CLOTH, global::System.String M00_002_04_Tops_01_CLOTH, global::System.String M00_003_01_AccessoryNeck_01_CLOTH, global::System.String M00_003_01_Body_00_SKIN, global::System.String M00_003_01_Bottoms_01_CLOTH, global::System.String M00_003_01_Shoes_01_CLOTH, global::System.String M00_003_01_Tops_01_CLOTH, global::System.String M00_003_02_Tops_01_CLOTH, global::System.String M00_004_00_Body_00_SKIN, global::System.String M00_004_01_Bottoms_01_CLOTH, global::System.String M00_004_01_Shoes_01_CLOTH, global::System.String M00_004_01_Tops_01_CLOTH, global::System.String M00_005_01_Shoes_01_CLOTH, global::System.String M00_005_01_Tops_01_CLOTH, global::System.String M00_006_01_Shoes_01_CLOTH, global::System.String M00_006_01_Tops_01_CLOTH, global::System.String M00_007_01_Shoes_01_CLOTH, global::System.String M00_008_01_Body_00_SKIN, global::System.String M00_008_01_Bottoms_01_CLOTH, global::System.String M00_008_01_Tops_01_CLOTH, global::System.String M00_008_02_Tops_01_CLOTH, global::System.String M00_008_03_Tops_01_CLOTH)
    {
      this.M00_000_00_Body_00_SKIN = M00_000_00_Body_00_SKIN;
      this.M00_000_00_EyeExtra_01_EYE = M00_000_00_EyeExtra_01_EYE;
      this.M00_000_00_EyeHighlight_00_EYE = M00_000_00_EyeHighlight_00_EYE;
      this.M00_000_00_EyeIris_00_EYE = M00_000_00_EyeIris_00_EYE;
      this.M00_000_00_EyeWhite_00_EYE = M00_000_00_EyeWhite_00_EYE;
      this.M00_000_00_Face_00_SKIN = M00_000_00_Face_00_SKIN;
      this.M00_000_00_FaceBrow_00_FACE = M00_000_00_FaceBrow_00_FACE;
      this.M00_000_00_FaceEyelash_00_FACE = M00_000_00_FaceEyelash_00_FACE;
      this.M00_000_00_FaceEyeline_00_FACE = M00_000_00_FaceEyeline_00_FACE;
      this.M00_000_00_FaceMouth_00_FACE = M00_000_00_FaceMouth_00_FACE;
      this.M00_000_01_Body_00_SKIN = M00_000_01_Body_00_SKIN;
      this.M00_001_01_AccessoryNeck_01_CLOTH = M00_001_01_AccessoryNeck_01_CLOTH;
      this.M00_001_01_Body_00_SKIN = M00_001_01_Body_00_SKIN;
      this.M00_001_01_Bottoms_01_CLOTH = M00_001_01_Bottoms_01_CLOTH;
      this.M00_001_01_Shoes_01_CLOTH = M00_001_01_Shoes_01_CLOTH;
      this.M00_001_01_Tops_01_CLOTH = M00_001_01_Tops_01_CLOTH;
      this.M00_001_02_Tops_01_CLOTH = M00_001_02_Tops_01_CLOTH;
      this.M00_002_01_Shoes_01_CLOTH = M00_002_01_Shoes_01_CLOTH;
      this.M00_002_01_Tops_01_CLOTH = M00_002_01_Tops_01_CLOTH;
      this.M00_002_02_Body_00_SKIN = M00_002_02_Body_00_SKIN;
      this.M00_002_02_Tops_01_CLOTH = M00_002_02_Tops_01_CLOTH;
      this.M00_002_03_Tops_01_CLOTH = M00_002_03_Tops_01_CLOTH;
      this.M00_002_04_Tops_01_CLOTH = M00_002_04_Tops_01_CLOTH;
      this.M00_003_01_AccessoryNeck_01_CLOTH = M00_003_01_AccessoryNeck_01_CLOTH;
      this.M00_003_01_Body_00_SKIN = M00_003_01_Body_00_SKIN;
      this.M00_003_01_Bottoms_01_CLOTH = M00_003_01_Bottoms_01_CLOTH;
      this.M00_003_01_Shoes_01_CLOTH = M00_003_01_Shoes_01_CLOTH;
      this.M00_003_01_Tops_01_CLOTH = M00_003_01_Tops_01_CLOTH;
      this.M00_003_02_Tops_01_CLOTH = M00_003_02_Tops_01_CLOTH;
      this.M00_004_00_Body_00_SKIN = M00_004_00_Body_00_SKIN;
      this.M00_004_01_Bottoms_01_CLOTH = M00_004_01_Bottoms_01_CLOTH;
      this.M00_004_01_Shoes_01_CLOTH = M00_004_01_Shoes_01_CLOTH;
      this.M00_004_01_Tops_01_CLOTH = M00_004_01_Tops_01_CLOTH;
      this.M00_005_01_Shoes_01_CLOTH = M00_005_01_Shoes_01_CLOTH;
      this.M00_005_01_Tops_01_CLOTH = M00_005_01_Tops_01_CLOTH;
      this.M00_006_01_Shoes_01_CLOTH = M00_006_01_Shoes_01_CLOTH;
      this.M00_006_01_Tops_01_CLOTH = M00_006_01_Tops_01_CLOTH;
      this.M00_007_01_Shoes_01_CLOTH = M00_007_01_Shoes_01_CLOTH;
      this.M00_008_01_Body_00_SKIN = M00_008_01_Body_00_SKIN;
      this.M00_008_01_Bottoms_01_CLOTH = M00_008_01_Bottoms_01_CLOTH;
      this.M00_008_01_Tops_01_CLOTH = M00_008_01_Tops_01_CLOTH;
      this.M00_008_02_Tops_01_CLOTH = M00_008_02_Tops_01_CLOTH;
      this.M00_008_03_Tops_01_CLOTH = M00_008_03_Tops_01_CLOTH;
    }
  }
}
