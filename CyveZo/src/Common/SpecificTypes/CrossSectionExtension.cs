/*
 * Translates the CrossSection enum to the protobuf HairCrossSection enum and back, in both plain
 * and optional forms. The seven members map one-to-one by name in all four methods, and any other
 * value, such as an integer cast to the enum, throws InvalidOperationException. In the optional
 * forms, a null CrossSection becomes a message with its body cleared, and a missing message or
 * unset body comes back as null. Adding a cross-section member needs a case in each of the four
 * switches, or values of the new member will throw.
 */
using System;

namespace CyveZo.Common.SpecificTypes
{
    public static class CrossSectionExtension
    {
        /// <summary>
        /// The parameter is a non-nullable enum, so there is no null case here; nullable values go
        /// through ToOptionalProtobuf.
        /// </summary>
        public static Protobuf.Specifics.HairCrossSection ToProtobuf(this CrossSection crossSection)
        {
            switch (crossSection)
            {
                case CrossSection.Diamond:
                    return Protobuf.Specifics.HairCrossSection.Diamond;
                case CrossSection.Triangle:
                    return Protobuf.Specifics.HairCrossSection.Triangle;
                case CrossSection.UnfilledTriangle:
                    return Protobuf.Specifics.HairCrossSection.UnfilledTriangle;
                case CrossSection.Flat:
                    return Protobuf.Specifics.HairCrossSection.Flat;
                case CrossSection.Triangle2:
                    return Protobuf.Specifics.HairCrossSection.Triangle2;
                case CrossSection.UnfilledTriangle2:
                    return Protobuf.Specifics.HairCrossSection.UnfilledTriangle2;
                case CrossSection.UnfilledTriangleCompatibleWithTriangle:
                    return Protobuf.Specifics.HairCrossSection.UnfilledTriangleCompatibleWithTriangle;
                default:
                    throw new InvalidOperationException($"Unknown CrossSection: {crossSection}");
            }
        }
        
        /// <summary>
        /// Inverse of ToProtobuf: for each of the seven members, converting one way and then back
        /// gives the starting value.
        /// </summary>
        public static CrossSection ToObject(this Protobuf.Specifics.HairCrossSection crossSection)
        {
            switch (crossSection)
            {
                case Protobuf.Specifics.HairCrossSection.Diamond:
                    return CrossSection.Diamond;
                case Protobuf.Specifics.HairCrossSection.Triangle:
                    return CrossSection.Triangle;
                case Protobuf.Specifics.HairCrossSection.UnfilledTriangle:
                    return CrossSection.UnfilledTriangle;
                case Protobuf.Specifics.HairCrossSection.Flat:
                    return CrossSection.Flat;
                case Protobuf.Specifics.HairCrossSection.Triangle2:
                    return CrossSection.Triangle2;
                case Protobuf.Specifics.HairCrossSection.UnfilledTriangle2:
                    return CrossSection.UnfilledTriangle2;
                case Protobuf.Specifics.HairCrossSection.UnfilledTriangleCompatibleWithTriangle:
                    return CrossSection.UnfilledTriangleCompatibleWithTriangle;
                default:
                    throw new InvalidOperationException($"Unknown HairCrossSection: {crossSection}");
            }
        }
        
        /// <summary>
        /// Always returns a message, never null; absence is encoded by clearing the body instead.
        /// </summary>
        public static Protobuf.Specifics.OptionalHairCrossSection ToOptionalProtobuf(this CrossSection? crossSection)
        {
            var protobuf = new Protobuf.Specifics.OptionalHairCrossSection();
         
            if (crossSection == null)
            {
                // Clearing leaves OptionalBodyCase at None, which ToOptionalObject turns back into
                // null.
                protobuf.ClearOptionalBody();
                return protobuf;
            }

            switch (crossSection.Value)
            {
                case CrossSection.Diamond:
                    protobuf.Body = Protobuf.Specifics.HairCrossSection.Diamond;
                    break;
                case CrossSection.Triangle:
                    protobuf.Body = Protobuf.Specifics.HairCrossSection.Triangle;
                    break;
                case CrossSection.UnfilledTriangle:
                    protobuf.Body = Protobuf.Specifics.HairCrossSection.UnfilledTriangle;
                    break;
                case CrossSection.Flat:
                    protobuf.Body = Protobuf.Specifics.HairCrossSection.Flat;
                    break;
                case CrossSection.Triangle2:
                    protobuf.Body = Protobuf.Specifics.HairCrossSection.Triangle2;
                    break;
                case CrossSection.UnfilledTriangle2:
                    protobuf.Body = Protobuf.Specifics.HairCrossSection.UnfilledTriangle2;
                    break;
                case CrossSection.UnfilledTriangleCompatibleWithTriangle:
                    protobuf.Body = Protobuf.Specifics.HairCrossSection.UnfilledTriangleCompatibleWithTriangle;
                    break;
                default:
                    // The message interpolates the nullable, which prints its underlying value.
                    throw new InvalidOperationException($"Unknown CrossSection: {crossSection}");
            }

            return protobuf;
        }
        
        /// <summary>
        /// Two cases mean unset and return null: a missing message, and a message whose oneof body
        /// case is None. Body is read only after both checks pass.
        /// </summary>
        public static CrossSection? ToOptionalObject(this Protobuf.Specifics.OptionalHairCrossSection crossSection)
        {
            if (crossSection == null) return null;
            
            if (crossSection.OptionalBodyCase == Protobuf.Specifics.OptionalHairCrossSection.OptionalBodyOneofCase.None)
                return null;

            switch (crossSection.Body)
            {
                case Protobuf.Specifics.HairCrossSection.Diamond:
                    return CrossSection.Diamond;
                case Protobuf.Specifics.HairCrossSection.Triangle:
                    return CrossSection.Triangle;
                case Protobuf.Specifics.HairCrossSection.UnfilledTriangle:
                    return CrossSection.UnfilledTriangle;
                case Protobuf.Specifics.HairCrossSection.Flat:
                    return CrossSection.Flat;
                case Protobuf.Specifics.HairCrossSection.Triangle2:
                    return CrossSection.Triangle2;
                case Protobuf.Specifics.HairCrossSection.UnfilledTriangle2:
                    return CrossSection.UnfilledTriangle2;
                case Protobuf.Specifics.HairCrossSection.UnfilledTriangleCompatibleWithTriangle:
                    return CrossSection.UnfilledTriangleCompatibleWithTriangle;
                default:
                    // The interpolated value here is the whole optional message, not only its
                    // Body.
                    throw new InvalidOperationException($"Unknown HairCrossSection: {crossSection}");
            }
        }
    }
}
