namespace CyveZo.Common.VRoidFileModelData.Beta
{
    /// <summary>
    /// The clothing presets of beta-format files; a value's name is the preset id stored there.
    /// </summary>
    internal enum BetaClothingPreset
    {
        F00_000,
        F00_001,
        F00_002,
        F00_003,
        F00_004,
        F00_005,
        F00_006,
        F00_007,
        F00_008,
        M00_000,
        M00_001,
        M00_002,
        M00_003,
        M00_004,
        M00_005,
        M00_006,
        M00_007,
        M00_008,
    }
}
