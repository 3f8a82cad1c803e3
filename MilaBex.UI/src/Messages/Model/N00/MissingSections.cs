namespace MilaBex.UI.Messages.Model.N00.LongCoat
{
    public sealed class LongCoat
    {
        public global::MilaBex.UI.Messages.Model.N00.LongCoat.BlendShape.BlendShape BlendShape { get; }

        public LongCoat(global::MilaBex.UI.Messages.Model.N00.LongCoat.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}

namespace MilaBex.UI.Messages.Model.N00.RabbitEar
{
    public sealed class RabbitEar
    {
        public global::MilaBex.UI.Messages.Model.N00.RabbitEar.BlendShape.BlendShape BlendShape { get; }

        public RabbitEar(global::MilaBex.UI.Messages.Model.N00.RabbitEar.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}

namespace MilaBex.UI.Messages.Model.N00.RabbitEar.BlendShape
{
    public sealed class BlendShape
    {
        public string Drop_L { get; }
        public string Drop_R { get; }

        public BlendShape(string Drop_L, string Drop_R)
        {
            this.Drop_L = Drop_L;
            this.Drop_R = Drop_R;
        }
    }
}

namespace MilaBex.UI.Messages.Model.N00.PartGroup
{
    public sealed class PartGroup
    {
        public string N00_001_03_Bottoms { get; }

        public PartGroup(string N00_001_03_Bottoms)
        {
            this.N00_001_03_Bottoms = N00_001_03_Bottoms;
        }
    }
}

namespace MilaBex.UI.Messages.Model.N00.Material
{
    /// <summary>
    /// No text of this section is named by any caller.
    /// </summary>
    public sealed class Material
    {
    }
}

namespace MilaBex.UI.Messages.Model.N00.Shoes
{
    /// <summary>
    /// No text of this section is named by any caller.
    /// </summary>
    public sealed class Shoes
    {
    }
}

namespace MilaBex.UI.Messages.Model.N00.Tops
{
    /// <summary>
    /// No text of this section is named by any caller.
    /// </summary>
    public sealed class Tops
    {
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.Main
{
    /// <summary>
    /// No text of this section is named by any caller.
    /// </summary>
    public sealed class Main
    {
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.MainTransform
{
    /// <summary>
    /// No text of this section is named by any caller.
    /// </summary>
    public sealed class MainTransform
    {
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.ModelSelectorTransform
{
    /// <summary>
    /// No text of this section is named by any caller.
    /// </summary>
    public sealed class ModelSelectorTransform
    {
    }
}
