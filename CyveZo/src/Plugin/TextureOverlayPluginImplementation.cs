/*
 * Composites a blend texture over a base texture into an output render texture. When the blend
 * color is enabled, the first pass uses the ColorOverlay material to draw into an intermediate
 * render texture, and the second pass uses the TextureOverlay material to combine the base texture
 * with that intermediate (or with the raw blend texture) into the output. Initialize must run
 * first to create both targets and register the two inputs and the output. Update reads the
 * inputs, resizes the targets to match the base texture and redraws, and Dispose releases both
 * targets.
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
    ///     テクスチャをオーバーレイで重ねるプラグイン実装
    /// </summary>
    internal sealed class TextureOverlayPluginImplementation : IPluginImplementation
    {
        /// <summary>
        /// Keys under which Initialize registers the inputs and the output in the plugin arguments.
        /// </summary>
        public static readonly PluginInputKey BaseTextureInputKey = new PluginInputKey("Base");
        public static readonly PluginInputKey BlendTextureInputKey = new PluginInputKey("Blend");
        public static readonly PluginTextureOutputKey TextureOutputKey = new PluginTextureOutputKey("Output");

        /// <summary>
        /// Static, so all instances share these materials, and each Update sets every property it
        /// uses before blitting. Instantiate copies the loaded asset, so these changes do not alter
        /// the resource itself.
        /// </summary>
        private static Material colorOverlayMaterial;
        private static Material textureOverlayMaterial;

        private bool disposed;
        private PluginInput baseTextureInput;
        private PluginInput blendTextureInput;
        private PluginTextureOutput textureOutput;
        /// <summary>
        /// Intermediate target for the color pass. It is replaced with one of the base texture's
        /// size whenever the sizes differ.
        /// </summary>
        private ReferenceCounted<RenderTexture> renderTexture1;
        /// <summary>
        /// Output target exposed through textureOutput.
        /// </summary>
        private ReferenceCounted<RenderTexture> renderTexture2;

        /// <summary>
        /// Read only in Initialize to name the first output render texture.
        /// </summary>
        public string OutputTextureName { get; set; }

        public Color BlendColor { get; set; }
        public bool BlendColorDisabled { get; set; }

        /// <summary>
        /// The enum name without its "Composition" prefix becomes a shader keyword. Mode and
        /// clipping 1 drive the color pass, and mode and clipping 2 drive the texture pass.
        /// </summary>
        public Protobuf.Specifics.CompositionMode CompositionMode1 { get; set; }
        public bool Clipping1 { get; set; }

        public Protobuf.Specifics.CompositionMode CompositionMode2 { get; set; }
        public bool Clipping2 { get; set; }

        /// <summary>
        /// Passed to both materials as the vector (xMin, yMin, xMax, yMax).
        /// </summary>
        public Rect Area { get; set; }

        public void Initialize(PluginImplementationArgs args)
        {
            // Starts at 1x1. Update recreates it at the base texture's size before it is first
            // drawn into.
            renderTexture1 =
                new ReferenceCounted<RenderTexture>(
                    new RenderTexture(1, 1, 0, RenderTextureFormat.ARGB32),
                    DeleterUtil.RenderTextureReleaseDestroyDeleter);
            renderTexture1.Body.Create();
            renderTexture1.Body.name = "IntermediateTexture";

            renderTexture2 =
                new ReferenceCounted<RenderTexture>(
                    new RenderTexture(1, 1, 0, RenderTextureFormat.ARGB32),
                    DeleterUtil.RenderTextureReleaseDestroyDeleter);
            renderTexture2.Body.Create();
            renderTexture2.Body.name = OutputTextureName;

            // The materials are loaded and copied only on the first Initialize of any instance.
            if (colorOverlayMaterial == null)
            {
                colorOverlayMaterial = Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/ColorOverlay/ColorOverlay"));
            }

            if (textureOverlayMaterial == null)
            {
                textureOverlayMaterial = Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/TextureOverlay/TextureOverlay"));
            }

            baseTextureInput = new PluginInput();
            args.Inputs.Add(BaseTextureInputKey, baseTextureInput);

            blendTextureInput = new PluginInput();
            args.Inputs.Add(BlendTextureInputKey, blendTextureInput);

            textureOutput = new PluginTextureOutput();
            // The output is registered now, so dependents can see a texture before any Update has
            // drawn into it.
            textureOutput.OutputTexture = renderTexture2.Cast<Texture>();
            textureOutput.NeedsUpdateDependents = true;
            args.TextureOutputs.Add(TextureOutputKey, textureOutput);
        }

        /// <summary>
        /// Returns false when an input is missing or has the wrong type, or when an async texture
        /// is not yet available. Returns true both when nothing needed redrawing and after a
        /// redraw.
        /// </summary>
        public bool Update(PluginImplementationArgs args, bool sync)
        {
            // A missing or wrong-typed input is logged and the update returns false without
            // looking up any texture.
            var baseTextureId = baseTextureInput.Reference as TextureId;
            if (baseTextureId == null)
            {
                if (baseTextureInput.Reference != null)
                {
                    Debug.LogWarning("Invalid type input for TextureOverlayPlugin");
                }
                else
                {
                    Debug.LogWarning("No input for TextureOverlayPlugin");
                }
                return false;
            }

            var blendTextureId = blendTextureInput.Reference as TextureId;
            if (blendTextureId == null)
            {
                if (blendTextureInput.Reference != null)
                {
                    Debug.LogWarning("Invalid type input for TextureOverlayPlugin");
                }
                else
                {
                    Debug.LogWarning("No input for TextureOverlayPlugin");
                }
                return false;
            }

            var baseTextureW = args.Project.GetTexture(baseTextureId);
            ITexture baseTexture;
            if (!sync)
            {
                // On the async path, a null texture means it is not available yet, so the update
                // stops without drawing.
                baseTextureW.GetAsync(out baseTexture);
                if (baseTexture == null)
                {
                    return false;
                }
            }
            else
            {
                baseTexture = baseTextureW.GetSync();
            }

            var blendTextureW = args.Project.GetTexture(blendTextureId);
            ITexture blendTexture;
            if (!sync)
            {
                blendTextureW.GetAsync(out blendTexture);
                if (blendTexture == null)
                {
                    return false;
                }
            }
            else
            {
                blendTexture = blendTextureW.GetSync();
            }

            // When neither input changed and no update is requested, the method returns success
            // without touching the output or its NeedsUpdateDependents flag.
            if (!baseTexture.NeedsUpdateDependents && !blendTexture.NeedsUpdateDependents && !args.NeedsUpdate)
            {
                return true;
            }

            // Example: a 512x256 base texture against the initial 1x1 target causes the old
            // reference to be given up and a 512x256 target to be created.
            if (renderTexture1.Body.width != baseTexture.TextureBody.Body.width || renderTexture1.Body.height != baseTexture.TextureBody.Body.height)
            {
                renderTexture1.DecrementReferenceCount();

                renderTexture1 =
                    new ReferenceCounted<RenderTexture>(
                        new RenderTexture(baseTexture.TextureBody.Body.width, baseTexture.TextureBody.Body.height, 0, RenderTextureFormat.ARGB32),
                        DeleterUtil.RenderTextureReleaseDestroyDeleter);
                renderTexture1.Body.Create();
            }

            if (renderTexture2.Body.width != baseTexture.TextureBody.Body.width || renderTexture2.Body.height != baseTexture.TextureBody.Body.height)
            {
                renderTexture2.DecrementReferenceCount();

                renderTexture2 =
                    new ReferenceCounted<RenderTexture>(
                        new RenderTexture(baseTexture.TextureBody.Body.width, baseTexture.TextureBody.Body.height, 0, RenderTextureFormat.ARGB32),
                        DeleterUtil.RenderTextureReleaseDestroyDeleter);
                renderTexture2.Body.Create();
                // The output still holds the replaced target, so it must be pointed at the new
                // one.
                textureOutput.OutputTexture = renderTexture2.Cast<Texture>();
            }

            // Copies the base texture's wrap modes so the output wraps the same way as the base.
            renderTexture2.Body.wrapModeU = baseTexture.TextureBody.Body.wrapModeU;
            renderTexture2.Body.wrapModeV = baseTexture.TextureBody.Body.wrapModeV;

            if (!BlendColorDisabled)
            {
                colorOverlayMaterial.SetTexture("_BaseTexture", blendTexture.TextureBody.Body);
                colorOverlayMaterial.SetColor("_BlendColor", BlendColor);
                colorOverlayMaterial.SetVector("_Area", new Vector4(Area.xMin, Area.yMin, Area.xMax, Area.yMax));
                // Example: a mode named CompositionSoftLight with clipping on yields the keywords
                // "_CLIPPING" and "_COMP_SOFT_LIGHT". With clipping off, the null entry is
                // filtered out and only the mode keyword remains.
                colorOverlayMaterial.shaderKeywords =
                    new[] { Clipping1 ? "_CLIPPING" : null, "_COMP_" + ToUpperSnakeCase(CompositionMode1.ToString().Remove(0, "Composition".Length)) }
                        .Where(x => x != null).ToArray();
                Graphics.Blit(baseTexture.TextureBody.Body, renderTexture1.Body, colorOverlayMaterial);
            }

            textureOverlayMaterial.SetTexture("_BaseTexture", baseTexture.TextureBody.Body);
            // When the blend color is disabled, the raw blend texture is used directly and
            // renderTexture1 is not drawn this update.
            textureOverlayMaterial.SetTexture("_BlendTexture",
                BlendColorDisabled
                    ? blendTexture.TextureBody.Body
                    : renderTexture1.Body);
            textureOverlayMaterial.SetVector("_Area", new Vector4(Area.xMin, Area.yMin, Area.xMax, Area.yMax));
            textureOverlayMaterial.shaderKeywords =
                new[] { Clipping2 ? "_CLIPPING" : null, "_COMP_" + ToUpperSnakeCase(CompositionMode2.ToString().Remove(0, "Composition".Length)) }
                    .Where(x => x != null).ToArray();
            Graphics.Blit(renderTexture1.Body, renderTexture2.Body, textureOverlayMaterial);

            // Flags the output as changed so its dependents update, then reports the update.
            textureOutput.NeedsUpdateDependents = true;

            args.NotifyUpdated();
            return true;
        }

        private static string ToUpperSnakeCase(string s)
        {
            // Inserts "_" before each uppercase letter after the first and uppercases the whole
            // string, so "SoftLight" becomes "SOFT_LIGHT". An empty string stays empty.
            return string.Concat(s.Select((x, i) => i > 0 && char.IsUpper(x) ? "_" + x : x.ToString())).ToUpper();
        }

        public void Dispose()
        {
            // The guard makes repeated Dispose calls harmless, so each reference count is
            // decremented only once.
            if (disposed) return;

            disposed = true;

            renderTexture1.DecrementReferenceCount();
            renderTexture2.DecrementReferenceCount();
        }
    }
}
