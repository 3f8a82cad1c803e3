namespace MilaBex.UI.Messages.Model.M00.UniformLongSleeve
{
  public sealed class UniformLongSleeve
  {
    public global::MilaBex.UI.Messages.Model.M00.UniformLongSleeve.BlendShape.BlendShape BlendShape { get; }

    public UniformLongSleeve(global::MilaBex.UI.Messages.Model.M00.UniformLongSleeve.BlendShape.BlendShape BlendShape)
    {
      this.BlendShape = BlendShape;
    }
  }
}
