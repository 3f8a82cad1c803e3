namespace MilaBex.UI.Messages.Model.M00.UniformLongSleeve.BlendShape
{
  public sealed class BlendShape
  {
    public global::System.String CuffTightness { get; }

    public global::System.String SleeveCrease { get; }

    public BlendShape(global::System.String CuffTightness, global::System.String SleeveCrease)
    {
      this.CuffTightness = CuffTightness;
      this.SleeveCrease = SleeveCrease;
    }
  }
}
