namespace MilaBex.UI.Messages.Model.M00.UniformPants.BlendShape
{
  public sealed class BlendShape
  {
    public global::System.String PantsCrease { get; }

    public global::System.String PantsWidth { get; }

    public global::System.String ShoesIn { get; }

    public global::System.String ShoesOut { get; }

    public BlendShape(global::System.String PantsCrease, global::System.String PantsWidth, global::System.String ShoesIn, global::System.String ShoesOut)
    {
      this.PantsCrease = PantsCrease;
      this.PantsWidth = PantsWidth;
      this.ShoesIn = ShoesIn;
      this.ShoesOut = ShoesOut;
    }
  }
}
