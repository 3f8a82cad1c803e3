using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    /// <summary>
    /// 髪デザインエディタのパラメータ表示するパネルのベースクラス
    /// </summary>
    public abstract class HairPropertyPanelBase : GroupBox
    {
    }
}
