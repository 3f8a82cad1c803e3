/*
 * Names the face-part categories as dotted key strings and exposes all seven, from eye to face
 * line, as one enumerable in declaration order.
 */
using System.Collections;
using System.Collections.Generic;

namespace VRoidStudio.BaseAvatars.Common
{
    static class FacePartCategoryInfo
    {
        public static readonly string Eye = "Common.Part.Eye";
        public static readonly string EyeShape = "Common.Part.EyeShape";
        public static readonly string EyeBrow = "Common.Part.EyeBrow";
        public static readonly string Nose = "Common.Part.Nose";
        public static readonly string Mouth = "Common.Part.Mouth";
        public static readonly string Ear = "Common.Part.Ear";
        public static readonly string Faceline = "Common.Part.Faceline";

        public static IEnumerable<string> AllCategories
        {
            get
            {
                return allCategories;
            }
        }

        /// <summary>
        /// Must stay below the string fields: static initializers run top to bottom, so an array
        /// declared earlier would hold nulls.
        /// </summary>
        static readonly string[] allCategories = new string[] {
            Eye, EyeShape, EyeBrow, Nose, Mouth, Ear, Faceline
        };
    }
}
