/*
 * Renders a warped matcap of an input texture into a 512x512 render texture that this instance
 * owns and exposes as its texture output. Initialize must run before Update: it creates that
 * render texture, instantiates the shared material on first use and registers the input and
 * output. Update resolves the input to a TextureId and fetches it synchronously or asynchronously.
 * It redraws only when the input or this node needs updating, by setting material properties and
 * blitting. Dispose drops this instance's reference once.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Unity;
using CyveZo.ModelGraph;
using CyveZo.Restorable;
using Material = UnityEngine.Material;

namespace CyveZo.Plugin
{
    /// <summary>Plugin to render a warped matcap texture from an input texture</summary>
    internal sealed class MatcapWarpPluginImplementation : IPluginImplementation
    {
        public static readonly PluginInputKey TextureInputKey = new PluginInputKey("Input");
        public static readonly PluginTextureOutputKey TextureOutputKey = new PluginTextureOutputKey("Output");
        
        public struct Parameters
        {
            public Color baseColor;
            public float strength;
            public float compression;
            /// <summary>
            /// Angle in radians; Update converts it to degrees before building the Z rotation.
            /// </summary>
            public float rotation;
            public bool flip;

            public Parameters(Color baseColor, float strength, float compression, float rotation, bool flip) {
                this.baseColor = baseColor;
                this.strength = strength;
                this.compression = compression;
                this.rotation = rotation;
                this.flip = flip;
            }
        }
        public Parameters Params { get; set; }
        
        public string OutputTextureName { get; set; }

        bool disposed = false;

        PluginInput textureInput;
        PluginTextureOutput textureOutput;

        /// <summary>
        /// Static, so every instance shares one material; each Update sets all of its properties
        /// right before its own Blit.
        /// </summary>
        private static Material material;
        private ReferenceCounted<RenderTexture> renderTexture;

        public void Initialize(PluginImplementationArgs args)
        {
            // No depth buffer; the reference-counted wrapper pairs the texture with a deleter, and
            // the output below shares this same body through Cast.
            renderTexture = new ReferenceCounted<RenderTexture>(new RenderTexture(512, 512, 0,RenderTextureFormat.ARGB32), DeleterUtil.RenderTextureReleaseDestroyDeleter);
            renderTexture.Body.Create();
            renderTexture.Body.name = OutputTextureName;

            if (material == null) {
                material = UnityEngine.Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/MatcapWarp/MatcapWarp"));
            }

            textureInput = new PluginInput();
            args.Inputs.Add(TextureInputKey, textureInput);
            
            textureOutput = new PluginTextureOutput();
            textureOutput.OutputTexture = renderTexture.Cast<Texture>();
            textureOutput.NeedsUpdateDependents = true;
            args.TextureOutputs.Add(TextureOutputKey, textureOutput);
        }

        public bool Update(PluginImplementationArgs args, bool sync)
        {
            var inputId = textureInput.Reference as TextureId;
            if (inputId == null)
            {
                if (textureInput.Reference != null)
                    Debug.LogWarning("Invalid type input for MatcapDeformPlugin");
                else
                    Debug.LogWarning("No input for MatcapDeformPlugin");
                return false;
            }

            RestorableWrapper<ITexture> inputTex = args.Project.GetTexture(inputId);

            ITexture inputTexture;
            // In the async path a null texture means it is not available yet, so Update returns
            // false without drawing.
            if (!sync) {
                inputTex.GetAsync(out inputTexture);
                if (inputTexture == null)
                    return false;
            } else {
                inputTexture = inputTex.GetSync();
            }
            
            // Skips the redraw when neither the input texture nor this node has changed, leaving
            // the previous render texture contents as the output.
            if (!inputTexture.NeedsUpdateDependents && !args.NeedsUpdate) {
                return true;
            }
            
            // Scale times rotation, so a UV is rotated first and then mirrored in X when flip is
            // set; for example, rotation = π/2 gives a 90° turn about Z.
            Matrix4x4 uvTransform = Matrix4x4.Scale(new Vector3(Params.flip ? -1.0f : 1.0f, 1, 1))
                                  * Matrix4x4.Rotate(Quaternion.Euler(0,0,Params.rotation * Mathf.Rad2Deg));

            material.SetColor("_BaseColor", Params.baseColor);
            material.SetTexture("_MainTex", inputTexture.TextureBody.Body);
            material.SetFloat("_CompressionRatio", Params.compression);
            material.SetFloat("_Strength", Params.strength);
            material.SetMatrix("_TextureTransform", uvTransform);
            Graphics.Blit(inputTexture.TextureBody.Body, renderTexture.Body, material);

            textureOutput.NeedsUpdateDependents = true;
            args.NotifyUpdated();

            return true;
        }

        public void Dispose()
        {
            // Keeps a second call from decrementing the shared reference count again.
            if (disposed)
                return;
            disposed = true;

            renderTexture.DecrementReferenceCount();
        }
    }
}
