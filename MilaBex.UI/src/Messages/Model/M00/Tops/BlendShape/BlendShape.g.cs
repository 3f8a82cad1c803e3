namespace MilaBex.UI.Messages.Model.M00.Tops.BlendShape
{
  public sealed class BlendShape
  {
    public global::System.String CuffTightness { get; }

    public global::System.String ShoulderFlat { get; }

    public global::System.String SkirtALine { get; }

    public global::System.String SkirtLength { get; }

    public global::System.String SkirtLightness { get; }

    public global::System.String SkirtPanier { get; }

    public global::System.String SkirtStraight { get; }

    public global::System.String SkirtTipSpread { get; }

    public global::System.String SleeveWidth { get; }

    public BlendShape(global::System.String CuffTightness, global::System.String ShoulderFlat, global::System.String SkirtALine, global::System.String SkirtLength, global::System.String SkirtLightness, global::System.String SkirtPanier, global::System.String SkirtStraight, global::System.String SkirtTipSpread, global::System.String SleeveWidth)
    {
      this.CuffTightness = CuffTightness;
      this.ShoulderFlat = ShoulderFlat;
      this.SkirtALine = SkirtALine;
      this.SkirtLength = SkirtLength;
      this.SkirtLightness = SkirtLightness;
      this.SkirtPanier = SkirtPanier;
      this.SkirtStraight = SkirtStraight;
      this.SkirtTipSpread = SkirtTipSpread;
      this.SleeveWidth = SleeveWidth;
    }
  }
}
