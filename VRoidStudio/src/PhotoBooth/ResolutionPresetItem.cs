/*
 * Pairs a resolution preset's label with its size as a Vector2. TranslatedDisplayName returns the
 * given label unchanged, with no lookup.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    class ResolutionPresetItem
    {
        private string displayName;
        public Vector2 resolutionSize { get; private set; }
        public string TranslatedDisplayName => this.displayName;

        public ResolutionPresetItem(string givenDisplayName, Vector2 size)
        {
            this.displayName = givenDisplayName;
            this.resolutionSize = size;
        }
    }
}
