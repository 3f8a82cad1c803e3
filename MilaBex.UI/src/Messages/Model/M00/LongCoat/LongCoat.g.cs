namespace MilaBex.UI.Messages.Model.M00.LongCoat
{
  public sealed class LongCoat
  {
    public global::MilaBex.UI.Messages.Model.M00.LongCoat.BlendShape.BlendShape BlendShape { get; }

    public LongCoat(global::MilaBex.UI.Messages.Model.M00.LongCoat.BlendShape.BlendShape BlendShape)
    {
      this.BlendShape = BlendShape;
    }
  }
}
