/*
 * Pairs a built Material with the revision and shader library entry it was built from; Destroy
 * hands the material to Object.Destroy.
 */
using UnityEngine;
using static CyveZo.Common.ScriptableObjects.ShaderLibrary;
using Object = UnityEngine.Object;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class MaterialBuildCache
    {
        public Material CachedMaterial { get; set; }

        public long Revision { get; set; }

        public Entry ShaderEntry { get; set; }

        public void Destroy()
        {
            Object.Destroy(this.CachedMaterial);
        }
    }
}
