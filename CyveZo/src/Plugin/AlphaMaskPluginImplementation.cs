/*
 * Masks a base texture with an alpha-mask texture and writes the result into a render texture that
 * is published as this plugin's texture output. Initialize registers two inputs and one output and
 * creates a 1x1 placeholder render texture, so it must run before Update, which reads the input
 * fields it sets. Update resolves both inputs to textures, stops early when one is missing or
 * still loading, and skips drawing when nothing upstream changed. Otherwise it resizes the render
 * texture to the base texture, sets the shared material and blits. Dispose releases this object's
 * reference to the render texture.
 */
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Unity;
using CyveZo.ModelGraph;
using CyveZo.Restorable;
using Material = UnityEngine.Material;

namespace CyveZo.Plugin
{
    internal sealed class AlphaMaskPluginImplementation : IPluginImplementation
    {
        /// <summary>
        /// Keys under which the inputs and the output are registered in Initialize; the graph looks
        /// up connections by these keys.
        /// </summary>
        public static readonly PluginInputKey BaseTextureInputKey = new PluginInputKey("Base");

        public static readonly PluginInputKey AlphaMaskTextureInputKey = new PluginInputKey("AlphaMask");

        public static readonly PluginTextureOutputKey TextureOutputKey = new PluginTextureOutputKey("Output");

        /// <summary>
        /// Only applied as the name of the render texture created in Initialize, so it must be set
        /// before Initialize to take effect.
        /// </summary>
        public string OutputTextureName { get; set; }

        /// <summary>
        /// Sent to the shader as (xMin, yMin, xMax, yMax); for example Rect(0.25, 0.25, 0.5, 0.5)
        /// becomes (0.25, 0.25, 0.75, 0.75).
        /// </summary>
        public Rect Area { get; set; }

        /// <summary>
        /// Set on the first Dispose, so the render texture's reference count is decremented only
        /// once.
        /// </summary>
        bool disposed;

        PluginInput baseTextureInput;

        PluginInput alphaMaskTextureInput;

        PluginTextureOutput textureOutput;

        /// <summary>
        /// Shared by every instance. Each Update sets its textures and area right before its own
        /// blit, so no per-instance state lives in it between calls.
        /// </summary>
        static Material alphaMaskMaterial;

        /// <summary>
        /// Reference counted because the output exposes the same texture through Cast. This object
        /// drops its own count when it replaces the texture or is disposed.
        /// </summary>
        ReferenceCounted<RenderTexture> renderTexture;

        public void Initialize(PluginImplementationArgs args)
        {
            // The 1x1 size is a placeholder until the first drawing Update recreates the texture
            // at the base texture's size.
            renderTexture = new ReferenceCounted<RenderTexture>(new RenderTexture(1, 1, 0, RenderTextureFormat.ARGB32), DeleterUtil.RenderTextureReleaseDestroyDeleter);
            renderTexture.Body.Create();
            renderTexture.Body.name = OutputTextureName;

            // The material is loaded only for the first instance. Instantiate makes a copy, so
            // SetTexture and SetVector change the copy and leave the loaded asset untouched.
            if (alphaMaskMaterial == null)
            {
                alphaMaskMaterial = Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/AlphaMask/AlphaMask"));
            }

            baseTextureInput = new PluginInput();
            args.Inputs.Add(BaseTextureInputKey, baseTextureInput);
            
            alphaMaskTextureInput = new PluginInput();
            args.Inputs.Add(AlphaMaskTextureInputKey, alphaMaskTextureInput);
            
            textureOutput = new PluginTextureOutput();
            // Dependents receive the same counted texture viewed as Texture, so they see every
            // blit without the output being reassigned.
            textureOutput.OutputTexture = renderTexture.Cast<Texture>();
            textureOutput.NeedsUpdateDependents = true;
            args.TextureOutputs.Add(TextureOutputKey, textureOutput);
        }

