/*
 * Combines a texture with BlendColor. Each Update reads the texture bound to the Base input. It
 * blits that texture through a shared overlay material, set up from BlendColor, Area, Clipping and
 * CompositionMode, into a render texture published on the Output key. Initialize must run first:
 * it creates a 1x1 placeholder render texture, loads the material and registers the input and
 * output. Update then resizes the render texture to match the base texture. Dispose releases this
 * instance's reference to the current render texture.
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
	/// カラーオーバーレイのプラグインの実装。
	/// </summary>
	internal sealed class ColorOverlayPluginImplementation : IPluginImplementation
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
		/// Shared by every instance and loaded on the first Initialize. Update sets its texture,
		/// color, area and keywords right before each blit, so settings left by another instance
		/// are overwritten.
		/// </summary>
		private static Material material = null;

		private ReferenceCounted<RenderTexture> renderTexture = null;

		#endregion




		#region public

		public string OutputTextureName { get; set; }

		public Protobuf.Specifics.CompositionMode CompositionMode { get; set; }

		public Color BlendColor { get; set; }

		public bool Clipping { get; set; }

		public Rect Area { get; set; }

		#endregion




		#region IPluginImplementation

		public void Initialize(PluginImplementationArgs args)
		{
			// A 1x1 placeholder, so the output exists before any input arrives. Update replaces it
			// once the base texture's size is known.
			this.renderTexture = new ReferenceCounted<RenderTexture>(new RenderTexture(1, 1, 0, RenderTextureFormat.ARGB32), DeleterUtil.RenderTextureReleaseDestroyDeleter);
			this.renderTexture.Body.Create();
			// Only this placeholder gets the name, so OutputTextureName must be set before
			// Initialize. Textures created on resize are left unnamed.
			this.renderTexture.Body.name = this.OutputTextureName;

			if (ColorOverlayPluginImplementation.material == null)
			{
				ColorOverlayPluginImplementation.material = UnityEngine.Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/ColorOverlay/ColorOverlay"));
			}

			this.baseTextureInput = new PluginInput();
			args.Inputs.Add(ColorOverlayPluginImplementation.BaseTextureInputKey, this.baseTextureInput);

			this.textureOutput = new PluginTextureOutput();
			this.textureOutput.OutputTexture = this.renderTexture.Cast<Texture>();
			this.textureOutput.NeedsUpdateDependents = true;
			args.TextureOutputs.Add(ColorOverlayPluginImplementation.TextureOutputKey, this.textureOutput);
		}

		public bool Update(PluginImplementationArgs args, bool sync)
		{
			var baseTextureId = this.baseTextureInput.Reference as TextureId;

			// A missing or wrong-typed input is logged and the update is skipped without touching
			// the output.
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

			// In async mode a texture that is still loading gives null, and Update returns false
			// without rendering. The sync branch waits on GetSync instead.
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

			// Nothing is redrawn unless the base texture reports a change or the caller forces an
			// update. Returning true keeps the previous output.
			if (!baseTexture.NeedsUpdateDependents && !args.NeedsUpdate)
			{
				return true;
			}

			// On a size change this instance's reference to the old texture is released, and a new
			// texture of the base size is published with its dirty flag set. For example, the 1x1
			// placeholder becomes 1024x1024 on the first 1024x1024 input.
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

			ColorOverlayPluginImplementation.material.SetTexture("_BaseTexture", baseTexture.TextureBody.Body);
			ColorOverlayPluginImplementation.material.SetColor("_BlendColor", this.BlendColor);
			// Area is packed as (xMin, yMin, xMax, yMax), so Rect(0.25, 0.5, 0.5, 0.25) becomes
			// (0.25, 0.5, 0.75, 0.75).
			ColorOverlayPluginImplementation.material.SetVector("_Area", new Vector4(this.Area.xMin, this.Area.yMin, this.Area.xMax, this.Area.yMax));
			// _CLIPPING is added only when Clipping is set; the null entry is filtered out. The
			// composition keyword drops the first 11 characters of the enum name, which assumes
			// the name starts with Composition. A value named CompositionLinearBurn would give
			// _COMP_LINEAR_BURN.
			ColorOverlayPluginImplementation.material.shaderKeywords =
				new string[]
				{
					this.Clipping ? "_CLIPPING" : null,
					"_COMP_" + ColorOverlayPluginImplementation.ToUpperSnakeCase(this.CompositionMode.ToString().Remove(0, "Composition".Length)),
				}
				.Where(x => x != null)
				.ToArray();
			Graphics.Blit(baseTexture.TextureBody.Body, this.renderTexture.Body, ColorOverlayPluginImplementation.material);

			this.textureOutput.NeedsUpdateDependents = true;

			args.NotifyUpdated();

			return true;
		}

		public void Dispose()
		{
			// The flag stops a second Dispose from releasing the render texture reference twice.
			if (this.disposed)
			{
				return;
			}

			this.disposed = true;

			this.renderTexture.DecrementReferenceCount();
		}

		#endregion




		#region private

		/// <summary>
		/// Puts an underscore before every uppercase letter except the first, then uppercases the
		/// result. LinearBurn gives LINEAR_BURN, and ABc gives A_BC.
		/// </summary>
		private static string ToUpperSnakeCase(string s)
		{
			return
				string.Concat
				(
					s.Select((x, i) => i > 0 && char.IsUpper(x) ? "_" + x : x.ToString())
				)
				.ToUpper();
		}

		#endregion
	}
}
