/*
 * Base for gradient-map overlays. Each Update reads the Base and Blend textures from its inputs
 * and asks the subclass for a gradient through GetGradientTexture. It then blits the base texture
 * through a shared overlay material into a render texture published on the Output key. The sources
 * are fetched in that order, and any one that is missing or not yet loaded stops the update with
 * false. The render texture follows the base texture's size and is released by Dispose. Overrides
 * of Initialize and Dispose call these base versions, as the skin subclass does.
 */
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Unity;
using CyveZo.ModelGraph;
using Material = UnityEngine.Material;

namespace CyveZo.Plugin
{
	/// <summary>
	/// グラデーションマップオーバーレイのプラグインの実装の基底。
	/// </summary>
	/// <remarks>
	/// 不変条件：
	///		・オブジェクト生成後は<see cref="Initialize"/>を呼び出しておかなければならない。
	/// </remarks>
	internal abstract class GradientMapOverlayPluginImplementationBase : IPluginImplementation
	{
		#region constant

		public static readonly PluginInputKey BaseTextureInputKey = new PluginInputKey("Base");

		public static readonly PluginInputKey BlendTextureInputKey = new PluginInputKey("Blend");

		public static readonly PluginTextureOutputKey TextureOutputKey = new PluginTextureOutputKey("Output");

		#endregion




		#region private

		private bool disposed = false;

		private PluginInput baseTextureInput = null;

		private PluginInput blendTextureInput = null;

		private PluginTextureOutput textureOutput = null;

		private static Material copyMaterial = null;

		/// <summary>
		/// Shared by all instances and loaded on the first Initialize. Update sets every texture,
		/// the weight and the keywords before each blit, so state left by another instance is
		/// overwritten.
		/// </summary>
		private static Material gradientMapOverlayMaterial = null;

		private ReferenceCounted<RenderTexture> renderTexture = null;

		#endregion




		#region IPluginImplementation

		public string OutputTextureName { get; set; }

		/// <summary>
		/// When true, the _Weight value sent to the shader is 0 instead of 1.
		/// </summary>
		public bool SkinColorDisabled { get; set; }

		public virtual void Initialize(PluginImplementationArgs args)
		{
			// A 1x1 placeholder, so the output exists from Initialize on. Update recreates it at
			// the base texture's size.
			this.renderTexture = new ReferenceCounted<RenderTexture>(new RenderTexture(1, 1, 0, RenderTextureFormat.ARGB32), DeleterUtil.RenderTextureReleaseDestroyDeleter);
			this.renderTexture.Body.Create();
			this.renderTexture.Body.name = this.OutputTextureName;

			if (GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial == null)
			{
				GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial = UnityEngine.Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/GradientMap/GradientMapOverlay"));
			}

			if (GradientMapOverlayPluginImplementationBase.copyMaterial == null)
			{
				GradientMapOverlayPluginImplementationBase.copyMaterial = UnityEngine.Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/TextureOverlay/Copy"));
			}

			this.baseTextureInput = new PluginInput();
			args.Inputs.Add(GradientMapOverlayPluginImplementationBase.BaseTextureInputKey, this.baseTextureInput);

			this.blendTextureInput = new PluginInput();
			args.Inputs.Add(GradientMapOverlayPluginImplementationBase.BlendTextureInputKey, this.blendTextureInput);

			this.textureOutput = new PluginTextureOutput();
			this.textureOutput.OutputTexture = this.renderTexture.Cast<Texture>();
			this.textureOutput.NeedsUpdateDependents = true;
			args.TextureOutputs.Add(GradientMapOverlayPluginImplementationBase.TextureOutputKey, this.textureOutput);
		}

