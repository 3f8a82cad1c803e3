/*
 * Override status enums and texture modifier kinds. The statuses differ in their zero value:
 * NonRemovable, Removable and TextureParameter statuses default to UseDefault, but
 * PartOverrideStatus defaults to Removed, so an unset part status means removed.
 * TextureModifierType lists six modifiers, numbered 0 to 5.
 */
using UnityEngine;
using CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes
{
    public enum NonRemovableOverrideStatus
    {
        UseDefault = 0,
        Override = 1,
    }

    public enum PartOverrideStatus
    {
        Removed = 0,
        Override = 1,
        DontCare = 2,
    }

    public enum RemovableOverrideStatus
    {
        UseDefault = 0,
        Removed = 1,
        Override = 2,
    }

    public enum TextureModifierType
    {
        ColorOverlayModifier = 0,
        TextureOverlayModifier = 1,
        MatcapWarpModifier = 2,
        AlphaMaskModifier = 3,
        SkinGradationMapModifier = 4,
        SkinGradationMapOverlayModifier = 5,
    }

    public enum TextureParameterOverrideStatus
    {
        UseDefault = 0,
        SpecificOverride = 1,
        GlobalResourceOverride = 2,
    }
}
