using System;
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    /// <summary>
    /// One joint of a hair bone group's chain, as saved: the bone's name and its world pose.
    /// </summary>
    [Serializable]
    class JointStore
    {
        public string Name;
        public Vector3 Position;
        public Quaternion Rotation;
    }
}