        /// <summary>
        /// Returns false when an input is missing or a texture is still loading in async mode;
        /// true once drawn or when nothing has changed.
        /// </summary>
        public bool Update(PluginImplementationArgs args, bool sync)
        {
            // The `as` cast gives null both when nothing is connected and when the reference has
            // another type; the nested check only chooses which warning to log.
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
            var alphaMaskTextureId = alphaMaskTextureInput.Reference as TextureId;

            if (alphaMaskTextureId == null)
            {
                if (alphaMaskTextureInput.Reference != null)
                {
                    Debug.LogWarning("Invalid type input for TextureOverlayPlugin");
                }
                else
                {
                    Debug.LogWarning("No input for TextureOverlayPlugin");
                }
                return false;
            }

            var baseTexture = args.Project.GetTexture(baseTextureId);

            ITexture baseTextureDereferenced;

            // In async mode the out value stays null until the texture is restored; returning
            // false lets the caller try again later.
            if (!sync)
            {
                baseTexture.GetAsync(out var gotBaseTextureDereferenced);

                if (gotBaseTextureDereferenced == null)
                {
                    return false;
                }

                baseTextureDereferenced = gotBaseTextureDereferenced;
            }
            else
            {
                // Sync mode restores the texture on the spot if needed, so a value is always
                // available here.
                baseTextureDereferenced = baseTexture.GetSync();
            }

            var alphaMaskTexture = args.Project.GetTexture(alphaMaskTextureId);

            ITexture alphaMaskTextureDereferenced;

            if (!sync)
            {
                alphaMaskTexture.GetAsync(out var gotBaseTextureDereferenced);

                if (gotBaseTextureDereferenced == null)
                {
                    return false;
                }

                alphaMaskTextureDereferenced = gotBaseTextureDereferenced;
            }
            else
            {
                alphaMaskTextureDereferenced = alphaMaskTexture.GetSync();
            }

            // If neither texture changed and the graph forces no update, the output from the
            // previous draw stays valid.
            if (!baseTextureDereferenced.NeedsUpdateDependents && !alphaMaskTextureDereferenced.NeedsUpdateDependents && !args.NeedsUpdate) 
            {
                return true;
            }

            // 解像度が変わっていたらスクリーンをリサイズ
            if (renderTexture.Body.width != baseTextureDereferenced.TextureBody.Body.width ||
                renderTexture.Body.height != baseTextureDereferenced.TextureBody.Body.height)
            {
                // Drops this object's count before it replaces the field. For example, a 1x1
                // placeholder and a 512x256 base lead to a new 512x256 texture, which is
                // reassigned to the output.
                renderTexture.DecrementReferenceCount();

                renderTexture = new ReferenceCounted<RenderTexture>(
                    new RenderTexture(
                        baseTextureDereferenced.TextureBody.Body.width,
                        baseTextureDereferenced.TextureBody.Body.height,
                        0,
                        RenderTextureFormat.ARGB32
                    ),
                    DeleterUtil.RenderTextureReleaseDestroyDeleter
                );
                renderTexture.Body.Create();
                textureOutput.OutputTexture = renderTexture.Cast<Texture>();
                textureOutput.NeedsUpdateDependents = true;
            }

            // Copies the wrap modes so that sampling the output repeats or clamps the same way as
            // sampling the base.
            renderTexture.Body.wrapModeU = baseTextureDereferenced.TextureBody.Body.wrapModeU;
            renderTexture.Body.wrapModeV = baseTextureDereferenced.TextureBody.Body.wrapModeV;

            alphaMaskMaterial.SetTexture("_BaseTexture", baseTextureDereferenced.TextureBody.Body);
            alphaMaskMaterial.SetTexture("_AlphaMaskTexture", alphaMaskTextureDereferenced.TextureBody.Body);
            alphaMaskMaterial.SetVector("_Area", new Vector4(Area.xMin, Area.yMin, Area.xMax, Area.yMax));

            // Shaderのオプションを無効化
            alphaMaskMaterial.shaderKeywords = new string[0];

            // The base texture is passed as the blit source and the output render texture as the
            // target, so the result has the base's size.
            Graphics.Blit(baseTextureDereferenced.TextureBody.Body, renderTexture.Body, alphaMaskMaterial);

            textureOutput.NeedsUpdateDependents = true;

            textureOutput.NeedsUpdateDependents = true;

            // Notifies the graph only after the output is drawn and flagged.
            args.NotifyUpdated();

            return true;
        }

        /// <summary>
        /// For example, "AlphaMask" gains an underscore before each capital after the first
        /// character, giving "Alpha_Mask", and is then uppercased to "ALPHA_MASK".
        /// </summary>
        static string ToUpperSnakeCase(string s)
        {
            return string.Concat(s.Select((x, i) => i > 0 && char.IsUpper(x) ? "_" + x.ToString() : x.ToString())).ToUpper();
        }

        public void Dispose()
        {
            // A repeated Dispose returns here.
            if (disposed) return;

            disposed = true;

            renderTexture.DecrementReferenceCount();
        }
    }
}
