/*
 * Base for gradient maps. Each Update reads the Base texture input and gets a gradient texture
 * from the subclass through GetGradientTexture. It blits the base through a shared gradient-map
 * material into a render texture published on the Output key. Initialize must run first to create
 * the 1x1 placeholder render texture, load the material and register the input and output. Update
 * resizes the render texture to the base texture's size, and Dispose releases this instance's
 * reference to it.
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
	/// グラデーションマップのプラグインの実装の基底。
	/// </summary>
	/// <remarks>
	/// 不変条件：
	///		・オブジェクト生成後は<see cref="Initialize"/>を呼び出しておかなければならない。
	/// </remarks>
	internal abstract class GradientMapPluginImplementationBase : IPluginImplementation
	{
		#region constant

		public static readonly PluginInputKey BaseTextureInputKey = new PluginInputKey("Base");

		public static readonly PluginTextureOutputKey TextureOutputKey = new PluginTextureOutputKey("Output");

		#endregion




		#region private

		private bool disposed = false;

		private PluginInput baseTextureInput = null;

		private PluginTextureOutput textureOutput = null;

		/// <summary>
		/// One material shared by all instances and loaded on the first Initialize. Both textures
		/// and the keyword list are set before every blit, so no instance relies on state left by
		/// another.
		/// </summary>
		private static Material gradientMapMaterial = null;

		private ReferenceCounted<RenderTexture> renderTexture = null;

		#endregion




		#region IPluginImplementation

		public string OutputTextureName { get; set; }

		public virtual void Initialize(PluginImplementationArgs args)
		{
			this.renderTexture = new ReferenceCounted<RenderTexture>(new RenderTexture(1, 1, 0, RenderTextureFormat.ARGB32), DeleterUtil.RenderTextureReleaseDestroyDeleter);
			this.renderTexture.Body.Create();
			// The name applies only to this placeholder, so OutputTextureName must be set before
			// Initialize. Textures created on resize are left unnamed.
			this.renderTexture.Body.name = this.OutputTextureName;

			if (GradientMapPluginImplementationBase.gradientMapMaterial == null)
			{
				GradientMapPluginImplementationBase.gradientMapMaterial = UnityEngine.Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/GradientMap/GradientMap"));
			}

			this.baseTextureInput = new PluginInput();
			args.Inputs.Add(GradientMapPluginImplementationBase.BaseTextureInputKey, this.baseTextureInput);

			this.textureOutput = new PluginTextureOutput();
			this.textureOutput.OutputTexture = this.renderTexture.Cast<Texture>();
			this.textureOutput.NeedsUpdateDependents = true;
			args.TextureOutputs.Add(GradientMapPluginImplementationBase.TextureOutputKey, this.textureOutput);
		}

		public bool Update(PluginImplementationArgs args, bool sync)
		{
			var baseTextureId = this.baseTextureInput.Reference as TextureId;

			// A missing or wrong-typed Base reference logs a warning and returns false, and the
			// output keeps its last contents.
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

			// The async fetch returns false while the texture is still loading. The sync branch
			// gets it with GetSync.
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

			bool needsUpdateDependents;
			Texture gradientTexture;
			// The subclass runs before the change check so it can report a new gradient. Its false
			// return aborts the update.
			if (!this.GetGradientTexture(sync, args, out needsUpdateDependents, out gradientTexture))
			{
				return false;
			}

			// Without a change in the base texture, the gradient or the caller's flag, Update
			// returns true and keeps the existing output.
			if (!(baseTexture.NeedsUpdateDependents || needsUpdateDependents || args.NeedsUpdate))
			{
				return true;
			}

			// On a size change the old texture's reference is released. The new texture is
			// assigned to the output with its dirty flag set, so dependents see the replacement.
			if (this.renderTexture.Body.width != baseTexture.TextureBody.Body.width || this.renderTexture.Body.height != baseTexture.TextureBody.Body.height)
			{
				this.renderTexture.DecrementReferenceCount();
				this.renderTexture = new ReferenceCounted<RenderTexture>(new RenderTexture(baseTexture.TextureBody.Body.width, baseTexture.TextureBody.Body.height, 0, RenderTextureFormat.ARGB32), DeleterUtil.RenderTextureReleaseDestroyDeleter);
				this.renderTexture.Body.Create();

				this.textureOutput.OutputTexture = this.renderTexture.Cast<Texture>();
				this.textureOutput.NeedsUpdateDependents = true;
			}

			// Wrap modes are copied from the base texture on each update.
			this.renderTexture.Body.wrapModeU = baseTexture.TextureBody.Body.wrapModeU;
			this.renderTexture.Body.wrapModeV = baseTexture.TextureBody.Body.wrapModeV;

			GradientMapPluginImplementationBase.gradientMapMaterial.SetTexture("_BaseTexture", baseTexture.TextureBody.Body);
			GradientMapPluginImplementationBase.gradientMapMaterial.SetTexture("_GradientTexture", gradientTexture);
			GradientMapPluginImplementationBase.gradientMapMaterial.shaderKeywords = new string[]
			{
			};
			Graphics.Blit(baseTexture.TextureBody.Body, this.renderTexture.Body, GradientMapPluginImplementationBase.gradientMapMaterial);

			this.textureOutput.NeedsUpdateDependents = true;

			args.NotifyUpdated();

			return true;
		}

		/// <summary>
		/// The disposed flag stops a repeated call from releasing the render texture reference
		/// twice.
		/// </summary>
		public virtual void Dispose()
		{
			if (this.disposed)
			{
				return;
			}

			this.disposed = true;

			this.renderTexture.DecrementReferenceCount();
		}

		#endregion




		#region protected

		protected GradientMapPluginImplementationBase()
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