		public bool Update(PluginImplementationArgs args, bool sync)
		{
			var baseTextureId = this.baseTextureInput.Reference as TextureId;

			// Each source is checked in turn. A missing or wrong-typed reference logs a warning
			// and returns false. In async mode, a texture that is not loaded yet returns false
			// without a warning.
			if (baseTextureId == null)
			{
				if (this.baseTextureInput.Reference != null)
				{
					UnityEngine.Debug.LogWarning("Invalid type input for TextureOverlayPlugin");
				}
				else
				{
					UnityEngine.Debug.LogWarning("No input for TextureOverlayPlugin");
				}

				return false;
			}

			var baseTextureWrapper = args.Project.GetTexture(baseTextureId);

			ITexture baseTexture;

			if (!sync)
			{
				baseTextureWrapper.GetAsync(out baseTexture);

				if (baseTexture == null)
				{
					return false;
				}
			}
			else
			{
				baseTexture = baseTextureWrapper.GetSync();
			}

			var blendTextureId = this.blendTextureInput.Reference as TextureId;

			if (blendTextureId == null)
			{
				if (this.blendTextureInput.Reference != null)
				{
					UnityEngine.Debug.LogWarning("Invalid type input for TextureOverlayPlugin");
				}
				else
				{
					UnityEngine.Debug.LogWarning("No input for TextureOverlayPlugin");
				}

				return false;
			}

			var blendTextureWrapper = args.Project.GetTexture(blendTextureId);

			ITexture blendTexture;

			if (!sync)
			{
				blendTextureWrapper.GetAsync(out blendTexture);

				if (blendTexture == null)
				{
					return false;
				}
			}
			else
			{
				blendTexture = blendTextureWrapper.GetSync();
			}

			bool needsUpdateDependents;
			Texture gradientTexture;
			// Called before the change check so the subclass can report a new gradient. A false
			// return aborts the whole update.
			if (!this.GetGradientTexture(sync, args, out needsUpdateDependents, out gradientTexture))
			{
				return false;
			}

			// Redraws only if one of the three textures or the caller's update flag reports a
			// change. Otherwise true keeps the previous output.
			if (!(baseTexture.NeedsUpdateDependents || blendTexture.NeedsUpdateDependents || needsUpdateDependents || args.NeedsUpdate))
			{
				return true;
			}

			// A size mismatch, such as the initial 1x1 against a 512x512 base, releases this
			// instance's reference to the old texture. A new texture sized to the base is then
			// published with its dirty flag set.
			if (this.renderTexture.Body.width != baseTexture.TextureBody.Body.width || this.renderTexture.Body.height != baseTexture.TextureBody.Body.height)
			{
				this.renderTexture.DecrementReferenceCount();
				this.renderTexture = new ReferenceCounted<RenderTexture>(new RenderTexture(baseTexture.TextureBody.Body.width, baseTexture.TextureBody.Body.height, 0, RenderTextureFormat.ARGB32), DeleterUtil.RenderTextureReleaseDestroyDeleter);
				this.renderTexture.Body.Create();

				this.textureOutput.OutputTexture = this.renderTexture.Cast<Texture>();
				this.textureOutput.NeedsUpdateDependents = true;
			}

			this.renderTexture.Body.wrapModeU = baseTexture.TextureBody.Body.wrapModeU;
			this.renderTexture.Body.wrapModeV = baseTexture.TextureBody.Body.wrapModeV;

			GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial.SetTexture("_BaseTexture", baseTexture.TextureBody.Body);
			GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial.SetTexture("_BlendTexture", blendTexture.TextureBody.Body);
			GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial.SetTexture("_GradientTexture", gradientTexture);
			GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial.SetFloat("_Weight", this.SkinColorDisabled ? 0.0f : 1.0f);
			// Clears the keyword list, so no shader keyword is enabled for this blit.
			GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial.shaderKeywords = new string[]
			{
			};
			// The base texture is the blit source. The blend and gradient textures reach the
			// shader only through the material properties set above.
			Graphics.Blit(baseTexture.TextureBody.Body, this.renderTexture.Body, GradientMapOverlayPluginImplementationBase.gradientMapOverlayMaterial);

			this.textureOutput.NeedsUpdateDependents = true;

			args.NotifyUpdated();

			return true;
		}

		public virtual void Dispose()
		{
			// Guards against releasing the render texture reference twice.
			if (this.disposed)
			{
				return;
			}

			this.disposed = true;

			this.renderTexture.DecrementReferenceCount();
		}

		#endregion




		#region protected

		/// <summary>
		/// Protected, so only subclasses that supply GetGradientTexture can be created.
		/// </summary>
		protected GradientMapOverlayPluginImplementationBase()
		{
		}

		/// <summary>
		/// テクスチャマッピングに使用するグラデーションテクスチャを取得する。
		/// </summary>
		/// <returns>実行に成功したならTrue。</returns>
		protected abstract bool GetGradientTexture(bool sync, PluginImplementationArgs args, out bool needsUpdateDependents, out Texture texture);

		#endregion
	}
}
