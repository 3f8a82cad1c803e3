/*
 * Builds a fixed unit-square mesh shaded in three horizontal bands, from the style's dark border
 * colour at the bottom through the normal border colour at mid-height to the light one at the top.
 * One vertex stream holds six vertices in three rows, and an index list joins them into triangles.
 */
using UnityEngine;
using MilaBex.UI;
using Mux.Markup.Extras;
using MilaBex.UI.View;
using UIMesh = Mux.Markup.Extras.UIMesh;

namespace VRoidStudio.GUI.UserControls
{
  /// <summary>
  /// Same three-band layout as NormalBackground, using the border colours instead.
  /// </summary>
  internal sealed class NormalBorder : UIMesh
  {
    /// <summary>
    /// Geometry is fixed in unit coordinates, 0 to 1 on both axes.
    /// </summary>
    public NormalBorder()
    {
      Material = StaticResources.VRoidUIDefaultMaterial;
      // Twelve indices make four triangles: 0,1,2 and 1,2,3 fill the lower half (y 0 to 0.5), and
      // 2,3,4 and 3,4,5 fill the upper half.
      Items.Add(
        new UIVertexStream
        {
          Verts = new[]
          {
            new UIVertex
            {
              // Pairs left then right for rows y 0, 0.5 and 1; the indices below rely on this
              // order.
              color = Style.NormalDarkBdColor,
              position = new Vector3(0.0f, 0.0f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalDarkBdColor,
              position = new Vector3(1.0f, 0.0f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalBdColor,
              position = new Vector3(0.0f, 0.5f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalBdColor,
              position = new Vector3(1.0f, 0.5f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalLightBdColor,
              position = new Vector3(0.0f, 1.0f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalLightBdColor,
              position = new Vector3(1.0f, 1.0f, 0.0f),
            },
          },
          Indices = new[]
          {
            0, 1, 2, 1, 2, 3, 2, 3, 4, 3, 4, 5,
          }
        }
      );
    }
  }
}
