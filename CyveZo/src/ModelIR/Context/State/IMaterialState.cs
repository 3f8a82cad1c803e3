/*
 * Read-only view of one material: ids, name, shader, render queue and keywords, plus parameters
 * split by value type into name-value sequences, with textures as their own states. CacheId and
 * Revision come with the data, and CloneDeep returns another IDisposable state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.ModelIR.Context.State
{
    /// <summary>
    /// What the builder needs to know of one material: its shader and parameter values.
    /// </summary>
    public interface IMaterialState : IDisposable
    {
        string CacheId { get; }
        long Revision { get; }
        string GetId();
        string GetName();
        string GetShaderId();
        int GetRenderQueue();
        string[] GetShaderKeywords();
        IEnumerable<KeyValuePair<string, Color>> GetColorParameters();
        IEnumerable<KeyValuePair<string, float>> GetFloatParameters();
        IEnumerable<KeyValuePair<string, Matrix4x4>> GetMatrixParameters();
        IEnumerable<KeyValuePair<string, ITextureState>> GetTextureParameters();
        IEnumerable<KeyValuePair<string, Vector4>> GetVectorParameters();
        IMaterialState CloneDeep();
    }
}
