/*
 * A skin-color overlay that builds its gradient on the CPU. A 512x1 texture is filled through
 * SkinGradientMapPluginImplementation.FillTable from the ParameterSet's highlight, main and shadow
 * colors. That texture is handed to the base overlay as the gradient.
 */
using UnityEngine;
using CyveZo.ModelGraph;

namespace CyveZo.Plugin
{
	/// <summary>
	/// 肌色のグラデーションマップオーバーレイのプラグインの実装。
	/// </summary>
	internal sealed class SkinGradientMapOverlayPluginImplementation : GradientMapOverlayPluginImplementationBase
	{
		public SkinGradientMapPluginParameterSet ParameterSet { get; set; }

		#region private

		private bool disposed = false;

		private const int gradientTextureWidth = 512;

		private const int gradientTextureHeight = 1;

		private Texture2D gradientTexture;

		private Color32[] pixels;

		#endregion




		#region GradientMapOverlayPluginImplementationBase

		public override void Initialize(PluginImplementationArgs args)
		{
			base.Initialize(args);

			this.gradientTexture = new Texture2D(gradientTextureWidth, gradientTextureHeight, TextureFormat.RGBA32, false, false);
			// Clamp wrapping keeps lookups at either end of the strip from wrapping to the
			// opposite color.
			this.gradientTexture.wrapModeU = TextureWrapMode.Clamp;
			this.gradientTexture.wrapModeV = TextureWrapMode.Clamp;
			this.pixels = new Color32[gradientTextureWidth];
		}

		/// <summary>
		/// Regenerates and reports a change only when the caller forces an update. Otherwise it
		/// returns the current texture with no change flag.
		/// </summary>
		protected override bool GetGradientTexture(bool sync, PluginImplementationArgs args, out bool needsUpdateDependents, out Texture texture)
		{
			if (!args.NeedsUpdate)
			{
				needsUpdateDependents = false;
				texture = this.gradientTexture;
				return true;
			}

			this.UpdatePixels();
			this.gradientTexture.SetPixels32(this.pixels);
			this.gradientTexture.Apply(false, false);

			needsUpdateDependents = true;
			texture = this.gradientTexture;
			return true;
		}

		private void UpdatePixels()
		{
			// With no ParameterSet the pixel buffer keeps its previous contents, which are default
			// Color32 values on first use, and it is still uploaded.
			if (this.ParameterSet == null)
			{
				return;
			}
			
			SkinGradientMapPluginImplementation.FillTable(
				this.pixels,
				this.ParameterSet.Highlight.Color,
				this.ParameterSet.Main.Color,
				this.ParameterSet.Shadow.Color);
		}

		/// <summary>
		/// base.Dispose runs first and has its own guard. This flag only stops the gradient texture
		/// from being destroyed twice.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if (this.disposed)
			{
				return;
			}

			this.disposed = true;

			UnityEngine.Object.DestroyImmediate(this.gradientTexture);
			this.gradientTexture = null;
		}

		#endregion
	}
}
