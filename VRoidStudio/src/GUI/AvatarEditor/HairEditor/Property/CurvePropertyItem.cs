/*
 * Sealed RectTransform whose constructor sets up its contents through InitializeComponent.
 */
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property {
public sealed partial class CurvePropertyItem : RectTransform {
  public CurvePropertyItem() {
    this.InitializeComponent();
  }
}
}
