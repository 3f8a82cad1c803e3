using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property {
internal sealed partial class CurvePropertyItem : RectTransform {
  public CurvePropertyItem() {
    this.InitializeComponent();
  }
}
}
