/*
 * A gradient map whose gradient comes from a third texture input. Initialize adds a Gradient input
 * after the base class has set up Base and Output. GetGradientTexture fetches that texture from
 * the project and hands its body and change flag to the base Update.
 */
using UnityEngine;
using CyveZo.ModelGraph;

namespace CyveZo.Plugin
{
	/// <summary>
	/// グラデーションマップのプラグインの実装。
	/// </summary>
	internal sealed class GradientMapPluginImplementation : GradientMapPluginImplementationBase
	{
		#region constant

		public static readonly PluginInputKey GradientTextureInputKey = new PluginInputKey("Gradient");

		#endregion




		#region private

		private PluginInput gradientTextureInput = null;

		#endregion




		#region GradientMapPluginImplementationBase

		public override void Initialize(PluginImplementationArgs args)
		{
			base.Initialize(args);

			this.gradientTextureInput = new PluginInput();
			args.Inputs.Add(GradientMapPluginImplementation.GradientTextureInputKey, this.gradientTextureInput);
		}

		/// <summary>
		/// In async mode, a gradient texture that is not loaded yet returns false with a null
		/// texture, and the base Update aborts. Otherwise needsUpdateDependents mirrors the
		/// gradient texture's own flag, so a change to the gradient alone triggers a redraw.
		/// </summary>
		protected override bool GetGradientTexture(bool sync, PluginImplementationArgs args, out bool needsUpdateDependents, out Texture texture)
		{
			var gradientTextureId = this.gradientTextureInput.Reference as TextureId;

			// A missing or wrong-typed gradient input is logged and returns false with no texture.
			if (gradientTextureId == null)
			{
				if (this.gradientTextureInput.Reference != null)
				{
					UnityEngine.Debug.LogWarning("Invalid type input for TextureOverlayPlugin");
				}
				else
				{
					UnityEngine.Debug.LogWarning("No input for TextureOverlayPlugin");
				}

				needsUpdateDependents = false;
				texture = null;
				return false;
			}

			var gradientTextureWrapper = args.Project.GetTexture(gradientTextureId);

			ITexture gradientTexture;

			if (!sync)
			{
				gradientTextureWrapper.GetAsync(out gradientTexture);

				if (gradientTexture == null)
				{
					needsUpdateDependents = false;
					texture = null;
					return false;
				}
			}
			else
			{
				gradientTexture = gradientTextureWrapper.GetSync();
			}

			needsUpdateDependents = gradientTexture.NeedsUpdateDependents;
			texture = gradientTexture.TextureBody.Body;
			return true;
		}

		#endregion
	}
}
