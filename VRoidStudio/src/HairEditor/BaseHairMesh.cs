/*
 * Asset that stores a mesh together with an array of bone names.
 */
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    public class BaseHairMesh : ScriptableObject
    {
        public string[] boneNames;
        public Mesh mesh;
    }
}
