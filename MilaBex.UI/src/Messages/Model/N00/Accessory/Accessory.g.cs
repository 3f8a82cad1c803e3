namespace MilaBex.UI.Messages.Model.N00.Accessory
{
  public sealed class Accessory
  {
    public global::System.String F00_000 { get; }

    public global::System.String F00_001_01 { get; }

    public global::System.String F00_002_01 { get; }

    public global::System.String F00_003_01 { get; }

    public global::System.String F00_004_01 { get; }

    public global::System.String F00_005_01 { get; }

    public global::System.String F00_006_01 { get; }

    public global::System.String F00_007_01 { get; }

    public global::System.String F00_008_01 { get; }

    public Accessory(global::System.String F00_000, global::System.String F00_001_01, global::System.String F00_002_01, global::System.String F00_003_01, global::System.String F00_004_01, global::System.String F00_005_01, global::System.String F00_006_01, global::System.String F00_007_01, global::System.String F00_008_01)
    {
      this.F00_000 = F00_000;
      this.F00_001_01 = F00_001_01;
      this.F00_002_01 = F00_002_01;
      this.F00_003_01 = F00_003_01;
      this.F00_004_01 = F00_004_01;
      this.F00_005_01 = F00_005_01;
      this.F00_006_01 = F00_006_01;
      this.F00_007_01 = F00_007_01;
      this.F00_008_01 = F00_008_01;
    }
  }
}
