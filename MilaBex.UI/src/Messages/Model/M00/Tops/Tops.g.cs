namespace MilaBex.UI.Messages.Model.M00.Tops
{
  public sealed class Tops
  {
    public global::MilaBex.UI.Messages.Model.M00.Tops.BlendShape.BlendShape BlendShape { get; }

    public Tops(global::MilaBex.UI.Messages.Model.M00.Tops.BlendShape.BlendShape BlendShape)
    {
      this.BlendShape = BlendShape;
    }
  }
}
