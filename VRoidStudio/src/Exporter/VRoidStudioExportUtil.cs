/*
 * Builds a re-skinned copy of a posed avatar and either writes it out as VRM or hands it back as
 * an optimisation preview. ExportAsVRM and GenerateOptimizationPreview call GenerateExportAvatar,
 * which poses the scene model, rebuilds a skeleton from referenced bones, groups part renderers
 * into Face, Body and Hair objects, reconstructs their meshes, clones materials and textures,
 * builds a humanoid avatar and copies spring bones. Optimize may then pack the result, and
 * RemoveEmptyMeshInChildren strips empty meshes before export or return. Renderer arrays share one
 * order, Face, Body, then hair groups, and bones keep their source names until RenameBones runs
 * last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VRM;
using VRoidStudio.Application;
using VRoidStudio.Application.ModelReconstruction;
using CyveZo.Common.SpecificTypes;
using CyveZo.ModelIR.Builder.Unity.Utils;
using CyveZo.ModelGraph;
using VRoidStudio.Packer;
using VRoidStudio.PhotoBooth;
using static VRoidStudio.Application.ModelReconstruction.SkinnedMeshRendererReconstructionUtil;
using Object = UnityEngine.Object;
using Material = UnityEngine.Material;
using Texture = UnityEngine.Texture;

namespace VRoidStudio.Exporter
{
    /// <summary>
    /// Holds only static members; the shared data is the two blend shape name arrays and VertLimit,
    /// and no call leaves state behind on the class itself.
    /// </summary>
    class VRoidStudioExportUtil
    {
        /// <summary>
        /// Hair meshes are grouped so that each group stays below this many vertices; a single hair
        /// mesh larger than this still forms its own group.
        /// </summary>
        internal const int VertLimit = 65534;
        /// <summary>
        /// Passed by GetReconstructionInfo as the Face entry of preserveBlendShapeNameList; the
        /// Body entry and each hair entry get empty arrays, so only the face mesh has a preserve
        /// list.
        /// </summary>
        public static readonly string[] preserveFaceBlendShapeArray = new[]
        {
            "Fcl_ALL_Neutral",
            "Fcl_ALL_Angry",
            "Fcl_ALL_Fun",
            "Fcl_ALL_Joy",
            "Fcl_ALL_Sorrow",
            "Fcl_ALL_Surprised",
            "Fcl_BRW_Angry",
            "Fcl_BRW_Fun",
            "Fcl_BRW_Joy",
            "Fcl_BRW_Sorrow",
            "Fcl_BRW_Surprised",
            "Fcl_EYE_Natural",
            "Fcl_EYE_Angry",
            "Fcl_EYE_Close",
            "Fcl_EYE_Close_R",
            "Fcl_EYE_Close_L",
            "Fcl_EYE_Fun",
            "Fcl_EYE_Joy",
            "Fcl_EYE_Joy_R",
            "Fcl_EYE_Joy_L",
            "Fcl_EYE_Sorrow",
            "Fcl_EYE_Surprised",
            "Fcl_EYE_Spread",
            "Fcl_EYE_Iris_Hide",
            "Fcl_EYE_Highlight_Hide",
            "Fcl_MTH_Close",
            "Fcl_MTH_Up",
            "Fcl_MTH_Down",
            "Fcl_MTH_Angry",
            "Fcl_MTH_Small",
            "Fcl_MTH_Large",
            "Fcl_MTH_Neutral",
            "Fcl_MTH_Fun",
            "Fcl_MTH_Joy",
            "Fcl_MTH_Sorrow",
            "Fcl_MTH_Surprised",
            "Fcl_MTH_SkinFung",
            "Fcl_MTH_SkinFung_R",
            "Fcl_MTH_SkinFung_L",
            "Fcl_MTH_A",
            "Fcl_MTH_I",
            "Fcl_MTH_U",
            "Fcl_MTH_E",
            "Fcl_MTH_O",
            "Fcl_HA_Hide",
            "Fcl_HA_Fung1",
            "Fcl_HA_Fung1_Low",
            "Fcl_HA_Fung1_Up",
            "Fcl_HA_Fung2",
            "Fcl_HA_Fung2_Low",
            "Fcl_HA_Fung2_Up",
            "Fcl_HA_Fung3",
            "Fcl_HA_Fung3_Up",
            "Fcl_HA_Fung3_Low",
            "Fcl_HA_Short",
            "Fcl_HA_Short_Up",
            "Fcl_HA_Short_Low",
        };

        public static readonly string[] bakeBodyBlendShapeArray = new[]
        {
            #region body
            "Tops_02.M_F00_001_Tops_02_Sleeve1",
            "Tops_02.M_F00_001_Tops_02_Sleeve2",
            "Tops_01.M_F00_002_01_Tops_Sleeve01",
            "Tops_01.M_F00_002_01_Tops_Sleeve02",
            "Tops_01.M_F00_002_01_Tops_Skirt01",
            "Tops_01.M_F00_002_01_Tops_Skirt02",
            "Tops_01.M_F00_002_01_Tops_Skirt03",
            "Tops_01.M_F00_002_01_Tops_Skirt04",
            "Tops_01.M_F00_002_01_Tops_Skirt05",
            "Tops_01.M_F00_002_01_Tops_Skirt06",
            "Tops_01.M_F00_002_01_Tops_Flat01",
            "Tops_02.M_F00_002_02_Tops_Skirt01",
            "Tops_02.M_F00_002_02_Tops_Skirt02",
            "Tops_02.M_F00_002_02_Tops_Skirt03",
            "Tops_02.M_F00_002_02_Tops_Skirt04",
            "Tops_02.M_F00_002_02_Tops_Skirt05",
            "Tops_02.M_F00_002_02_Tops_Skirt06",
            "Tops_02.M_F00_002_02_Tops_Flat01",
            "Tops_03.M_F00_002_03_Tops_Sleeve01",
            "Tops_03.M_F00_002_03_Tops_Skirt01",
            "Tops_03.M_F00_002_03_Tops_Skirt02",
            "Tops_03.M_F00_002_03_Tops_Skirt03",
            "Tops_03.M_F00_002_03_Tops_Skirt04",
            "Tops_03.M_F00_002_03_Tops_Skirt05",
            "Tops_03.M_F00_002_03_Tops_Skirt06",
            "Tops_03.M_F00_002_03_Tops_Flat01",
            "Tops_04.M_F00_002_04_Tops_Sleeve01",
            "Tops_04.M_F00_002_04_Tops_Sleeve02",
            "Tops_04.M_F00_002_04_Tops_Skirt01",
            "Tops_04.M_F00_002_04_Tops_Skirt02",
            "Tops_04.M_F00_002_04_Tops_Skirt03",
            "Tops_04.M_F00_002_04_Tops_Flat01",
            "Shoes_01.M_F00_002_01_Shoes_Low",
            "Bottoms_01.M_F00_003_01_Bottoms_Crease",
            "Bottoms_01.M_F00_003_01_Bottoms_Wide",
            "Bottoms_01.M_F00_003_01_Bottoms_ShoesOut",
            "Bottoms_01.M_F00_003_01_Bottoms_ShoesIn",
            "Tops_01.M_F00_004_01_Tops_SleeveNarrow",
            "Tops_01.M_F00_004_01_Tops_WaistNarrow",
            "Tops_01.M_F00_004_01_Tops_HeightLong",
            "Shoes_01.M_F00_004_01_Shoes_Hi",
            "Shoes_01.M_F00_004_01_Shoes_HeelSmall",
            "Tops_01.M_F00_005_01_Tops_SleeveLong",
            "Tops_01.M_F00_005_01_Tops_SleeveNarrow",
            "Tops_01.M_F00_005_01_Tops_WidthWide",
            "Tops_01.M_F00_005_01_Tops_HeightLong",
            "Shoes_01.M_F00_005_01_Shoes_Hi",
            "Shoes_01.M_F00_005_01_Shoes_Low",
            "Tops_01.M_F00_006_01_Tops_SleeveThick",
            "Tops_01.M_F00_006_01_Tops_SleeveSqueeze",
            "Tops_01.M_F00_006_01_Tops_SleeveCrease",
            "Tops_01.M_F00_006_01_Tops_WidthWide",
            "Tops_01.M_F00_006_01_Tops_HeightLong",
            "Tops_01.M_F00_006_01_Tops_FoodNarrow",
            "Shoes_01.M_F00_006_01_Shoes_Hi",
            "Shoes_01.M_F00_006_01_Shoes_Low",
            "Shoes_01.M_F00_007_01_Shoes_Hi",
            "Shoes_01.M_F00_007_01_Shoes_Low",
            "Bottoms_01.M_M00_001_01_Bottoms_Crease",
            "Bottoms_01.M_M00_001_01_Bottoms_Wide",
            "Bottoms_01.M_M00_001_01_Bottoms_ShoesOut",
            "Bottoms_01.M_M00_001_01_Bottoms_ShoesIn",
            "Tops_02.M_M00_001_Tops_02_Sleeve1",
            "Tops_02.M_M00_001_Tops_02_Sleeve2",
            "Tops_01.M_M00_002_01_Tops_Sleeve01",
            "Tops_01.M_M00_002_01_Tops_Sleeve02",
            "Tops_01.M_M00_002_01_Tops_Skirt01",
            "Tops_01.M_M00_002_01_Tops_Skirt02",
            "Tops_01.M_M00_002_01_Tops_Skirt03",
            "Tops_01.M_M00_002_01_Tops_Skirt04",
            "Tops_01.M_M00_002_01_Tops_Skirt05",
            "Tops_01.M_M00_002_01_Tops_Skirt06",
            "Tops_01.M_M00_002_01_Tops_Flat01",
            "Tops_02.M_M00_002_02_Tops_Skirt01",
            "Tops_02.M_M00_002_02_Tops_Skirt02",
            "Tops_02.M_M00_002_02_Tops_Skirt03",
            "Tops_02.M_M00_002_02_Tops_Skirt04",
            "Tops_02.M_M00_002_02_Tops_Skirt05",
            "Tops_02.M_M00_002_02_Tops_Skirt06",
            "Tops_02.M_M00_002_02_Tops_Flat01",
            "Tops_03.M_M00_002_03_Tops_Sleeve01",
            "Tops_03.M_M00_002_03_Tops_Skirt01",
            "Tops_03.M_M00_002_03_Tops_Skirt02",
            "Tops_03.M_M00_002_03_Tops_Skirt03",
            "Tops_03.M_M00_002_03_Tops_Skirt04",
            "Tops_03.M_M00_002_03_Tops_Skirt05",
            "Tops_03.M_M00_002_03_Tops_Skirt06",
            "Tops_03.M_M00_002_03_Tops_Flat01",
            "Tops_04.M_M00_002_04_Tops_Sleeve01",
            "Tops_04.M_M00_002_04_Tops_Sleeve02",
            "Tops_04.M_M00_002_04_Tops_Skirt01",
            "Tops_04.M_M00_002_04_Tops_Skirt02",
            "Tops_04.M_M00_002_04_Tops_Skirt03",
            "Tops_04.M_M00_002_04_Tops_Flat01",
            "Shoes_01.M_M00_002_01_Shoes_Low",
            "Tops_02.M_M00_003_Tops_02_Sleeve1",
            "Tops_02.M_M00_003_Tops_02_Sleeve2",
            "Tops_01.M_M00_004_01_Tops_SleeveNarrow",
            "Tops_01.M_M00_004_01_Tops_WaistNarrow",
            "Tops_01.M_M00_004_01_Tops_HeightLong",
            "Shoes_01.M_M00_004_01_Shoes_Hi",
            "Shoes_01.M_M00_004_01_Shoes_HeelSmall",
            "Tops_01.M_M00_005_01_Tops_SleeveLong",
            "Tops_01.M_M00_005_01_Tops_SleeveNarrow",
            "Tops_01.M_M00_005_01_Tops_WidthWide",
            "Tops_01.M_M00_005_01_Tops_HightLong",
            "Tops_01.M_M00_005_01_Tops_Skirt",
            "Shoes_01.M_M00_005_01_Shoes_Hi",
            "Shoes_01.M_M00_005_01_Shoes_Low",
            "Tops_01.M_M00_006_01_Tops_SleeveThick",
            "Tops_01.M_M00_006_01_Tops_SleeveSqueeze",
            "Tops_01.M_M00_006_01_Tops_SleeveCrease",
            "Tops_01.M_M00_006_01_Tops_WidthWide",
            "Tops_01.M_M00_006_01_Tops_HeightLong",
            "Tops_01.M_M00_006_01_Tops_FoodNarrow",
            "Tops_01.M_M00_006_01_Tops_Skirt",
            "Shoes_01.M_M00_006_01_Shoes_Hi",
            "Shoes_01.M_M00_006_01_Shoes_Low",
            "Shoes_01.M_M00_007_01_Shoes_Hi",
            "Shoes_01.M_M00_007_01_Shoes_Low",
            "Tops_01.M_M00_008_01_Tops_AllVolume",
            "Tops_01.M_M00_008_01_Tops_NeckFlat",
            "Tops_01.M_M00_008_01_Tops_ShoulderCrees",
            "Tops_01.M_M00_008_01_Tops_ShoulderPuff00",
            "Tops_01.M_M00_008_01_Tops_ShoulderPuff01",
            "Tops_01.M_M00_008_01_Tops_ShoulderUP",
            "Tops_01.M_M00_008_01_Tops_ShoulderWide",
            "Tops_01.M_M00_008_01_Tops_ArmWrinkle",
            "Tops_01.M_M00_008_01_Tops_ArmRoll",
            "Tops_01.M_M00_008_01_Tops_ArmFat",
            "Tops_01.M_M00_008_01_Tops_ArmShort",
            "Tops_01.M_M00_008_01_Tops_ArmLong",
            "Tops_01.M_M00_008_01_Tops_ArmWide00",
            "Tops_01.M_M00_008_01_Tops_ArmWide01",
            "Tops_01.M_M00_008_01_Tops_ArmWideFlat00",
            "Tops_01.M_M00_008_01_Tops_ArmWideFlat01",
            "Tops_01.M_M00_008_01_Tops_ArmPuff00",
            "Tops_01.M_M00_008_01_Tops_ArmPuff01",
            "Tops_01.M_M00_008_01_Tops_ArmSpread",
            "Tops_01.M_M00_008_01_Tops_WestWrinkle",
            "Tops_01.M_M00_008_01_Tops_WaistFlat",
            "Tops_01.M_M00_008_01_Tops_WestThin00",
            "Tops_01.M_M00_008_01_Tops_WestThin01",
            "Tops_01.M_M00_008_01_Tops_WestThin02",
            "Tops_01.M_M00_008_01_Tops_WestThin03",
            "Tops_01.M_M00_008_01_Tops_WestThin04",
            "Tops_01.M_M00_008_01_Tops_UnderWave",
            "Tops_01.M_M00_008_01_Tops_UnderLong",
            "Tops_01.M_M00_008_01_Tops_UnderShort",
            "Tops_01.M_M00_008_01_Tops_UnderWide",
            "Tops_01.M_M00_008_01_Tops_UnderTight",
            "Tops_01.M_M00_008_01_Tops_UnderStretch",
            "Bottoms_01.M_M00_008_01_Bottoms_Crease",
            "Bottoms_01.M_M00_008_01_Bottoms_Wide",
            "Bottoms_01.M_M00_008_01_Bottoms_ShoesOut",
            "Bottoms_01.M_M00_008_01_Bottoms_ShoesIn",
            "Bottoms_02.M_M00_008_02_Bottoms_Crease",
            "Bottoms_02.M_M00_008_02_Bottoms_Wide",
            "Bottoms_02.M_M00_008_02_Bottoms_ShoesOut",
            "Bottoms_02.M_M00_008_02_Bottoms_ShoesIn",
            "Tops_02.M_M00_008_02_Tops_AllVolume",
            "Tops_02.M_M00_008_02_Tops_ShoulderCrees",
            "Tops_02.M_M00_008_02_Tops_ShoulderPuff00",
            "Tops_02.M_M00_008_02_Tops_ShoulderPuff01",
            "Tops_02.M_M00_008_02_Tops_ShoulderUP",
            "Tops_02.M_M00_008_02_Tops_ShoulderWide",
            "Tops_02.M_M00_008_02_Tops_ArmWrinkle",
            "Tops_02.M_M00_008_02_Tops_ArmRoll",
            "Tops_02.M_M00_008_02_Tops_ArmFat",
            "Tops_02.M_M00_008_02_Tops_ArmShort",
            "Tops_02.M_M00_008_02_Tops_ArmLong",
            "Tops_02.M_M00_008_02_Tops_ArmWide00",
            "Tops_02.M_M00_008_02_Tops_ArmWide01",
            "Tops_02.M_M00_008_02_Tops_ArmWideFlat00",
            "Tops_02.M_M00_008_02_Tops_ArmWideFlat01",
            "Tops_02.M_M00_008_02_Tops_ArmPuff00",
            "Tops_02.M_M00_008_02_Tops_ArmPuff01",
            "Tops_02.M_M00_008_02_Tops_ArmSpread",
            "Tops_02.M_M00_008_02_Tops_WestWrinkle",
            "Tops_02.M_M00_008_02_Tops_WaistFlat",
            "Tops_02.M_M00_008_02_Tops_WestThin00",
            "Tops_02.M_M00_008_02_Tops_WestThin01",
            "Tops_02.M_M00_008_02_Tops_WestThin02",
            "Tops_02.M_M00_008_02_Tops_WestThin03",
            "Tops_02.M_M00_008_02_Tops_WestThin04",
            "Tops_02.M_M00_008_02_Tops_UnderWave",
            "Tops_02.M_M00_008_02_Tops_UnderLong",
            "Tops_02.M_M00_008_02_Tops_UnderShort",
            "Tops_02.M_M00_008_02_Tops_UnderWide",
            "Tops_02.M_M00_008_02_Tops_UnderTight",
            "Tops_02.M_M00_008_02_Tops_UnderStretch",
            "Tops_03.M_M00_008_03_Tops_AllVolume",
            "Tops_03.M_M00_008_03_Tops_NeckWrinkle",
            "Tops_03.M_M00_008_03_Tops_NeckWave",
            "Tops_03.M_M00_008_03_Tops_NeckInside",
            "Tops_03.M_M00_008_03_Tops_NeckWide",
            "Tops_03.M_M00_008_03_Tops_NeckNarrow",
            "Tops_03.M_M00_008_03_Tops_NeckHigh",
            "Tops_03.M_M00_008_03_Tops_NeckLow",
            "Tops_03.M_M00_008_03_Tops_NeckVolume",
            "Tops_03.M_M00_008_03_Tops_ShoulderCrees",
            "Tops_03.M_M00_008_03_Tops_ShoulderPuff00",
            "Tops_03.M_M00_008_03_Tops_ShoulderPuff01",
            "Tops_03.M_M00_008_03_Tops_ShoulderUP",
            "Tops_03.M_M00_008_03_Tops_ShoulderWide",
            "Tops_03.M_M00_008_03_Tops_ArmWrinkle",
            "Tops_03.M_M00_008_03_Tops_ArmRoll",
            "Tops_03.M_M00_008_03_Tops_ArmFat",
            "Tops_03.M_M00_008_03_Tops_ArmShort",
            "Tops_03.M_M00_008_03_Tops_ArmLong",
            "Tops_03.M_M00_008_03_Tops_ArmWide00",
            "Tops_03.M_M00_008_03_Tops_ArmWide01",
            "Tops_03.M_M00_008_03_Tops_ArmWideFlat00",
            "Tops_03.M_M00_008_03_Tops_ArmWideFlat01",
            "Tops_03.M_M00_008_03_Tops_ArmPuff00",
            "Tops_03.M_M00_008_03_Tops_ArmPuff01",
            "Tops_03.M_M00_008_03_Tops_ArmSpread",
            "Tops_03.M_M00_008_03_Tops_WestWrinkle",
            "Tops_03.M_M00_008_03_Tops_WaistFlat",
            "Tops_03.M_M00_008_03_Tops_WestThin00",
            "Tops_03.M_M00_008_03_Tops_WestThin01",
            "Tops_03.M_M00_008_03_Tops_WestThin02",
            "Tops_03.M_M00_008_03_Tops_WestThin03",
            "Tops_03.M_M00_008_03_Tops_WestThin04",
            "Tops_03.M_M00_008_03_Tops_UnderWave",
            "Tops_03.M_M00_008_03_Tops_UnderLong",
            "Tops_03.M_M00_008_03_Tops_UnderShort",
            "Tops_03.M_M00_008_03_Tops_UnderWide",
            "Tops_03.M_M00_008_03_Tops_UnderTight",
            "Tops_03.M_M00_008_03_Tops_UnderStretch",
            "Tops_01.M_F00_008_01_Tops_AllVolume",
            "Tops_01.M_F00_008_01_Tops_NeckFlat",
            "Tops_01.M_F00_008_01_Tops_ShoulderCrees",
            "Tops_01.M_F00_008_01_Tops_ShoulderPuff00",
            "Tops_01.M_F00_008_01_Tops_ShoulderPuff01",
            "Tops_01.M_F00_008_01_Tops_ShoulderUP",
            "Tops_01.M_F00_008_01_Tops_ShoulderWide",
            "Tops_01.M_F00_008_01_Tops_ArmWrinkle",
            "Tops_01.M_F00_008_01_Tops_ArmRoll",
            "Tops_01.M_F00_008_01_Tops_ArmFat",
            "Tops_01.M_F00_008_01_Tops_ArmShort",
            "Tops_01.M_F00_008_01_Tops_ArmLong",
            "Tops_01.M_F00_008_01_Tops_ArmWide00",
            "Tops_01.M_F00_008_01_Tops_ArmWide01",
            "Tops_01.M_F00_008_01_Tops_ArmWideFlat00",
            "Tops_01.M_F00_008_01_Tops_ArmWideFlat01",
            "Tops_01.M_F00_008_01_Tops_ArmPuff00",
            "Tops_01.M_F00_008_01_Tops_ArmPuff01",
            "Tops_01.M_F00_008_01_Tops_ArmSpread",
            "Tops_01.M_F00_008_01_Tops_WestWrinkle",
            "Tops_01.M_F00_008_01_Tops_WaistFlat",
            "Tops_01.M_F00_008_01_Tops_WestThin00",
            "Tops_01.M_F00_008_01_Tops_WestThin01",
            "Tops_01.M_F00_008_01_Tops_WestThin02",
            "Tops_01.M_F00_008_01_Tops_WestThin03",
            "Tops_01.M_F00_008_01_Tops_WestThin04",
            "Tops_01.M_F00_008_01_Tops_UnderWave",
            "Tops_01.M_F00_008_01_Tops_UnderLong",
            "Tops_01.M_F00_008_01_Tops_UnderShort",
            "Tops_01.M_F00_008_01_Tops_UnderWide",
            "Tops_01.M_F00_008_01_Tops_UnderTight",
            "Tops_01.M_F00_008_01_Tops_UnderStretch",
            "Bottoms_01.M_F00_008_01_Bottoms_Crease",
            "Bottoms_01.M_F00_008_01_Bottoms_Wide",
            "Bottoms_01.M_F00_008_01_Bottoms_ShoesOut",
            "Bottoms_01.M_F00_008_01_Bottoms_ShoesIn",
            "Bottoms_02.M_F00_008_02_Bottoms_Crease",
            "Bottoms_02.M_F00_008_02_Bottoms_Wide",
            "Bottoms_02.M_F00_008_02_Bottoms_ShoesOut",
            "Bottoms_02.M_F00_008_02_Bottoms_ShoesIn",
            "Tops_02.M_F00_008_02_Tops_AllVolume",
            "Tops_02.M_F00_008_02_Tops_ShoulderCrees",
            "Tops_02.M_F00_008_02_Tops_ShoulderPuff00",
            "Tops_02.M_F00_008_02_Tops_ShoulderPuff01",
            "Tops_02.M_F00_008_02_Tops_ShoulderUP",
            "Tops_02.M_F00_008_02_Tops_ShoulderWide",
            "Tops_02.M_F00_008_02_Tops_ArmWrinkle",
            "Tops_02.M_F00_008_02_Tops_ArmRoll",
            "Tops_02.M_F00_008_02_Tops_ArmFat",
            "Tops_02.M_F00_008_02_Tops_ArmShort",
            "Tops_02.M_F00_008_02_Tops_ArmLong",
            "Tops_02.M_F00_008_02_Tops_ArmWide00",
            "Tops_02.M_F00_008_02_Tops_ArmWide01",
            "Tops_02.M_F00_008_02_Tops_ArmWideFlat00",
            "Tops_02.M_F00_008_02_Tops_ArmWideFlat01",
            "Tops_02.M_F00_008_02_Tops_ArmPuff00",
            "Tops_02.M_F00_008_02_Tops_ArmPuff01",
            "Tops_02.M_F00_008_02_Tops_ArmSpread",
            "Tops_02.M_F00_008_02_Tops_WestWrinkle",
            "Tops_02.M_F00_008_02_Tops_WaistFlat",
            "Tops_02.M_F00_008_02_Tops_WestThin00",
            "Tops_02.M_F00_008_02_Tops_WestThin01",
            "Tops_02.M_F00_008_02_Tops_WestThin02",
            "Tops_02.M_F00_008_02_Tops_WestThin03",
            "Tops_02.M_F00_008_02_Tops_WestThin04",
            "Tops_02.M_F00_008_02_Tops_UnderWave",
            "Tops_02.M_F00_008_02_Tops_UnderLong",
            "Tops_02.M_F00_008_02_Tops_UnderShort",
            "Tops_02.M_F00_008_02_Tops_UnderWide",
            "Tops_02.M_F00_008_02_Tops_UnderTight",
            "Tops_02.M_F00_008_02_Tops_UnderStretch",
            "Tops_03.M_F00_008_03_Tops_AllVolume",
            "Tops_03.M_F00_008_03_Tops_NeckWrinkle",
            "Tops_03.M_F00_008_03_Tops_NeckWave",
            "Tops_03.M_F00_008_03_Tops_NeckInside",
            "Tops_03.M_F00_008_03_Tops_NeckWide",
            "Tops_03.M_F00_008_03_Tops_NeckNarrow",
            "Tops_03.M_F00_008_03_Tops_NeckHigh",
            "Tops_03.M_F00_008_03_Tops_NeckLow",
            "Tops_03.M_F00_008_03_Tops_NeckVolume",
            "Tops_03.M_F00_008_03_Tops_ShoulderCrees",
            "Tops_03.M_F00_008_03_Tops_ShoulderPuff00",
            "Tops_03.M_F00_008_03_Tops_ShoulderPuff01",
            "Tops_03.M_F00_008_03_Tops_ShoulderUP",
            "Tops_03.M_F00_008_03_Tops_ShoulderWide",
            "Tops_03.M_F00_008_03_Tops_ArmWrinkle",
            "Tops_03.M_F00_008_03_Tops_ArmRoll",
            "Tops_03.M_F00_008_03_Tops_ArmFat",
            "Tops_03.M_F00_008_03_Tops_ArmShort",
            "Tops_03.M_F00_008_03_Tops_ArmLong",
            "Tops_03.M_F00_008_03_Tops_ArmWide00",
            "Tops_03.M_F00_008_03_Tops_ArmWide01",
            "Tops_03.M_F00_008_03_Tops_ArmWideFlat00",
            "Tops_03.M_F00_008_03_Tops_ArmWideFlat01",
            "Tops_03.M_F00_008_03_Tops_ArmPuff00",
            "Tops_03.M_F00_008_03_Tops_ArmPuff01",
            "Tops_03.M_F00_008_03_Tops_ArmSpread",
            "Tops_03.M_F00_008_03_Tops_WestWrinkle",
            "Tops_03.M_F00_008_03_Tops_WaistFlat",
            "Tops_03.M_F00_008_03_Tops_WestThin00",
            "Tops_03.M_F00_008_03_Tops_WestThin01",
            "Tops_03.M_F00_008_03_Tops_WestThin02",
            "Tops_03.M_F00_008_03_Tops_WestThin03",
            "Tops_03.M_F00_008_03_Tops_WestThin04",
            "Tops_03.M_F00_008_03_Tops_UnderWave",
            "Tops_03.M_F00_008_03_Tops_UnderLong",
            "Tops_03.M_F00_008_03_Tops_UnderShort",
            "Tops_03.M_F00_008_03_Tops_UnderWide",
            "Tops_03.M_F00_008_03_Tops_UnderTight",
            "Tops_03.M_F00_008_03_Tops_UnderStretch"
            #endregion
		};

        //build as VRM
        public static glTF_VRM_Meta BuildDefaultVRMMetaData()
        {
            // Every text field starts as an empty string rather than null, and each permission is
            // set to the restrictive value named here: author-only use, violent, sexual and
            // commercial use disallowed, and redistribution prohibited. Callers fill in what they
            // need on the returned object.
            return new glTF_VRM_Meta()
            {
                title = "",
                author = "",
                contactInformation = "",
                reference = "",
                version = "",

                allowedUser = AllowedUser.OnlyAuthor,
                violentUssage = UssageLicense.Disallow,
                sexualUssage = UssageLicense.Disallow,
                commercialUssage = UssageLicense.Disallow,
                otherPermissionUrl = "",
                licenseType = LicenseType.Redistribution_Prohibited,
                otherLicenseUrl = "",
            };
        }

        /// <summary>
        /// Runs as a coroutine in four stages: build, optimize, strip empty meshes, write. Each
        /// stage that can throw sits in its own try block because C# does not allow yield return
        /// inside a try that has a catch clause, so the yielded Optimize call stands outside them.
        /// On a caught failure onError gets the exception and the coroutine ends; onSuccess is
        /// called only after the write returns.
        /// </summary>
        public static IEnumerator ExportAsVRM(MilaBex.Studio.PhotoBooth.ViewModel v1PhotoBoothViewModel,
                                              GameObject targetGameObject,
                                              string exportPath,
                                              glTF_VRM_Meta meta,
                                              Texture2D thumbnail,
                                              bool separateHairs,
                                              bool shrinkTexture,
                                              MaterialReductionMode materialReductionMode,
                                              int maxAtlasSize,
                                              bool disableBlendShape,
                                              AvatarPacker packer,
                                              EyeExcursionParameters eyeExcursionInfo,
                                              bool removeBustSpringBone,
                                              Action onSuccess,
                                              Action<Exception> onError,
                                              Action<double> onProgress)
        {
            // Declared outside the try so the later stages can use it; the catch ends the
            // coroutine, so it is assigned on every path that continues past this block.
            GameObject exportAvatarGO;
            try
            {
                // The caller's thumbnail texture is renamed in place; a null thumbnail throws here
                // and is reported through onError before any avatar is built.
                thumbnail.name = "Thumbnail";
                // Spring bones are reset first so baked bone positions do not carry the current
                // simulated sway.
                ResetSpringBones(targetGameObject);
                // preview is passed as false, and the caller's disableBlendShape flag goes through
                // to each RendererInfo built in GetRendererInfo.
                exportAvatarGO = GenerateExportAvatar(v1PhotoBoothViewModel, targetGameObject, separateHairs, shrinkTexture, false, disableBlendShape);
            }
            catch (Exception ex)
            {
                // No export avatar exists on this path, since GenerateExportAvatar destroys its
                // own partial objects before rethrowing.
                onError(ex);
                yield break;
            }
            // Building the avatar counts as the first 10 % of progress; packing reports the rest.
            onProgress(0.1);
            //optimize
            yield return Optimize(exportAvatarGO, separateHairs, materialReductionMode, maxAtlasSize, packer, onProgress);

            // Runs after packing and before empty meshes are removed; bones are copied from
            // Print3D.TemporaryGO onto the export avatar with CopyMode.WithoutEyes.
            if(Print3D.IsPrint3D && Print3D.IsBody)
            {
                Print3D.CopyBone(Print3D.TemporaryGO, exportAvatarGO, Print3D.CopyMode.WithoutEyes);
            }

            try
            {
                // Empty meshes are removed after packing, which may leave submeshes without
                // indices.
                RemoveEmptyMeshInChildren(exportAvatarGO);
            }
            catch (Exception ex)
            {
                onError(ex);
                yield break;
            }

            //export
            try
            {
                // The export call receives the packed and stripped avatar together with the meta,
                // thumbnail, eye excursion parameters and the bust spring bone flag, all passed
                // through unchanged from the caller.
                VRoidExporter.ExportAsVRM(exportAvatarGO, exportPath, meta, thumbnail, eyeExcursionInfo, removeBustSpringBone);
            }
            catch (Exception ex)
            {
                onError(ex);
                yield break;
            }
            finally
            {
                // The temporary export avatar is destroyed whether export succeeds or fails.
                TryDestroy(exportAvatarGO);
            }
            // Reached only when no stage threw; by now the finally block has already destroyed the
            // export avatar.
            onSuccess();
        }

        /// <summary>
        /// Maps the chosen reduction mode onto a packer level and yields the packer's own
        /// coroutine, so the caller waits until packing finishes. Once packing starts, progress
        /// reporting is left to the packer.
        /// </summary>
        public static IEnumerator Optimize(GameObject exportAvatarGO,
                                           bool separateHairs,
                                           MaterialReductionMode materialReductionMode,
                                           int maxAtlasSize,
                                           AvatarPacker packer,
                                           Action<double> onProgress)
        {
            // With no material reduction and hairs kept separate there is nothing to pack, so
            // progress jumps straight to done.
            if (materialReductionMode == MaterialReductionMode.None && separateHairs)
            {
                onProgress(1);
                yield break;
            }

            AvatarPacker.PackLevel packMode;
            // MaterialReductionMode.None reaches this switch only when separateHairs is false, and
            // then packs at the Lossless level; for example, None with combined hairs still runs
            // the packer.
            switch (materialReductionMode) {
                case MaterialReductionMode.None:
                    packMode = AvatarPacker.PackLevel.Lossless;
                    break;
                case MaterialReductionMode.Low:
                    packMode = AvatarPacker.PackLevel.Low;
                    break;
                case MaterialReductionMode.Medium:
                    packMode = AvatarPacker.PackLevel.Medium;
                    break;
                case MaterialReductionMode.High:
                    packMode = AvatarPacker.PackLevel.High;
                    break;
                // An unknown reduction mode ends without packing or reporting progress.
                default: yield break;
            }

            // maxAtlasSize and onProgress are handed to the packer as given; this method adds no
            // progress of its own on this path.
            yield return packer.Pack(exportAvatarGO, packMode, maxAtlasSize, onProgress);
        }

        /// <summary>
        /// GetComponents looks only at components on the target object itself, not its children;
        /// spring bones further down the hierarchy are reset later by SetupSpringBones inside
        /// GenerateExportAvatar.
        /// </summary>
        private static void ResetSpringBones(GameObject targetGameObject)
        {
            //reset the current spring bone state
            foreach (var springBone in targetGameObject.GetComponents<VRMSpringBone>())
            {
                springBone.Setup(false);
            }
        }

        private static GameObject GenerateExportAvatar(MilaBex.Studio.PhotoBooth.ViewModel v1PhotoBoothViewModel,
                                                       GameObject reductionAvatarGO,
                                                       bool separateHairs,
                                                       bool shrinkTexture,
                                                       bool preview = false,
                                                       bool disableBlendShape = true)
        {
            // All locals start as null so the catch below can pass whichever were created to
            // TryDestroy, which returns early on null.
            GameObject exportAvatarGO = null;
            GameObject exportAvatarFacesGO = null;
            GameObject exportAvatarBodiesGO = null;
            GameObject exportAvatarRootBoneGO = null;
            GameObject exportAvatarHairsGO = null;

            try
            {
                // The result is laid out as ExportAvatar with children Face and Body, then the
                // rebuilt skeleton root, then Hairs, each added as the steps below run.
                exportAvatarGO = new GameObject("ExportAvatar");
                exportAvatarFacesGO = new GameObject("Face");
                exportAvatarFacesGO.transform.parent = exportAvatarGO.transform;
                exportAvatarBodiesGO = new GameObject("Body");
                exportAvatarBodiesGO.transform.parent = exportAvatarGO.transform;

                // The leading slash limits the search to a root-level active object named
                // PhotoBoothModel. If none is found the value is null, the pose conversion below
                // throws when it dereferences it, and the catch cleans up and rethrows.
                var photoBoothModelGO = GameObject.Find("/PhotoBoothModel");
                // The preview model is posed before spring bones reset and the skeleton is
                // rebuilt, so the bake uses this pose.
                ConvertDefaultPoseToTPose(photoBoothModelGO);
                // Resets spring bones on both the scene model and the source avatar after posing,
                // before any bone transforms are read by ReconstructSkeleton.
                SetupSpringBones(photoBoothModelGO, reductionAvatarGO);

                // The rebuilt skeleton root is parented under ExportAvatar inside
                // ReconstructSkeleton, and its bones keep the source names that later steps look
                // up.
                exportAvatarRootBoneGO = ReconstructSkeleton(reductionAvatarGO, exportAvatarGO);

                RendererInfo[] reductionAvatarFaceInfos;
                RendererInfo[] reductionAvatarBodyInfos;
                RendererInfo[] reductionAvatarHairInfos;
                // Sorts the source part renderers into face, body and hair arrays; their order
                // here fixes the submesh order in every rebuilt mesh.
                GetRendererInfo(v1PhotoBoothViewModel, reductionAvatarGO, out reductionAvatarFaceInfos, out reductionAvatarBodyInfos, out reductionAvatarHairInfos, disableBlendShape);

                exportAvatarHairsGO = new GameObject("Hairs");
                exportAvatarHairsGO.transform.parent = exportAvatarGO.transform;
                GameObject[] exportAvatarHairGOs;
                MeshReconstructionInfo[] exportAvatarHairMeshInfos;
                // Hair objects and hair mesh infos come back as parallel arrays in the same order,
                // one pair per hair group.
                GenerateHairGOs(reductionAvatarHairInfos, separateHairs, exportAvatarHairsGO, out exportAvatarHairGOs, out exportAvatarHairMeshInfos); // Avatar > Hairs > Hair{001...}

                // Returns renderers in the order Face, Body, then each hair object, which must
                // line up with meshInfo and the per-output lists built in GetReconstructionInfo.
                var exportAvatarSMRs = GenerateSkinnedMeshRenderers(exportAvatarFacesGO, exportAvatarBodiesGO, exportAvatarHairGOs);

                // Fills the new renderers' meshes from the source renderers, then rebinds each
                // renderer's root bone to the rebuilt skeleton by name.
                ReconstructSkinnedMeshRenderers(exportAvatarHairMeshInfos, reductionAvatarHairInfos, reductionAvatarFaceInfos, reductionAvatarBodyInfos, exportAvatarRootBoneGO, exportAvatarSMRs);

                // Works on the renderers' shared materials as they stand after reconstruction,
                // replacing each with a renamed copy and its textures with cloned, possibly halved
                // copies.
                RemapMaterials(exportAvatarSMRs, shrinkTexture);

                // Needs the source Animator's bone mapping and a rebuilt skeleton that still
                // carries the source names.
                BuildHumanAvatar(reductionAvatarGO, exportAvatarGO);

                // The scene model, not the source avatar, supplies the spring bones copied here.
                CopySpringBones(photoBoothModelGO, exportAvatarGO, exportAvatarRootBoneGO);

                // Bones are renamed last, since the avatar build and spring bone copy look bones
                // up by their source names.
                RenameBones(exportAvatarRootBoneGO);
            }
            catch
            {
                // Children are destroyed before the root. TryDestroy relies on Unity's null
                // comparison, which treats an already destroyed object as null, so no object is
                // destroyed twice.
                TryDestroy(exportAvatarHairsGO);
                TryDestroy(exportAvatarRootBoneGO);
                TryDestroy(exportAvatarBodiesGO);
                TryDestroy(exportAvatarFacesGO);
                TryDestroy(exportAvatarGO);
                // A bare throw rethrows the original exception with its stack trace, which
                // ExportAsVRM or GenerateOptimizationPreview then passes to onError.
                throw;
            }
            // The layer is set only after a successful build, covering all children.
            LayerUtil.SetLayerRecursive(exportAvatarGO, LayerUtil.Layers.Export);
            return exportAvatarGO;
        }

        /// <summary>
        /// Collects bone names, not transforms, so two bones sharing a name count as one. The
        /// result feeds the filter in ReconstructSkeleton.
        /// </summary>
        private static HashSet<string> GetReferredBones(GameObject srcGO)
        {
            var referred = new HashSet<string>();
            // Without the includeInactive flag, renderers on inactive objects are not returned at
            // all; the check below also drops disabled ones.
            var skinnedMeshRenderers = srcGO.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var smr in skinnedMeshRenderers)
            {
                // Bones used only by disabled or inactive renderers are not counted.
                if (!smr.enabled || !smr.gameObject.activeInHierarchy)
                {
                    continue;
                }
                // The bones array can hold null slots; the while loop below does nothing for them.
                var bones = smr.bones;
                foreach (var bone in bones)
                {
                    Transform tr = bone;
                    while (tr != null)
                    {
                        // The name is added before the Root test, so Root itself is included. A
                        // bone with no Root ancestor is followed up to the top of the scene
                        // hierarchy, adding every ancestor name on the way.
                        referred.Add(tr.name);
                        // Walking from each used bone up to "Root" keeps every ancestor, so the
                        // rebuilt skeleton has no gaps between the root and a used bone.
                        if (tr.name == "Root")
                        {
                            break;
                        }
                        tr = tr.parent;
                    }
                }
            }

            // Passing true includes spring bone components on inactive objects, unlike the
            // renderer search above.
            var springs = srcGO.GetComponentsInChildren<VRMSpringBone>(true);
            foreach(var spring in springs)
            {
                if (spring.RootBones == null)
                    continue;
                // A spring chain is kept whole only when its root bone is itself referred to by a
                // visible renderer.
                var targetSpringBones = spring.RootBones.Where(x => referred.Contains(x.name));
                foreach(var x in targetSpringBones)
                {
                    // The result includes the root bone itself and its active descendants at every
                    // depth; inactive children are left out because includeInactive is not set.
                    var springBones = x.GetComponentsInChildren<Transform>();
                    foreach(var springBone in springBones)
                    {
                        referred.Add(springBone.name);
                    }
                }
            }

            return referred;
        }

        /// <summary>
        /// Sets world-space rotations through eulerAngles, so each value ignores the parent's
        /// rotation. Parents are set before children in each limb; setting a child first would let
        /// the later parent change move it again. GetBoneTransform returns null for a bone the
        /// avatar does not map, and the following assignment then throws.
        /// </summary>
        internal static void ConvertDefaultPoseToTPose(GameObject pumaAvatarGO)
        {
            var pumaAnimator = pumaAvatarGO.GetComponent<Animator>();
            // upper arms
            pumaAnimator.GetBoneTransform(HumanBodyBones.RightUpperArm).eulerAngles = Vector3.zero;
            // Both upper arms end with a world rotation of zero on every axis.
            pumaAnimator.GetBoneTransform(HumanBodyBones.LeftUpperArm).eulerAngles = Vector3.zero;
            // lower arms
            pumaAnimator.GetBoneTransform(HumanBodyBones.RightLowerArm).eulerAngles = new Vector3(0, -0.1f, 0);
            // The left lower arm gets the right one's yaw with the opposite sign, so the two
            // mirror each other.
            pumaAnimator.GetBoneTransform(HumanBodyBones.LeftLowerArm).eulerAngles = new Vector3(0, 0.1f, 0);
            // wrists
            pumaAnimator.GetBoneTransform(HumanBodyBones.RightHand).eulerAngles = Vector3.zero;
            pumaAnimator.GetBoneTransform(HumanBodyBones.LeftHand).eulerAngles = Vector3.zero;

            // keep only the x-axis rotation
            var rightUpperLeg = pumaAnimator.GetBoneTransform(HumanBodyBones.RightUpperLeg);
            // Legs and feet keep only their pitch, dropping yaw and roll.
            rightUpperLeg.eulerAngles = new Vector3(rightUpperLeg.eulerAngles.x, 0, 0);
            var leftUpperLeg = pumaAnimator.GetBoneTransform(HumanBodyBones.LeftUpperLeg);
            leftUpperLeg.eulerAngles = new Vector3(leftUpperLeg.eulerAngles.x, 0, 0);
            var rightLowerLeg = pumaAnimator.GetBoneTransform(HumanBodyBones.RightLowerLeg);
            rightLowerLeg.eulerAngles = new Vector3(rightLowerLeg.eulerAngles.x, 0, 0);
            var leftLowerLeg = pumaAnimator.GetBoneTransform(HumanBodyBones.LeftLowerLeg);
            leftLowerLeg.eulerAngles = new Vector3(leftLowerLeg.eulerAngles.x, 0, 0);
            var rightFoot = pumaAnimator.GetBoneTransform(HumanBodyBones.RightFoot);
            rightFoot.eulerAngles = new Vector3(rightFoot.eulerAngles.x, 0, 0);
            var leftFoot = pumaAnimator.GetBoneTransform(HumanBodyBones.LeftFoot);
            leftFoot.eulerAngles = new Vector3(leftFoot.eulerAngles.x, 0, 0);
        }

        /// <summary>
        /// Both searches pass true, so spring bones on inactive objects are reset as well.
        /// </summary>
        private static void SetupSpringBones(GameObject pumaAvatarGO, GameObject reductionAvatarGO)
        {
            //reset all spring bones
            //required to bake bone position in correctly
            {
                var springBones = pumaAvatarGO.GetComponentsInChildren<VRMSpringBone>(true);
                foreach (var springBone in springBones)
                {
                    springBone.Setup(false);
                }
            }
            {
                var springBones = reductionAvatarGO.GetComponentsInChildren<VRMSpringBone>(true);
                foreach (var springBone in springBones)
                {
                    springBone.Setup(false);
                }
            }
        }

        // preserve bone names
        internal static bool IsExportBoneName(string boneName)
        {
            // Both lists are rebuilt on each call. Matching is ordinal and case sensitive:
            // "J_Bip_C_Hips" is kept by the J_Bip fragment, "J_Adj_L_FaceEye" only by its exact
            // entry, while "J_Adj_L_Hand" matches neither and is dropped.
            var targetName = new List<string> { "Root", "Global", "Position", "J_Adj_L_FaceEye", "J_Adj_R_FaceEye" };
            var ignoreNames = new List<string>{ "J_Bip", "J_Sec", "HairJoint", "J_Opt" };
            // A name is kept when it equals a listed name or contains one of the listed fragments
            // anywhere in it.
            return targetName.Contains(boneName) || ignoreNames.Any(boneName.Contains);
        }

        /// <summary>
        /// Find searches only the direct children of the source avatar for an object named Root.
        /// </summary>
        private static GameObject ReconstructSkeleton(GameObject reductionAvatarGO, GameObject exportAvatarGO)
        {
            var reductionAvatarHips = reductionAvatarGO.transform.Find("Root");

            // Names are gathered from visible renderers and spring chains before the name filter
            // is applied.
            var reductionAvatarBones = GetReferredBones(reductionAvatarGO);

            Dictionary<int, Transform> exportAvatarBoneMapping;
            // Only bones that are both referred to and pass the name filter are rebuilt into the
            // new skeleton.
            var exportAvatarRootBoneGO = SkeletonReconstructionUtil.ReconstructSkeleton(reductionAvatarHips,
                                                                                         name => reductionAvatarBones.Contains(name) && IsExportBoneName(name),
                                                                                         out exportAvatarBoneMapping,
                                                                                         false);
            exportAvatarRootBoneGO.transform.parent = exportAvatarGO.transform;
            return exportAvatarRootBoneGO;
        }

        /// <summary>
        /// The three passes run in a fixed order over one bone array captured at the start, which
        /// includes the root and omits inactive bones. The hair joint pass runs last, so its new
        /// J_Sec_Hair names are not given a suffix by the J_Sec pass.
        /// </summary>
        private static void RenameBones(GameObject exportAvatarRootBoneGO)
        {
            var allBones = exportAvatarRootBoneGO.GetComponentsInChildren<Transform>();

            // Skeleton > J_Opt > J_Sec_Hair{num}_{num}
            void optBoneStrategy(string targetBone)
            {
                // The bust spring bones keep their names through this renaming.
                var ignoreSecBones = new List<string> { "J_Sec_L_Bust", "J_Sec_R_Bust" };
                // ToList fixes the set of matched bones before any is renamed, while the collision
                // check reads live names, so a bone renamed earlier in the pass counts as taken.
                // Example: two bones named J_Opt_A become J_Opt_A_01 and then J_Opt_A_02; a bone
                // named X_J_Opt_Shoe is first cut to J_Opt_Shoe.
                allBones.Where(bone => bone.name.Contains(targetBone) && !ignoreSecBones.Any(bone.name.Contains))
                        .ToList()
                        .ForEach(bone =>
                        {
                            int index = 1;
                            // The name is cut so it starts at the matched fragment, dropping any
                            // prefix before it.
                            string oldBoneName = bone.name.Substring(bone.name.IndexOf(targetBone));
                            string newName = oldBoneName + "_" + index.ToString("D2");
                            // The loop stops on the first suffix not already used by any bone;
                            // index is bumped after being formatted, so _01 may be tried twice
                            // before _02.
                            while (allBones.Any(a => a.name == newName))
                            {
                                newName = oldBoneName + "_" + (index++).ToString("D2");
                            }
                            bone.name = newName;
                        });
            }

            // Skeleton > J_Bip_C_Head > J_Sec_Hair{num}
            void secBoneStrategy()
            {
                // Only hair joints placed directly under the head bone are renumbered; each
                // chain's root becomes J_Sec_Hair1_{chain} and its descendants count up from 2.
                var head = allBones.Where(bone => bone.name.Contains("HairJoint") && bone.parent.name == "J_Bip_C_Head").ToList();
                int parentIndex = 1;
                head.ForEach(parent =>
                {
                    int childIndex = 1;
                    parent.name = $"J_Sec_Hair{childIndex}_{parentIndex.ToString("D2")}";
                    foreach (var child in parent.GetComponentsInChildren<Transform>().Where(hair => hair != parent))
                    {
                        child.name = $"J_Sec_Hair{++childIndex}_{parentIndex.ToString("D2")}";
                    }
                    parentIndex++;
                });
            }

            // J_Opt_ShoesSub → J_Opt_ShoesSub_01
            new string[] { "J_Opt" }.ToList().ForEach(optBoneStrategy);

            // J_Sec_L_Bust_Bottoms → J_Sec_L_Bust_Bottoms_01
            new string[] { "J_Sec" }.ToList().ForEach(optBoneStrategy);

            // J_Bip_C_Head_Hair_FrLo_L → J_Sec_Hair1_01
            secBoneStrategy();
        }

        /// <summary>
        /// The new skeleton's bone names are handed over as the preserve bone list, so every
        /// rebuilt bone is listed.
        /// </summary>
        private static void ReconstructSkinnedMeshRenderers(MeshReconstructionInfo[] exportAvatarHairMeshInfos,
                                                            RendererInfo[] reductionAvatarHairInfos,
                                                            RendererInfo[] reductionAvatarFaceInfos,
                                                            RendererInfo[] reductionAvatarBodyInfos,
                                                            GameObject exportAvatarRootBoneGO,
                                                            SkinnedMeshRenderer[] exportAvatarSMRs)
        {
            var exportAvatarBones = SkeletonReconstructionUtil.GetAllChildren(exportAvatarRootBoneGO.transform);
            var exportAvatarBoneNames = exportAvatarBones.Select(bone => bone.name).ToArray();

            var info = GetReconstructionInfo(exportAvatarHairMeshInfos, reductionAvatarHairInfos, reductionAvatarFaceInfos, reductionAvatarBodyInfos, exportAvatarBoneNames, exportAvatarRootBoneGO, exportAvatarBones);
            // Bake lists use the same Face, Body, hairs order, with nothing baked for any output
            // mesh.
            info.bakeBlendShapeNameList = new[] { new string[0], new string[0] }.Concat(exportAvatarHairMeshInfos.Select(_ => new string[0])).ToArray();
            info.bakeBlendShapeWeightList = new[] { new float[0], new float[0] }.Concat(exportAvatarHairMeshInfos.Select(_ => new float[0])).ToArray();

            // This concatenation order must match the index offsets used in GetReconstructionInfo;
            // reordering it would point submeshes at the wrong source meshes.
            SkinnedMeshRendererReconstructionUtil.ReconstructSkinnedMeshRenderers(reductionAvatarHairInfos.Concat(reductionAvatarFaceInfos).Concat(reductionAvatarBodyInfos).ToArray(), exportAvatarSMRs, info);

            foreach (var exportAvatarSMR in exportAvatarSMRs)
            {
                // The reconstructed renderer's root bone is looked up by name among the new
                // skeleton's bones; First throws if no bone of that name exists.
                exportAvatarSMR.rootBone = exportAvatarBones.First(x => x.name == exportAvatarSMR.rootBone.name);
            }
        }

        /// <summary>
        /// Maps each humanoid bone of the source Animator to the same-named transform in the export
        /// avatar. A bone missing on either side is skipped without error, so the description lists
        /// only bones present in both.
        /// </summary>
        private static void BuildHumanAvatar(GameObject reductionAvatarGO, GameObject exportAvatarGO)
        {
            var reductionAvatarAnimator = reductionAvatarGO.GetComponent<Animator>();
            var exportHumanBones = new List<HumanBone>();
            var skeletonBones = new List<SkeletonBone>();
            foreach (HumanBodyBones humanBodyBone in Enum.GetValues(typeof(HumanBodyBones)))
            {
                // LastBone is a count marker, not a bone, and GetBoneTransform would reject it.
                if (humanBodyBone == HumanBodyBones.LastBone)
                {
                    continue;
                }
                var reductionAvatarBoneTransform = reductionAvatarAnimator.GetBoneTransform(humanBodyBone);
                if (reductionAvatarBoneTransform == null)
                {
                    continue;
                }
                // Bones are matched by name, so this relies on the rebuilt skeleton keeping the
                // source bone names; RenameBones runs only after this step.
                var exportAvatarBoneTransform = TransformUtil.FindRecursive(exportAvatarGO.transform, reductionAvatarBoneTransform.name);
                if (exportAvatarBoneTransform == null)
                {
                    continue;
                }

                // The enum value is converted to the human bone name string stored in
                // HumanBone.humanName.
                var humanName = UniHumanoid.BoneLimit.ToHumanBoneName(humanBodyBone);
                var boneName = exportAvatarBoneTransform.name;
                // Each human bone uses Unity's default muscle limits.
                exportHumanBones.Add(new HumanBone
                {
                    humanName = humanName,
                    boneName = boneName,
                    limit = new HumanLimit { useDefaultValues = true }
                });

                var skeletonBoneTransform = exportAvatarBoneTransform;
                while (true)
                {
                    // Shared ancestors are added once, since several human bones share the path up
                    // to "Root".
                    if (skeletonBones.All(skeletonBone => skeletonBone.name != skeletonBoneTransform.name))
                    {
                        // Current local values are recorded, so the rebuilt skeleton's pose at
                        // this moment is the pose stored in the avatar description.
                        skeletonBones.Add(new SkeletonBone
                        {
                            name = skeletonBoneTransform.name,
                            position = skeletonBoneTransform.localPosition,
                            rotation = skeletonBoneTransform.localRotation,
                            scale = skeletonBoneTransform.localScale
                        });
                    }
                    // The walk up to "Root" supplies each ancestor transform the skeleton
                    // description needs.
                    if (skeletonBoneTransform.name == "Root")
                    {
                        break;
                    }
                    // If no ancestor is named Root, the walk reaches a null parent and the next
                    // name read throws; GenerateExportAvatar's catch then cleans up and rethrows.
                    skeletonBoneTransform = skeletonBoneTransform.parent;
                }
            }
            var humanDescription = AvatarBuildUtil.BuildHumanDescription(exportHumanBones.ToArray(), skeletonBones.ToArray());

            // The Animator is added to the export root, and the avatar is built against that same
            // object, so the bone names in the description are searched under it.
            var animator = exportAvatarGO.AddComponent<Animator>();
            animator.avatar = AvatarBuilder.BuildHumanAvatar(exportAvatarGO, humanDescription);
        }

        private static void CopySpringBones(GameObject srcGO, GameObject dstGO, GameObject dstRootBoneGO)
        {
            VRMSpringBoneUtil.CopySpringBones(srcGO, dstGO, dstRootBoneGO.transform, true);
            // Passing true includes copies on inactive objects, so every copied spring bone is
            // disabled.
            var copiedSpringBones = dstGO.GetComponentsInChildren<VRMSpringBone>(true);
            foreach (var springBone in copiedSpringBones)
            {
                // Copied spring bones are disabled so they do not simulate on the export avatar
                // before it is written.
                springBone.enabled = false;
            }
        }

        //NOTE: Some SkinnedMeshRenderers look like to keep unused vertex and index
        //  This cause large disk usage but actually shoud not affect the performance
        private static void RemoveEmptyMeshInChildren(GameObject go)
        {
            // The renderer array is fixed before the loop, so destroying an object during the loop
            // does not change which renderers are visited.
            var smrs = go.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var smr in smrs)
            {
                RemoveEmptyMesh(smr.gameObject);
            }
        }

        /// <summary>
        /// When called from RemoveEmptyMeshInChildren, the object carries the renderer that was
        /// found on it, so the first branch applies only to other callers passing an object without
        /// one. DestroyImmediate also removes all of the object's children.
        /// </summary>
        private static void RemoveEmptyMesh(GameObject go)
        {
            var smr = go.GetComponent<SkinnedMeshRenderer>();
            if (smr == null)
            {
                Object.DestroyImmediate(go);
                return;
            }

            var mesh = smr.sharedMesh;
            // A renderer with no mesh or no vertices has its whole object removed.
            if (mesh == null || smr.sharedMesh.vertices.Length == 0)
            {
                Object.DestroyImmediate(go);
                return;
            }

            // Example: submeshes with index counts 30, 0 and 12 give valid indices 0 and 2, a new
            // mesh with two submeshes, and materials taken from slots 0 and 2.
            var validSubmeshIndices = new List<int>();
            bool hasEmptySubmesh = false;
            for (int i = 0; i < mesh.subMeshCount; i++)
            {
                var indices = mesh.GetIndices(i);
                if (indices.Length > 0)
                {
                    validSubmeshIndices.Add(i);
                }
                else
                {
                    hasEmptySubmesh = true;
                }
            }

            // Meshes without empty submeshes are left untouched and no copy is made.
            if (!hasEmptySubmesh)
            {
                return;
            }

            // When every submesh is empty nothing would be drawn, so the object is removed.
            if (validSubmeshIndices.Count == 0)
            {
                Object.DestroyImmediate(go);
                return;
            }

            // Index arrays are read from the source mesh before copying, in the same order as the
            // kept submesh numbers.
            var validIndices = validSubmeshIndices.Select(submeshIndex => mesh.GetIndices(submeshIndex)).ToList();

            // The mesh is copied before editing so the shared source mesh stays unchanged.
            var newMesh = Object.Instantiate(mesh);
            // Lowering subMeshCount drops the trailing submeshes, and the loop then overwrites
            // each kept slot in order.
            newMesh.subMeshCount = validIndices.Count;
            for (int i = 0; i < validIndices.Count; i++)
            {
                // Kept submeshes are always rewritten as triangles whatever their earlier
                // topology.
                newMesh.SetIndices(validIndices[i], MeshTopology.Triangles, i);
            }
            // The renderer now holds the new mesh object; the original shared mesh is left as it
            // was.
            smr.sharedMesh = newMesh;

            // The material array is read once before reassignment, so the selection below indexes
            // the old slot layout.
            var materials = smr.sharedMaterials;
            // Materials are filtered with the same submesh indices so each kept submesh keeps its
            // material.
            smr.sharedMaterials = validSubmeshIndices.Select(submeshIndex => materials[submeshIndex]).ToArray();
        }

        //NOTE: VRoidStudio's avatar can hold only 1 set of humanoid bones and
        //  it does not allow multiple different(shallow) origin transforms
        //	  So to create separated SMRs, produce equality humanoid bone objects those origins are different
        private static void GetRendererInfo(MilaBex.Studio.PhotoBooth.ViewModel v1PhotoBoothViewModel,
                                            GameObject reductionAvatarGO,
                                            out RendererInfo[] reductionAvatarFaceInfos,
                                            out RendererInfo[] reductionAvatarBodyInfos,
                                            out RendererInfo[] reductionAvatarHairInfos,
                                            bool disableBlendShape)
        {
            // Categories are matched with Contains, so a part matches when its category list holds
            // a PartCategory equal to these.
            var partSet = v1PhotoBoothViewModel.DangerouslyGetPartSet();
            var faceCategory = new PartCategory("Face");
#pragma warning disable 0219
            var bodyCategory = new PartCategory("Body");
            var uwagiCategory = new PartCategory("Clothing");
            var accessoryCategory = new PartCategory("Accessory");
            var shoesCategory = new PartCategory("Shoes");
            var hairCategory = new PartCategory("Hair");
#pragma warning restore 0219
            {
                var faceInfos = new List<RendererInfo>();
                var hairInfos = new List<RendererInfo>();
                var bodyInfos = new List<RendererInfo>();
                // The iteration order of part ids sets the order of renderers within each group,
                // which in turn sets hair grouping and submesh order.
                foreach (var concretePartId in partSet.PartInstanceIds)
                {
                    var concretePart = v1PhotoBoothViewModel.DangerouslyGetConcretePart(concretePartId);
                    // The child is looked up by its override name when one is set, otherwise by
                    // the part id.
                    var concretePartGO = reductionAvatarGO.transform.Find(concretePart.ObjectNameOverride ?? concretePartId.Value)?.gameObject;
                    var smr = concretePartGO?.GetComponent<SkinnedMeshRenderer>();
                    // Parts without an active, enabled renderer are skipped.
                    if (smr == null || !smr.enabled || !concretePartGO.activeInHierarchy) // SMRが非インスタンス化 / 非Enable
                    {
                        continue;
                    }
                    // Parts whose mesh has no vertices or no triangles are skipped, so they add no
                    // empty submesh.
                    if (smr.sharedMesh == null || smr.sharedMesh.vertexCount == 0 || smr.sharedMesh.triangles.Length == 0) // Meshが空
                    {
                        continue;
                    }
                    // disableBlendShape is passed into every RendererInfo, so all three groups get
                    // the same setting.
                    var rendererInfo = new RendererInfo(smr, disableBlendShape);
                    // Face takes priority over hair; any part in neither category goes to the body
                    // mesh.
                    if (concretePart.PartCategories.Contains(faceCategory))
                    {
                        faceInfos.Add(rendererInfo);
                    }
                    else if (concretePart.PartCategories.Contains(hairCategory))
                    {
                        hairInfos.Add(rendererInfo);
                    }
                    else
                    {
                        bodyInfos.Add(rendererInfo);
                    }
                }
                reductionAvatarFaceInfos = faceInfos.ToArray();
                reductionAvatarBodyInfos = bodyInfos.ToArray();
                reductionAvatarHairInfos = hairInfos.ToArray();
            }
        }

        /// <summary>
        /// Builds hair output objects and their mesh infos in matching order. With no hair
        /// renderers the loops never run, no Hair objects are made and both out arrays are empty,
        /// while the Hairs parent stays in place.
        /// </summary>
        private static void GenerateHairGOs(RendererInfo[] reductionAvatarHairInfos, bool separateHairs, GameObject exportAvatarHairsGO, out GameObject[] exportAvatarHairGOs, out MeshReconstructionInfo[] exportAvatarHairMeshInfos)       
        {
            var exportAvatarHairGOList = new List<GameObject>();
            var exportAvatarHairMeshInfoList = new List<MeshReconstructionInfo>();
            try
            {
                // The outer loop has no increment of its own; the inner loop advances i, and with
                // separateHairs it steps past the taken mesh before breaking so each hair gets its
                // own group.
                for (int i = 0; i < reductionAvatarHairInfos.Length;)
                {
                    int vertCount = 0;
                    var exportAvatarHairSubmeshInfos = new List<SubmeshReconstructionInfo>();
                    for (; i < reductionAvatarHairInfos.Length; i++)
                    {
                        var hairVertCount = reductionAvatarHairInfos[i].mesh.vertexCount;
                        // The first mesh in a group is always taken even if it alone reaches
                        // VertLimit, so a group is never empty; later meshes start a new group
                        // once the running total would reach the limit. Example: counts 40000,
                        // 30000, 20000 give groups {40000} and {30000, 20000}.
                        if (vertCount != 0 && vertCount + hairVertCount >= VertLimit)
                        {
                            // Because the test is >=, a group with two or more meshes stays at
                            // 65533 vertices or fewer; 40000 followed by 25534 reaches 65534, so
                            // the second mesh starts a new group.
                            break;
                        }
                        // The source index is the hair's position in the hair array, which equals
                        // its position in the combined array because hairs come first there. Only
                        // submesh 0 of each hair renderer is taken, whereas face and body take
                        // every material's submesh.
                        exportAvatarHairSubmeshInfos.Add(new SubmeshReconstructionInfo(i, 0));
                        vertCount += hairVertCount;
                        if (separateHairs)
                        {
                            // i is advanced here because the break skips the inner loop's own
                            // increment.
                            i++;
                            break;
                        }
                    }

                    // Names are numbered by group count, so three groups give Hair001, Hair002,
                    // Hair003 in the same order as the renderers built from them.
                    var exportHairName = string.Format("Hair{0:D3}", exportAvatarHairMeshInfoList.Count + 1);
                    exportAvatarHairMeshInfoList.Add(new MeshReconstructionInfo(exportHairName, exportAvatarHairSubmeshInfos.ToArray()));

                    // Each group becomes one child of Hairs whose name matches its mesh info.
                    var exportAvatarHairGO = new GameObject(exportHairName);
                    exportAvatarHairGO.transform.parent = exportAvatarHairsGO.transform;
                    exportAvatarHairGOList.Add(exportAvatarHairGO);
                }
                exportAvatarHairGOs = exportAvatarHairGOList.ToArray();
                exportAvatarHairMeshInfos = exportAvatarHairMeshInfoList.ToArray();
            }
            catch
            {
                // The out arrays stay unassigned on this path, which the rethrow allows; created
                // Hair objects are destroyed so none are left under Hairs.
                foreach (var go in exportAvatarHairGOList)
                {
                    TryDestroy(go);
                }
                throw;
            }
        }

        private static SkinnedMeshRenderer[] GenerateSkinnedMeshRenderers(GameObject faceGO, GameObject bodyGO, GameObject[] hairGOs)
        {
            // Face is index 0, Body index 1 and hair object k is index k + 2, matching meshInfo
            // and every per-output list.
            return new[] { faceGO.AddComponent<SkinnedMeshRenderer>(), bodyGO.AddComponent<SkinnedMeshRenderer>() }.Concat(hairGOs.Select(x => x.AddComponent<SkinnedMeshRenderer>())).ToArray();
        }

        /// <summary>
        /// Face and Body submesh entries are made one per material of each source renderer, with
        /// the material's position as the submesh number; a face source with three materials at
        /// combined index 5 gives (5,0), (5,1) and (5,2). Hair entries are the groups built by
        /// GenerateHairGOs, appended after Face and Body.
        /// </summary>
        private static SkinnedMeshRendererReconstructionUtil.SkinnedMeshRendererReconstructionInfo GetReconstructionInfo(MeshReconstructionInfo[] exportAvatarHairMeshInfos,
                                                                                                                         RendererInfo[] reductionAvatarHairInfos,
                                                                                                                         RendererInfo[] reductionAvatarFaceInfos,
                                                                                                                         RendererInfo[] reductionAvatarBodyInfos,
                                                                                                                         string[] preserveBoneList,
                                                                                                                         GameObject exportAvatarRootBoneGO,
                                                                                                                         Transform[] exportAvatarBones)
        {
            // Submesh source indices refer to the combined renderer array built as hairs, then
            // faces, then bodies, so face indices are offset by the hair count and body indices by
            // hair plus face counts. Example: 3 hairs and 2 faces make the first body mesh index
            // 5.
            var meshInfo = new[]
            {
                new MeshReconstructionInfo("Face", reductionAvatarFaceInfos.SelectMany((faceSource, meshIndex) => faceSource.materials.Select((_, submeshIndex) => new SubmeshReconstructionInfo(reductionAvatarHairInfos.Count() + meshIndex, submeshIndex))).ToArray()),
                new MeshReconstructionInfo("Body", reductionAvatarBodyInfos.SelectMany((bodySource, meshIndex) => bodySource.materials.Select((_, submeshIndex) => new SubmeshReconstructionInfo(reductionAvatarHairInfos.Count() + reductionAvatarFaceInfos.Count() + meshIndex, submeshIndex))).ToArray())
            }.Concat(exportAvatarHairMeshInfos).ToArray();
            var info = new SkinnedMeshRendererReconstructionUtil.SkinnedMeshRendererReconstructionInfo();
            // Here this is every bone name of the rebuilt skeleton.
            info.preserveBoneNameList = preserveBoneList;
            // Per-output lists are ordered Face, Body, then one entry per hair mesh, matching the
            // order of the renderers from GenerateSkinnedMeshRenderers.
            info.preserveBlendShapeNameList = new[] { preserveFaceBlendShapeArray, new string[0] }.Concat(exportAvatarHairMeshInfos.Select(_ => new string[0])).ToArray();
            info.rootBone = exportAvatarRootBoneGO.transform;
            info.meshInfo = meshInfo;
            info.newBones = exportAvatarBones;
            return info;
        }

        /// <summary>
        /// Any exception from destroying is swallowed, so cleanup inside catch blocks cannot
        /// replace the exception being rethrown. Unity's null comparison also treats an already
        /// destroyed object as null.
        /// </summary>
        private static void TryDestroy(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            try
            {
                Object.DestroyImmediate(go);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns transforms depth first, with children before their parent: a parent and child
        /// that both hold a collider group come back as child, then parent. foreach over a
        /// Transform visits every direct child, active or not.
        /// </summary>
        private static List<Transform> FindVRMSpringBoneColliderGroupsRecursive(Transform t)
        {
            var groups = new List<Transform>();
            foreach (Transform child in t)
            {
                groups.AddRange(FindVRMSpringBoneColliderGroupsRecursive(child));
            }
            if (t.GetComponent<VRMSpringBoneColliderGroup>() != null)
            {
                groups.Add(t);
            }
            return groups;
        }

        /// <summary>
        /// sourceMaterials is a lazy query that each step below enumerates again, re-reading the
        /// renderers' shared materials each time. The renderers are reassigned only in the last
        /// loop, so every enumeration sees the same source materials.
        /// </summary>
        private static void RemapMaterials(SkinnedMeshRenderer[] skinnedMeshRenderers, bool shrinkTexture)
        {
            // Distinct keeps one entry per shared material so every renderer using it receives the
            // same remapped copy.
            var sourceMaterials = skinnedMeshRenderers.SelectMany(smr => smr.sharedMaterials).Distinct();

            // Names are fixed before any material is created; each remapped material takes its
            // name from this table.
            var materialNameRemapTable = RemapNames(sourceMaterials, (material => material.name));
            var materialMapping = sourceMaterials.ToDictionary(source => source, source => CreateRemappedMaterial(materialNameRemapTable, source));

            // Textures are collected from every texture property of the source materials, skipping
            // empty slots, and Distinct keeps one entry per texture shared between materials.
            var sourceTextures = sourceMaterials.SelectMany(material => material.GetTexturePropertyNames().Select(texturePropertyName => material.GetTexture(texturePropertyName))).Where(texture => texture != null).Distinct();
            var textureNameRemapTable = RemapNames(sourceTextures, (texture => texture.name));
            // Each distinct texture is cloned once, so two materials using the same source texture
            // end up sharing one clone.
            var textureMapping = sourceTextures.ToDictionary(source => source, source => CreateRemappedTexture(textureNameRemapTable, source, shrinkTexture));

            foreach (var mat in materialMapping.Values)
            {
                foreach (var textureProperty in mat.GetTexturePropertyNames())
                {
                    var texture = mat.GetTexture(textureProperty);
                    if (texture == null)
                    {
                        continue;
                    }
                    // Every texture here was collected from the source materials, whose properties
                    // were copied into the remapped material, so the lookup finds an entry.
                    var remappedTexture = textureMapping[texture];
                    mat.SetTexture(textureProperty, remappedTexture);
                }
            }

            foreach (var mr in skinnedMeshRenderers)
            {
                var r = (Renderer)mr;
                // Each source material of each renderer was collected above, so every slot has a
                // mapping; null slots would make the dictionary lookup throw.
                var remapped = r.sharedMaterials.Select(sourceMaterial => materialMapping[sourceMaterial]).ToArray();
                r.sharedMaterials = remapped;
            }
        }

        // Material,TextureのnameにAssetNameを使うとこの不具合が出るためVRM形態に出力される値をnameに使い、被りを回避することで対策した。
        // Observation
        // Empty string set to material name if material or texture has same name.
        private static Dictionary<T, string> RemapNames<T>(IEnumerable<T> objs, Func<T, string> nameGetter)
        {
            var result = new Dictionary<T, string>();
            var nameTable = new Dictionary<string, bool>();
            foreach (var obj in objs)
            {
                var name = nameGetter(obj);
                // The value becomes true only on the second and later sight of a name, marking
                // names shared by more than one object.
                nameTable[name] = nameTable.ContainsKey(name);
            }

            var nameList = new HashSet<string>();
            foreach (var obj in objs)
            {
                var name = nameGetter(obj);
                // Every object with a shared name gets a suffix, including the first one, so
                // "Skin" twice becomes "Skin_01" and "Skin_02"; unique names are kept as they are.
                var newName = nameTable[name] ? AvoidCollision(nameList, name) : name;
                result[obj] = newName;
                nameList.Add(newName);
            }
            return result;
        }

        /// <summary>
        /// The counter restarts at 1 on each call, and only names already assigned in this pass are
        /// checked, so the first duplicate takes _01 and each later one takes the next free number.
        /// </summary>
        private static string AvoidCollision(HashSet<string> nameList, string originalName)
        {
            int count = 1;
            while (true)
            {
                // The counter is formatted with at least two digits, so 1 gives "_01" and 100
                // gives "_100".
                string newName = $"{originalName}_{count:00}";
                if (nameList.Contains(newName))
                {
                    count++;
                    continue;
                }
                return newName;
            }
        }

        /// <summary>
        /// Loads the shader from Resources on every call rather than once per remap.
        /// </summary>
        private static Material CreateRemappedMaterial(Dictionary<Material, string> nameRemapTable, Material material)
        {
            var mtoonSharerd = Resources.Load<Shader>("Shaders/MToon");
            var remapped = new Material(mtoonSharerd);
            // The new material always uses the MToon shader loaded from Resources, while property
            // values and keywords come from the source.
            remapped.CopyPropertiesFromMaterial(material);
            remapped.shaderKeywords = material.shaderKeywords;
            // The name comes from the RemapNames table, not from the source, so same-named sources
            // get distinct names.
            remapped.name = nameRemapTable[material];
            return remapped;
        }

        public static Texture2D CloneTexture(Texture texture)
        {
            // The clone keeps the source's colour space so sRGB textures are not converted twice
            // when blitted and read back.
            bool linear = !UnityEngine.Experimental.Rendering.GraphicsFormatUtility.IsSRGBFormat(texture.graphicsFormat);
            // The clone has the source's width and height, RGBA32 format and no mipmaps, whatever
            // format the source uses.
            var remappedTexture = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false, linear);
            if (texture is Texture2D)
            {
                // The active render texture is saved and restored around ReadPixels so the
                // caller's render target is left unchanged.
                var currentRT = RenderTexture.active;
                var srcTexture = (Texture2D)texture;
                // A temporary render target of the source's size is taken from Unity's pool, and
                // its read/write mode matches the clone's linear flag.
                var render = RenderTexture.GetTemporary(srcTexture.width, srcTexture.height, 0, UnityEngine.Experimental.Rendering.GraphicsFormatUtility.GetRenderTextureFormat(texture.graphicsFormat), linear ? RenderTextureReadWrite.Linear : RenderTextureReadWrite.sRGB);
                Graphics.Blit(srcTexture, render);
                RenderTexture.active = render;
                remappedTexture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);
                RenderTexture.active = currentRT;
                // Apply uploads the pixels read back into the clone; the temporary target is then
                // returned to the pool.
                remappedTexture.Apply();   
                RenderTexture.ReleaseTemporary(render);
            }
            else if (texture is RenderTexture)
            {
                var srcTexture = (RenderTexture)texture;
                var currentRT = RenderTexture.active;
                // A render texture source is read directly, with no blit or temporary target.
                RenderTexture.active = srcTexture;
                remappedTexture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);
                RenderTexture.active = currentRT;
                remappedTexture.Apply();
            }
            else
            {
                // For other texture types the clone keeps its blank pixels with the source size
                // and name.
                Debug.LogErrorFormat("Tried to clone unknown type texture: {0}", texture.GetType());
            }
            // The name is copied here and later replaced in CreateRemappedTexture.
            remappedTexture.name = texture.name;
            return remappedTexture;
        }

        private static Texture CreateRemappedTexture(Dictionary<Texture, string> nameRemapTable, Texture texture, bool shrinkTexture)
        {
            var remappedTexture = CloneTexture(texture);

            // Textures whose names contain "Matcap_" or "Shader_" keep full size; others are
            // halved, e.g. 1024x1024 becomes 512x512 and 5x5 rounds to 2x2 (Mathf.Round rounds
            // halves to even).
            if(shrinkTexture && !remappedTexture.name.Contains("Matcap_") && !remappedTexture.name.Contains("Shader_"))
            {
                float scale = 2.0f;
                var width = (int)Mathf.Round(remappedTexture.width / scale);
                var height = (int)Mathf.Round(remappedTexture.height / scale);
                TextureScale.Bilinear(remappedTexture, width, height);
            }

            // The remapped name replaces the source name copied by CloneTexture.
            remappedTexture.name = nameRemapTable[texture];
            return remappedTexture;
        }

        /// <summary>
        /// Builds the same export avatar as ExportAsVRM but with preview set and blend shapes
        /// disabled, then packs and strips it without writing it. Unlike ExportAsVRM, it resets
        /// spring bones throughout the target's hierarchy, including inactive objects, and skips
        /// the Print3D bone copy.
        /// </summary>
        public static IEnumerator GenerateOptimizationPreview(MilaBex.Studio.PhotoBooth.ViewModel v1PhotoBoothViewModel,
                                                              GameObject targetGameObject,
                                                              bool separateHairs,
                                                              bool shrinkTexture,
                                                              MaterialReductionMode materialReductionMode,
                                                              int maxAtlasSize,
                                                              AvatarPacker packer,
                                                              int layer,
                                                              Action<GameObject> onSuccess,
                                                              Action<Exception> onError,
                                                              Action<double> onProgress)
        {
            GameObject exportAvatarGO = null;
            try
            {
                var springBones = targetGameObject.GetComponentsInChildren<VRMSpringBone>(true);
                foreach (var springBone in springBones)
                {
                    springBone.Setup(false);
                }
                // Both flags are fixed to true here: preview, and disableBlendShape for every
                // renderer.
                exportAvatarGO = GenerateExportAvatar(v1PhotoBoothViewModel, targetGameObject, separateHairs, shrinkTexture, true, true);
                var originalSpringBones = exportAvatarGO.GetComponentsInChildren<VRMSpringBone>(true);
                foreach (var springBone in originalSpringBones)
                {
                    springBone.enabled = false;
                }

                // Tangents are recalculated for hair meshes only, in the preview path.
                foreach (var smr in exportAvatarGO.transform.Find("Hairs").GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    // The Hairs child exists on every avatar GenerateExportAvatar returns, since
                    // it is created before hair grouping, even when it has no hair children.
                    var mesh = smr.sharedMesh;
                    // RecalculateTangents edits the shared mesh in place; assigning the same mesh
                    // back leaves the renderer pointing at it.
                    mesh.RecalculateTangents();
                    smr.sharedMesh = mesh;
                }
            }
            catch (Exception ex)
            {
                if (exportAvatarGO != null)
                {
                    // Destroy is deferred to the end of the frame, unlike the immediate destroys
                    // used elsewhere.
                    UnityEngine.Object.Destroy(exportAvatarGO);
                }
                onError(ex);
                yield break;
            }

            // Runs outside any try, since yield return cannot appear in a try block that has a
            // catch clause; a failure inside packing is not reported through onError here.
            yield return Optimize(exportAvatarGO, separateHairs, materialReductionMode, maxAtlasSize, packer, onProgress);
            try
            {
                RemoveEmptyMeshInChildren(exportAvatarGO);
            }
            catch (Exception ex)
            {
                onError(ex);
                yield break;
            }
            // The caller owns the preview avatar returned here and must destroy it.
            onSuccess(exportAvatarGO);
        }
    }
}
