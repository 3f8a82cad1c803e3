/*
 * Pairs a string id with a Texture; both are get-only and set once in the constructor.
 */
using System;
using UnityEngine;

namespace VRoidStudio.Application
{
    [Serializable]
    class VRoidTexture
    {
        public string Id { get; }
        public Texture Texture { get; }

        public VRoidTexture(string id, Texture texture)
        {
            Id = id;
            Texture = texture;
        }
    }
}
