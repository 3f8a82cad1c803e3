namespace MilaBex.UI.Messages.Model.M00.UniformPants
{
  public sealed class UniformPants
  {
    public global::MilaBex.UI.Messages.Model.M00.UniformPants.BlendShape.BlendShape BlendShape { get; }

    public UniformPants(global::MilaBex.UI.Messages.Model.M00.UniformPants.BlendShape.BlendShape BlendShape)
    {
      this.BlendShape = BlendShape;
    }
  }
}
