namespace MilaBex.UI.Messages.Model.M00.PartGroup
{
  public sealed class PartGroup
  {
    public global::System.String M00_000_00_Body { get; }

    public global::System.String M00_001_01_AccessoryNeck { get; }

    public global::System.String M00_001_01_Body { get; }

    public global::System.String M00_001_01_Bottoms { get; }

    public global::System.String M00_001_01_Shoes { get; }

    public global::System.String M00_001_01_Tops { get; }

    public global::System.String M00_001_02_Tops { get; }

    public global::System.String M00_002_01_Body { get; }

    public global::System.String M00_002_01_Shoes { get; }

    public global::System.String M00_002_01_Tops { get; }

    public global::System.String M00_002_02_Tops { get; }

    public global::System.String M00_002_03_Tops { get; }

    public global::System.String M00_002_04_Tops { get; }

    public global::System.String M00_003_01_AccessoryNeck { get; }

    public global::System.String M00_003_01_Body { get; }

    public global::System.String M00_003_01_Bottoms { get; }

    public global::System.String M00_003_01_Shoes { get; }

    public global::System.String M00_003_01_Tops { get; }

    public global::System.String M00_003_02_Tops { get; }

    public global::System.String M00_004_01_Body { get; }

    public global::System.String M00_004_01_Bottoms { get; }

    public global::System.String M00_004_01_Shoes { get; }

    public global::System.String M00_004_01_Tops { get; }

    public global::System.String M00_005_01_Body { get; }

    public global::System.String M00_005_01_Shoes { get; }

    public global::System.String M00_005_01_Tops { get; }

    public global::System.String M00_006_01_Body { get; }

    public global::System.String M00_006_01_Shoes { get; }

    public global::System.String M00_006_01_Tops { get; }

    public global::System.String M00_007_01_Body { get; }

    public global::System.String M00_007_01_Shoes { get; }

    public global::System.String M00_008_01_Body { get; }

    public global::System.String M00_008_01_Bottoms { get; }

    public global::System.String M00_008_01_Tops { get; }

    public global::System.String M00_008_02_Bottoms { get; }

    public global::System.String M00_008_02_Tops { get; }

    public global::System.String M00_008_03_Tops { get; }

    public global::System.String M00_Face { get; }

    public PartGroup(global::System.String M00_000_00_Body, global::System.String M00_001_01_AccessoryNeck, global::System.String M00_001_01_Body, global::System.String M00_001_01_Bottoms, global::System.String M00_001_01_Shoes, global::System.String M00_001_01_Tops, global::System.String M00_001_02_Tops, global::System.String M00_002_01_Body, global::System.String M00_002_01_Shoes, global::System.String M00_002_01_Tops, global::System.String M00_002_02_Tops, global::System.String M00_002_03_Tops, global::System.String M00_002_04_Tops, global::System.String M00_003_01_AccessoryNeck, global::System.String M00_003_01_Body, global::System.String M00_003_01_Bottoms, global::System.String M00_003_01_Shoes, global::System.String M00_003_01_Tops, global::System.String M00_003_02_Tops, global::System.String M00_004_01_Body, global::System.String M00_004_01_Bottoms, global::System.String M00_004_01_Shoes, global::System.String M00_004_01_Tops, global::System.String M00_005_01_Body, global::System.String M00_005_01_Shoes, global::System.String M00_005_01_Tops, global::System.String M00_006_01_Body, global::System.String M00_006_01_Shoes, global::System.String M00_006_01_Tops, global::System.String M00_007_01_Body, global::System.String M00_007_01_Shoes, global::System.String M00_008_01_Body, global::System.String M00_008_01_Bottoms, global::System.String M00_008_01_Tops, global::System.String M00_008_02_Bottoms, global::System.String M00_008_02_Tops, global::System.String M00_008_03_Tops, global::System.String M00_Face)
    {
      this.M00_000_00_Body = M00_000_00_Body;
      this.M00_001_01_AccessoryNeck = M00_001_01_AccessoryNeck;
      this.M00_001_01_Body = M00_001_01_Body;
      this.M00_001_01_Bottoms = M00_001_01_Bottoms;
      this.M00_001_01_Shoes = M00_001_01_Shoes;
      this.M00_001_01_Tops = M00_001_01_Tops;
      this.M00_001_02_Tops = M00_001_02_Tops;
      this.M00_002_01_Body = M00_002_01_Body;
      this.M00_002_01_Shoes = M00_002_01_Shoes;
      this.M00_002_01_Tops = M00_002_01_Tops;
      this.M00_002_02_Tops = M00_002_02_Tops;
      this.M00_002_03_Tops = M00_002_03_Tops;
      this.M00_002_04_Tops = M00_002_04_Tops;
      this.M00_003_01_AccessoryNeck = M00_003_01_AccessoryNeck;
      this.M00_003_01_Body = M00_003_01_Body;
      this.M00_003_01_Bottoms = M00_003_01_Bottoms;
      this.M00_003_01_Shoes = M00_003_01_Shoes;
      this.M00_003_01_Tops = M00_003_01_Tops;
      this.M00_003_02_Tops = M00_003_02_Tops;
      this.M00_004_01_Body = M00_004_01_Body;
      this.M00_004_01_Bottoms = M00_004_01_Bottoms;
      this.M00_004_01_Shoes = M00_004_01_Shoes;
      this.M00_004_01_Tops = M00_004_01_Tops;
      this.M00_005_01_Body = M00_005_01_Body;
      this.M00_005_01_Shoes = M00_005_01_Shoes;
      this.M00_005_01_Tops = M00_005_01_Tops;
      this.M00_006_01_Body = M00_006_01_Body;
      this.M00_006_01_Shoes = M00_006_01_Shoes;
      this.M00_006_01_Tops = M00_006_01_Tops;
      this.M00_007_01_Body = M00_007_01_Body;
      this.M00_007_01_Shoes = M00_007_01_Shoes;
      this.M00_008_01_Body = M00_008_01_Body;
      this.M00_008_01_Bottoms = M00_008_01_Bottoms;
      this.M00_008_01_Tops = M00_008_01_Tops;
      this.M00_008_02_Bottoms = M00_008_02_Bottoms;
      this.M00_008_02_Tops = M00_008_02_Tops;
      this.M00_008_03_Tops = M00_008_03_Tops;
      this.M00_Face = M00_Face;
    }
  }
}
