namespace MilaBex.UI.Messages.Model.M00.Shoes.BlendShape
{
  public sealed class BlendShape
  {
    public global::System.String Low { get; }

    public BlendShape(global::System.String Low)
    {
      this.Low = Low;
    }
  }
}
