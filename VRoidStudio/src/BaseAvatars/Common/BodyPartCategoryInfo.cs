/*
 * Names the body-part categories as dotted key strings and exposes all nine, from whole body down
 * to foot, as one enumerable in declaration order.
 */
using System.Collections;
using System.Collections.Generic;

namespace VRoidStudio.BaseAvatars.Common
{
    static class BodyPartCategoryInfo
    {
        public static readonly string WholeBody = "Common.Part.WholeBody";
        public static readonly string Head = "Common.Part.Head";
        public static readonly string Shoulder = "Common.Part.Shoulder";
        public static readonly string Arm = "Common.Part.Arm";
        public static readonly string Hand = "Common.Part.Hand";
        public static readonly string Bust = "Common.Part.Bust";
        public static readonly string Waist = "Common.Part.Waist";
        public static readonly string Leg = "Common.Part.Leg";
        public static readonly string Foot = "Common.Part.Foot";

        public static IEnumerable<string> AllCategories
        {
            get
            {
                return allCategories;
            }
        }

        /// <summary>
        /// Static initializers run top to bottom, so this array must stay below the string fields;
        /// placed above them it would capture nine nulls. AllCategories hands out this same array
        /// instance.
        /// </summary>
        static readonly string[] allCategories = new string[] {
            WholeBody, Head, Shoulder, Arm, Hand, Bust, Waist, Leg, Foot
        };
    }
}
