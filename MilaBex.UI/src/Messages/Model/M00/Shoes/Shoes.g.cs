namespace MilaBex.UI.Messages.Model.M00.Shoes
{
  public sealed class Shoes
  {
    public global::MilaBex.UI.Messages.Model.M00.Shoes.BlendShape.BlendShape BlendShape { get; }

    public Shoes(global::MilaBex.UI.Messages.Model.M00.Shoes.BlendShape.BlendShape BlendShape)
    {
      this.BlendShape = BlendShape;
    }
  }
}
