using MilaBex.UI.Component;
using Mux.Markup;


namespace MilaBex.UI.View
{
    /// <summary>
    /// UIカメラの更新を行うコンポーネント
    /// </summary>
    public sealed class UICameraUpdater : Behaviour<UI.Component.UICameraUpdater>
    {
    }
}
