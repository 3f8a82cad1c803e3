/*
 * A mutable material description: shader id, render queue, keywords, typed shader parameter maps,
 * source textures and asset, plus a cache id and a revision. The getters expose the stored objects
 * directly. CloneDeep copies every collection while sharing the source asset, and Dispose releases
 * each texture parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using Material = CyveZo.Common.AssetTypes.Material;
using Color = UnityEngine.Color;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class DefaultMaterialState : IMaterialState, IDisposable
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ShaderId { get; set; }

        public int RenderQueue { get; set; }

        public string[] ShaderKeywords { get; set; }

        /// <summary>
        /// The parameter maps are public fields with no default, so they must be assigned before
        /// the getters, CloneDeep or Dispose run.
        /// </summary>
        public Dictionary<string, Color> ColorParameters;

        public Dictionary<string, float> FloatParameters;

        public Dictionary<string, Matrix4x4> MatrixParameters;

        public Dictionary<string, ITextureState> TextureParameters;

        public Dictionary<string, Vector4> VectorParameters;

        public TexturePath[] SourceTexturePaths { get; set; }

        public Material SourceAsset { get; set; }

        public string CacheId { get; set; }

        public long Revision { get; set; }

        public string GetId()
        {
            return this.Id;
        }

        public string GetName()
        {
            return this.Name;
        }

        public string GetShaderId()
        {
            return this.ShaderId;
        }

        public int GetRenderQueue()
        {
            return this.RenderQueue;
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that writes to it changes this state.
        /// </summary>
        public string[] GetShaderKeywords()
        {
            return ShaderKeywords;
        }

        public IEnumerable<KeyValuePair<string, Color>> GetColorParameters()
        {
            return ColorParameters;
        }

        public IEnumerable<KeyValuePair<string, float>> GetFloatParameters()
        {
            return FloatParameters;
        }

        public IEnumerable<KeyValuePair<string, Matrix4x4>> GetMatrixParameters()
        {
            return MatrixParameters;
        }

        public IEnumerable<KeyValuePair<string, ITextureState>> GetTextureParameters()
        {
            return TextureParameters;
        }

        public IEnumerable<KeyValuePair<string, Vector4>> GetVectorParameters()
        {
            return VectorParameters;
        }

        /// <summary>
        /// Arrays and maps are copied, so edits to the clone stay separate. Color, float, Matrix4x4
        /// and Vector4 are value types and copy fully, textures are cloned through their own
        /// CloneDeep, and only SourceAsset is shared by reference.
        /// </summary>
        public IMaterialState CloneDeep()
        {
            var cloned = new DefaultMaterialState();
            cloned.Id = Id;
            cloned.Name = Name;
            cloned.ShaderId = ShaderId;
            cloned.RenderQueue = RenderQueue;
            cloned.ShaderKeywords = ShaderKeywords.ToArray();
            cloned.ColorParameters = ColorParameters.ToDictionary(pair => pair.Key, pair => pair.Value);
            cloned.FloatParameters = FloatParameters.ToDictionary(pair => pair.Key, pair => pair.Value);
            cloned.MatrixParameters = MatrixParameters.ToDictionary(pair => pair.Key, pair => pair.Value);
            // For a DefaultTextureState this adds one to the reference count, so the original and
            // the clone can be disposed independently.
            cloned.TextureParameters = TextureParameters.ToDictionary(pair => pair.Key, pair => pair.Value.CloneDeep());
            cloned.VectorParameters = VectorParameters.ToDictionary(pair => pair.Key, pair => pair.Value);
            cloned.SourceTexturePaths = SourceTexturePaths.ToArray();
            cloned.SourceAsset = SourceAsset;
            cloned.CacheId = CacheId;
            cloned.Revision = Revision;
            return cloned;
        }

        /// <summary>
        /// Only the textures are released; the other maps hold plain values and need no cleanup.
        /// </summary>
        public void Dispose()
        {
            foreach (var textureState in this.TextureParameters.Values)
            {
                textureState.Dispose();
            }
        }
    }
}
