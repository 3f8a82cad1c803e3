/*
 * Gradient background drawn as a custom UI mesh with the default VRoid UI material. It uses the
 * dark colour at y 0, the normal colour at y 0.5 and the light colour at y 1, and each colour
 * spans the full width.
 */
using UnityEngine;
using MilaBex.UI;
using Mux.Markup.Extras;
using MilaBex.UI.View;
using UIMesh = Mux.Markup.Extras.UIMesh;

namespace VRoidStudio.GUI.UserControls
{
  internal sealed class NormalBackground : UIMesh
  {
    public NormalBackground()
    {
      Material = StaticResources.VRoidUIDefaultMaterial;
      // Indices form four triangles, two per band: (0,1,2) and (1,2,3) fill the band from y 0 to
      // 0.5, and (2,3,4) and (3,4,5) fill the band from 0.5 to 1.
      Items.Add(
        new UIVertexStream
        {
          Verts = new[]
          {
            new UIVertex
            {
              // Vertices come in left/right pairs per row (x 0 and 1), so indices 0–1, 2–3 and 4–5
              // are the three rows.
              color = Style.NormalDarkBgColor,
              position = new Vector3(0.0f, 0.0f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalDarkBgColor,
              position = new Vector3(1.0f, 0.0f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalBgColor,
              position = new Vector3(0.0f, 0.5f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalBgColor,
              position = new Vector3(1.0f, 0.5f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalLightBgColor,
              position = new Vector3(0.0f, 1.0f, 0.0f),
            },
            new UIVertex
            {
              color = Style.NormalLightBgColor,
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
