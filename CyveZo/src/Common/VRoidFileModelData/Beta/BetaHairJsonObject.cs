/*
 * Reads the hair definitions from a beta VRoid archive and rewrites them in place into the current
 * layout before returning them. Load parses the JSON entry, and MigrateHairData walks every
 * top-level hairish. For each one it first repairs the material references of the hairish and its
 * children, then passes it to the migration for its type. Group migration rewrites guide points,
 * parameters and ids, then hands each Hair-type child to MigrateHair. The nested V0_2_3 helpers
 * rebuild head and hair-origin transforms from the body's figureHeight value, which version checks
 * on the meta data use to convert old coordinates.
 */
namespace CyveZo.Common.VRoidFileModelData.Beta
{
    using System;
    using System.Collections.Generic;
    using System.IO.Compression;
    using System.Linq;
    using UnityEngine;
    using CyveZo.Common.Json;
    using CyveZo.Common.VRoidFileModelData;
    using Debug = UnityEngine.Debug;
    using Guid = System.Guid;

    internal static class BetaHairJsonObject
    {
        /// <summary>
        /// Entry name inside the archive that holds the hair definitions.
        /// </summary>
        internal const string JsonFullName = "hair_editor/hair_defs.json";

        /// <summary>
        /// The meta, body and material objects are only read here, as inputs to version checks,
        /// coordinate transforms and material lookups; only the returned hair object is changed.
        /// </summary>
        internal static JsonObject Load(ZipArchive zipArchive, JsonObject metaJsonObject, JsonObject bodyJsonObject, JsonObject materialJsonObject)
        {
            // The parsed object is the one that is migrated and returned, so callers get the
            // rewritten tree rather than the raw file contents.
            var jsonObject = new JsonObject(BetaVRoidFile.GetJson(zipArchive, JsonFullName));
            MigrateHairData(jsonObject, metaJsonObject, bodyJsonObject, materialJsonObject);
            return jsonObject;
        }

        /// <summary>
        /// The stored "Type" integers are cast straight to this enum, so the member order fixes the
        /// mapping: Hair 0, ProceduralHairGroup 1, BrushHairGroup 2, BaseHair 3. Reordering members
        /// would change how existing files are read.
        /// </summary>
        private enum BetaHairishType
        {
            Hair,
            ProceduralHairGroup,
            BrushHairGroup,
            BaseHair,
        }

        /// <summary>
        /// Chooses the migration by the stored type. Both group kinds share MigrateHairGroup. A
        /// top-level Hair, or any other number, is left untouched here, because Hair entries are
        /// only migrated as children of a group.
        /// </summary>
        private static void MigrateHairishData(JsonObject data, JsonObject metaData, JsonObject bodyData)
        {
            if ((BetaHairishType)data["Type"].IntValue == BetaHairishType.ProceduralHairGroup)
            {
                MigrateHairGroup(data, metaData, bodyData);
                return;
            }

            if ((BetaHairishType)data["Type"].IntValue == BetaHairishType.BrushHairGroup)
            {
                MigrateHairGroup(data, metaData, bodyData);
                return;
            }

            if ((BetaHairishType)data["Type"].IntValue == BetaHairishType.BaseHair)
            {
                MigrateBaseHair(data, metaData);
            }
        }

        /// <summary>
        /// Base hair only needs a usable Id. Files whose update version is below 0.2.4 always get a
        /// fresh GUID; newer ones keep theirs unless it fails to parse.
        /// </summary>
        private static void MigrateBaseHair(JsonObject data, JsonObject metaData)
        {
            if (!BetaMetaJsonObject.UpdateVroidVersionIsGreaterThanOrEqualTo(metaData, 0, 2, 4))
            {
                data["Id"] = new JsonObject(Guid.NewGuid().ToString());
            }

            if (!Guid.TryParse(data["Id"].StringValue, out var _))
            {
                data["Id"] = new JsonObject(Guid.NewGuid().ToString());
            }
        }

        /// <summary>
        /// Applies the version steps in a fixed order, then clamps degenerate parameter ranges,
        /// then migrates the Hair children. A file at or below 0.2.2 passes through both coordinate
        /// steps, so the rebasing in the first block must run before the inverse transform in the
        /// second.
        /// </summary>
        private static void MigrateHairGroup(JsonObject data, JsonObject metaData, JsonObject bodyData)
        {
            // Default ranges used whenever a position offset or parting parameter is created or
            // reset below.
            var hairishParameter = BetaHairishParameter.Default();

            // For update versions up to 0.2.2, each guide cylinder point is rebased from the
            // group's stored HairOrigin to the origin derived from the body. The point is shifted
            // by the difference between the two origins. Hull and quaternion are copied through
            // unchanged.
            if (BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 2, 2))
            {
                var guideJsonObject = data["Guide"];
                guideJsonObject["RawCylinderPoints"] = new JsonObject(guideJsonObject["RawCylinderPoints"].ListEnumerable.Select(cp =>
                {
                    var cpPosition = new Vector3(cp["position"]["x"].FloatValue, cp["position"]["y"].FloatValue, cp["position"]["z"].FloatValue);
                    var hairOriginPosition = new Vector3(data["HairOrigin"]["x"].FloatValue, data["HairOrigin"]["y"].FloatValue, data["HairOrigin"]["z"].FloatValue);
                    var p = cpPosition + V0_2_3.GetHairOriginPosition(bodyData) - hairOriginPosition;
                    return new Dictionary<string, object>
                    {
                        { "position", new Dictionary<string, object>
                        {
                            { "x", p.x },
                            { "y", p.y },
                            { "z", p.z }
                        } },
                        { "hull", cp["hull"].ListEnumerable.Select(x => x.DictionaryValue).ToList() },
                        { "quaternion", cp["quaternion"].DictionaryValue }
                    };
                }).ToList());
            }

            // For update versions up to 0.2.3, guide points are moved into hair-origin local space
            // by the inverse of the hair-origin local-to-world matrix. The head radius is
            // recomputed from the body, and a new Id is always issued.
            if (BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 2, 3))
            {
                var guideJsonObject = data["Guide"];
                guideJsonObject["RawCylinderPoints"] = new JsonObject(guideJsonObject["RawCylinderPoints"].ListEnumerable.Select(cp =>
                {
                    var p = V0_2_3.HairOriginInverseTransformPoint(bodyData, new Vector3(cp["position"]["x"].FloatValue, cp["position"]["y"].FloatValue, cp["position"]["z"].FloatValue));
                    return new Dictionary<string, object>
                    {
                        { "position", new Dictionary<string, object>
                        {
                            { "x", p.x },
                            { "y", p.y },
                            { "z", p.z }
                        } },
                        { "hull", cp["hull"].ListEnumerable.Select(x => x.DictionaryValue).ToList() },
                        { "quaternion", cp["quaternion"].DictionaryValue }
                    };
                }).ToList());

                data["HeadRadius"] = V0_2_3.GetCurrentHeadRadius(bodyData);
                data["Id"] = new JsonObject(Guid.NewGuid().ToString());
            }

            // This step checks VroidVersionIsLessThanOrEqualTo rather than the UpdateVroid check
            // used above. For matching files, each of the five offset and parting parameters is
            // created if absent, given the default min and max, and set to zero.
            if (BetaMetaJsonObject.VroidVersionIsLessThanOrEqualTo(metaData, 0, 2, 12))
            {
                var paramJsonObject = data["Param"];
                // An existing entry object is reused so that any of its other keys survive; only
                // _Min, _Max and _Value are overwritten.
                if (!paramJsonObject.DictionaryTryGetValue("_PositionOffsetX", out var betaVariable__PositionOffsetX))
                {
                    betaVariable__PositionOffsetX = new JsonObject(new Dictionary<string, object>());
                }
                betaVariable__PositionOffsetX["_Min"] = new JsonObject(hairishParameter.PositionOffsetXMin);
                betaVariable__PositionOffsetX["_Max"] = new JsonObject(hairishParameter.PositionOffsetXMax);
                betaVariable__PositionOffsetX["_Value"] = new JsonObject(0f);
                paramJsonObject["_PositionOffsetX"] = betaVariable__PositionOffsetX;

                if (!paramJsonObject.DictionaryTryGetValue("_PositionOffsetY", out var betaVariable__PositionOffsetY))
                {
                    betaVariable__PositionOffsetY = new JsonObject(new Dictionary<string, object>());
                }
                betaVariable__PositionOffsetY["_Min"] = new JsonObject(hairishParameter.PositionOffsetYMin);
                betaVariable__PositionOffsetY["_Max"] = new JsonObject(hairishParameter.PositionOffsetYMax);
                betaVariable__PositionOffsetY["_Value"] = new JsonObject(0f);
                paramJsonObject["_PositionOffsetY"] = betaVariable__PositionOffsetY;

                if (!paramJsonObject.DictionaryTryGetValue("_PartingBias", out var betaVariable__PartingBias))
                {
                    betaVariable__PartingBias = new JsonObject(new Dictionary<string, object>());
                }
                betaVariable__PartingBias["_Min"] = new JsonObject(hairishParameter.PartingBiasMin);
                betaVariable__PartingBias["_Max"] = new JsonObject(hairishParameter.PartingBiasMax);
                betaVariable__PartingBias["_Value"] = new JsonObject(0f);
                paramJsonObject["_PartingBias"] = betaVariable__PartingBias;

                if (!paramJsonObject.DictionaryTryGetValue("_PartingAngle", out var betaVariable__PartingAngle))
                {
                    betaVariable__PartingAngle = new JsonObject(new Dictionary<string, object>());
                }
                betaVariable__PartingAngle["_Min"] = new JsonObject(hairishParameter.PartingAngleMin);
                betaVariable__PartingAngle["_Max"] = new JsonObject(hairishParameter.PartingAngleMax);
                // The parting angle value is written as the integer 0, while the other four values
                // use the float 0f.
                betaVariable__PartingAngle["_Value"] = new JsonObject(0);
                paramJsonObject["_PartingAngle"] = betaVariable__PartingAngle;

                if (!paramJsonObject.DictionaryTryGetValue("_PartingLength", out var betaVariable__PartingLength))
                {
                    betaVariable__PartingLength = new JsonObject(new Dictionary<string, object>());
                }
                betaVariable__PartingLength["_Min"] = new JsonObject(hairishParameter.PartingLengthMin);
                betaVariable__PartingLength["_Max"] = new JsonObject(hairishParameter.PartingLengthMax);
                betaVariable__PartingLength["_Value"] = new JsonObject(0f);
                paramJsonObject["_PartingLength"] = betaVariable__PartingLength;
            }

            // Ids that are missing or not in GUID form are replaced, so every group leaves this
            // method with a parseable Id.
            var id = data["Id"];
            if (!Guid.TryParse(id.StringValue, out var _))
            {
                data["Id"] = new JsonObject(Guid.NewGuid().ToString());
            }

            {
                var param = data["Param"];
                var positionOffsetX = param["_PositionOffsetX"];
                var positionOffsetXMax = positionOffsetX["_Max"];
                // A zero maximum on either position offset is treated as an empty range, so both
                // offsets are reset together to defaults with value zero. This block reads the
                // entries directly, so it relies on them existing, either from the file or from
                // the 0.2.12 step.
                if (positionOffsetXMax.FloatValue == 0f || param["_PositionOffsetY"]["_Max"].FloatValue == 0f)
                {
                    {
                        var paramJsonObject = data["Param"];
                        var betaVariable__PositionOffsetX = paramJsonObject["_PositionOffsetX"];
                        betaVariable__PositionOffsetX["_Min"] = new JsonObject(hairishParameter.PositionOffsetXMin);
                        betaVariable__PositionOffsetX["_Max"] = new JsonObject(hairishParameter.PositionOffsetXMax);
                        betaVariable__PositionOffsetX["_Value"] = new JsonObject(0f);
                    }
                    {
                        var paramJsonObject = data["Param"];
                        var betaVariable__PositionOffsetY = paramJsonObject["_PositionOffsetY"];
                        betaVariable__PositionOffsetY["_Min"] = new JsonObject(hairishParameter.PositionOffsetYMin);
                        betaVariable__PositionOffsetY["_Max"] = new JsonObject(hairishParameter.PositionOffsetYMax);
                        betaVariable__PositionOffsetY["_Value"] = new JsonObject(0f);
                    }
                }
            }

            {
                var param = data["Param"];
                var partingBias = param["_PartingBias"];
                var partingBiasMax = partingBias["_Max"];
                // Same rule for the three parting parameters: one zero maximum resets all three.
                if (partingBiasMax.FloatValue == 0f
                    || param["_PartingAngle"]["_Max"].FloatValue == 0f
                    || param["_PartingLength"]["_Max"].FloatValue == 0f)
                {
                    {
                        var paramJsonObject = data["Param"];
                        var betaVariable__PartingBias = paramJsonObject["_PartingBias"];
                        betaVariable__PartingBias["_Min"] = new JsonObject(hairishParameter.PartingBiasMin);
                        betaVariable__PartingBias["_Max"] = new JsonObject(hairishParameter.PartingBiasMax);
                        betaVariable__PartingBias["_Value"] = new JsonObject(0f);
                    }
                    {
                        var paramJsonObject = data["Param"];
                        var betaVariable__PartingAngle = paramJsonObject["_PartingAngle"];
                        betaVariable__PartingAngle["_Min"] = new JsonObject(hairishParameter.PartingAngleMin);
                        betaVariable__PartingAngle["_Max"] = new JsonObject(hairishParameter.PartingAngleMax);
                        betaVariable__PartingAngle["_Value"] = new JsonObject(0);
                    }
                    {
                        var paramJsonObject = data["Param"];
                        var betaVariable__PartingLength = paramJsonObject["_PartingLength"];
                        betaVariable__PartingLength["_Min"] = new JsonObject(hairishParameter.PartingLengthMin);
                        betaVariable__PartingLength["_Max"] = new JsonObject(hairishParameter.PartingLengthMax);
                        betaVariable__PartingLength["_Value"] = new JsonObject(0f);
                    }
                }
            }

            {
                // Children inherit the group's HairOrigin and HeadCenter before MigrateHair runs.
                // That order matters, because its 0.2.2 step reads the child's HairOrigin.
                var children = data["Children"];
                foreach (var child in children.ListEnumerable)
                {
                    JsonObject childData = child;

                    childData["HairOrigin"] = data["HairOrigin"];
                    childData["HeadCenter"] = data["HeadCenter"];

                    var hairishType = childData["Type"];
                    if ((BetaHairishType)hairishType.IntValue == BetaHairishType.Hair)
                    {
                        // A child without a Version key is treated as version 0, which triggers
                        // the parameter reset and head-space transform in MigrateHair.
                        var version = childData.DictionaryTryGetValue("Version", out var vj) ? vj.IntValue : 0;
                        MigrateHair(childData, metaData, version, bodyData);
                    }
                }
            }
        }

        /// <summary>
        /// Migrates one hair strand: point coordinates by file version and by strand version, the
        /// Id, then padding of the point, normal and UV lists to equal length.
        /// </summary>
        private static void MigrateHair(JsonObject data, JsonObject metaData, int version, JsonObject bodyData)
        {
            // Same origin rebasing as the guide points in MigrateHairGroup, applied to the
            // strand's plain x/y/z points using the HairOrigin copied from the parent group.
            if (BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 2, 2))
            {
                data["Points"] = new JsonObject(data["Points"].ListEnumerable.Select(p =>
                {
                    var position = new Vector3(p["x"].FloatValue, p["y"].FloatValue, p["z"].FloatValue);
                    var hairOriginPosition = new Vector3(data["HairOrigin"]["x"].FloatValue, data["HairOrigin"]["y"].FloatValue, data["HairOrigin"]["z"].FloatValue);
                    var p3 = position + V0_2_3.GetHairOriginPosition(bodyData) - hairOriginPosition;
                    return new Dictionary<string, object>
                    {
                        { "x", p3.x },
                        { "y", p3.y },
                        { "z", p3.z },
                    };
                }).ToList());
            }

            // Moves points into hair-origin local space, as for guide points, and always issues a
            // new Id.
            if (BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 2, 3))
            {
                data["Points"] = new JsonObject(data["Points"].ListEnumerable.Select(p =>
                {
                    var p2 = V0_2_3.HairOriginInverseTransformPoint(bodyData, new Vector3(p["x"].FloatValue, p["y"].FloatValue, p["z"].FloatValue));
                    return new Dictionary<string, object>
                    {
                        { "x", p2.x },
                        { "y", p2.y },
                        { "z", p2.z },
                    };
                }).ToList());
                data["Id"] = new JsonObject(Guid.NewGuid().ToString());
            }

            // Strands at version 0 or below get default position offset ranges with value zero and
            // have their points re-expressed in head space.
            if (version <= 0)
            {
                var hairishParameter = BetaHairishParameter.Default();
                {
                    var param = data["Param"];
                    if (!param.DictionaryTryGetValue("_PositionOffsetX", out var betaVariable__PositionOffsetX))
                    {
                        betaVariable__PositionOffsetX = new JsonObject(new Dictionary<string, object>());
                    }
                    betaVariable__PositionOffsetX["_Min"] = new JsonObject(hairishParameter.PositionOffsetXMin);
                    betaVariable__PositionOffsetX["_Max"] = new JsonObject(hairishParameter.PositionOffsetXMax);
                    betaVariable__PositionOffsetX["_Value"] = new JsonObject(0f);
                    param["_PositionOffsetX"] = betaVariable__PositionOffsetX;

                    if (!param.DictionaryTryGetValue("_PositionOffsetY", out var betaVariable__PositionOffsetY))
                    {
                        betaVariable__PositionOffsetY = new JsonObject(new Dictionary<string, object>());
                    }
                    betaVariable__PositionOffsetY["_Min"] = new JsonObject(hairishParameter.PositionOffsetYMin);
                    betaVariable__PositionOffsetY["_Max"] = new JsonObject(hairishParameter.PositionOffsetYMax);
                    betaVariable__PositionOffsetY["_Value"] = new JsonObject(0f);
                    param["_PositionOffsetY"] = betaVariable__PositionOffsetY;
                }

                // The matrix product is applied right to left: a point is taken from hair-origin
                // local space to world by the hair-origin matrix, then into head-local space by
                // the head world-to-local matrix.
                var trans = V0_2_3.GetHeadWorldToLocalMatrix(bodyData) * V0_2_3.GetHairOriginLocalToWorldMatrix(bodyData);
                data["Points"] = new JsonObject(data["Points"].ListEnumerable.Select(p =>
                {
                    var p4 = trans.MultiplyPoint(new Vector3(p["x"].FloatValue, p["y"].FloatValue, p["z"].FloatValue));
                    return new Dictionary<string, object>
                    {
                        { "x", p4.x },
                        { "y", p4.y },
                        { "z", p4.z },
                    };
                }).ToList());
            }

            // Catches any Id still missing or malformed after the version steps.
            var id = data["Id"];
            if (!Guid.TryParse(id.StringValue, out var _))
            {
                data["Id"] = new JsonObject(Guid.NewGuid().ToString());
            }

            // Fix broken normals.
            var points = data["Points"].ListEnumerable.ToList();
            // The loop below runs up to the longest of the three lists, filling shorter lists so
            // that index i exists in all of them. For example, with 3 points, 2 normals and 0 UVs,
            // normal 2 is added as zero and three UVs are computed.
            var normals = data["Normals"].ListEnumerable.ToList();
            var uvs = data["Uvs"].ListEnumerable.ToList();
            for (int i = 0; points.Count > i || normals.Count > i || uvs.Count > i; ++i)
            {
                // Points and normals are padded before the UV branch, which reads points[i] and
                // normals[i].
                if (points.Count <= i)
                {
                    points.Add(new JsonObject(new Dictionary<string, object>
                    {
                        { "x", 0f },
                        { "y", 0f },
                        { "z", 0f },
                    }));
                }
                if (normals.Count <= i)
                {
                    normals.Add(new JsonObject(new Dictionary<string, object>
                    {
                        { "x", 0f },
                        { "y", 0f },
                        { "z", 0f },
                    }));
                }
                if (uvs.Count <= i)
                {
                    // VRoidHub can not display the hair model because of missing UVs, so the uv is corrected.
                    var p = new Vector3(points[i]["x"].FloatValue, points[i]["y"].FloatValue, points[i]["z"].FloatValue);
                    var n = new Vector3(normals[i]["x"].FloatValue, normals[i]["y"].FloatValue, normals[i]["z"].FloatValue);
                    // The point is mapped by HeadTransformPoint before the UV is calculated.
                    // GuideCalculateUvAt ignores its arguments, so every filled UV is (0,0).
                    var uv = GuideCalculateUvAt(V0_2_3.HeadTransformPoint(bodyData, p), n);
                    uvs.Add(new JsonObject(new Dictionary<string, object>
                    {
                        { "x", uv.x },
                        { "y", uv.y },
                    }));
                }
            }
            // The lists are written back as arrays of their dictionaries, replacing the originals
            // even when nothing was padded.
            data["Points"] = new JsonObject(points.Select(p => p.DictionaryValue).ToArray());
            data["Normals"] = new JsonObject(normals.Select(n => n.DictionaryValue).ToArray());
            data["Uvs"] = new JsonObject(uvs.Select(uv => uv.DictionaryValue).ToArray());
        }

        /// <summary>
        /// The position and normal parameters are unused; the result is constant.
        /// </summary>
        private static Vector2 GuideCalculateUvAt(Vector3 pos, Vector3 hintNormal)
        {
            // In the beta, there was no behavior in which the uv was incorrect due to a bug in the program,
            // so it always returns (0,0).
            return Vector2.zero;
        }

        /// <summary>
        /// Materials are restored for every hairish and for each of its children, whatever their
        /// type, before the hairish is migrated.
        /// </summary>
        private static void MigrateHairData(JsonObject hairData, JsonObject metaData, JsonObject bodyData, JsonObject materialSet)
        {
            // This same JsonObject is handed to every RestoreMaterial call, so each fallback
            // assignment stores this one object rather than a new copy.
            var defaultHairMaterialId = hairData["defaulthairMaterialId"];
            var hairishes = hairData["Hairishes"];
            foreach (var hairish in hairishes.ListEnumerable)
            {
                RestoreMaterial(hairish["Param"], materialSet, defaultHairMaterialId);
                var children = hairish["Children"];
                foreach (var child in children.ListEnumerable)
                {
                    RestoreMaterial(child["Param"], materialSet, defaultHairMaterialId);
                }
                MigrateHairishData(hairish, metaData, bodyData);
            }
        }

        /// <summary>
        /// Makes _MaterialValueGUID point at a material that exists in the material set. A
        /// non-empty id that is found in the set is kept, and nothing else changes. Otherwise the
        /// inherited id is used if it is valid, or else the default hair material id. In either
        /// fallback the parameter is marked as having its own value.
        /// </summary>
        private static void RestoreMaterial(JsonObject param, JsonObject materialSet, JsonObject defaultHairMaterialId)
        {
            // The list of known ids is rebuilt from the material set on each call.
            var materialIds = materialSet["_Materials"].ListEnumerable.Select(m => m["_Id"].StringValue).ToArray();

            var materialValueGuid = param["_MaterialValueGUID"].StringValue;
            if (!string.IsNullOrEmpty(materialValueGuid) && materialIds.Contains(materialValueGuid))
            {
                return;
            }

            var materialInheritedValueGuid = param["_MaterialInheritedValueGUID"].StringValue;
            if (!string.IsNullOrEmpty(materialInheritedValueGuid) && materialIds.Contains(materialInheritedValueGuid))
            {
                param["_MaterialValueGUID"] = new JsonObject(materialInheritedValueGuid);
            }
            else
            {
                param["_MaterialValueGUID"] = defaultHairMaterialId;
            }
            param["_MaterialHasOwnValue"] = new JsonObject(true);
        }

        /// <summary>
        /// Rebuilds head and hair-origin placement from the body's figureHeight. Each position and
        /// scale is a Vector3.Lerp between two fixed endpoints, which clamps t to [0,1].
        /// </summary>
        private static class V0_2_3
        {
            /// <summary>
            /// Looks up the value paired with the name "figureHeight" in the parallel DnaNames and
            /// DnaValues lists. A count mismatch or a missing name yields 0, which makes every Lerp
            /// return its first endpoint. The later range check cannot fail once the counts are
            /// equal.
            /// </summary>
            private static float GetBodyFigureHeight(JsonObject bodyJsonObject)
            {
                var dnaNames = bodyJsonObject["DnaNames"].ListEnumerable.Select(n => n.StringValue).ToList();
                var dnaValues = bodyJsonObject["DnaValues"].ListEnumerable.ToList();
                if (dnaNames.Count != dnaValues.Count)
                {
                    Debug.LogWarning("DNA count mismatch");
                    return 0f;
                }

                var idx = dnaNames.IndexOf("figureHeight");
                if (idx < 0)
                {
                    return 0f;
                }

                if (dnaValues.Count <= idx)
                {
                    Debug.LogWarning("'figureHeight' index out of range");
                    return 0f;
                }

                return dnaValues[idx].FloatValue;
            }

            /// <summary>
            /// With figureHeight 0 this returns X, with 1 it returns Y, and with 0.5 the midpoint,
            /// for example y of about 1.2726.
            /// </summary>
            private static Vector3 GetHeadCenterPosition(JsonObject bodyJsonObject)
            {
                var figureHeight = GetBodyFigureHeight(bodyJsonObject);

                var X = new Vector3(1.3e-8f, 1.504544f, -0.01017092f);
                var Y = new Vector3(6e-9f, 1.040582f, -0.01025878f);
                return Vector3.Lerp(X, Y, figureHeight);
            }

            /// <summary>
            /// Interpolated like the head center, with its own endpoints; it is used as the hair
            /// origin position and, in GetCurrentHeadRadius, as the head top.
            /// </summary>
            internal static Vector3 GetHairOriginPosition(JsonObject bodyJsonObject)
            {
                var figureHeight = GetBodyFigureHeight(bodyJsonObject);

                var X = new Vector3(3.6e-8f, 1.666476f, -0.0148639f);
                var Y = new Vector3(1.1e-8f, 1.169312f, -0.01398952f);
                return Vector3.Lerp(X, Y, figureHeight);
            }

            /// <summary>
            /// Inverts the local-to-world matrix, so a world position comes back in hair-origin
            /// local coordinates.
            /// </summary>
            internal static Vector3 HairOriginInverseTransformPoint(JsonObject bodyJsonObject, Vector3 position)
            {
                var m = GetHairOriginLocalToWorldMatrix(bodyJsonObject);
                var inverse = m.inverse;
                return inverse.MultiplyPoint(position);
            }

            /// <summary>
            /// Inverting the world-to-local matrix gives local-to-world, so this maps a head-local
            /// point into world space.
            /// </summary>
            public static Vector3 HeadTransformPoint(JsonObject bodyJsonObject, Vector3 position)
            {
                var m = GetHeadWorldToLocalMatrix(bodyJsonObject);
                var inverse = m.inverse;
                return inverse.MultiplyPoint(position);
            }

            // Head.cs in VRoidHub.
            internal static Matrix4x4 GetHeadWorldToLocalMatrix(JsonObject bodyJsonObject)
            {
                // The head transform uses its own position endpoints and a fixed small rotation.
                // The uniform scale shrinks from 1 toward about 0.795 as figureHeight goes from 0
                // to 1. The inverse of the composed TRS is returned.
                var figureHeight = GetBodyFigureHeight(bodyJsonObject);

                var pX = new Vector3(0f, 1.387583f, -0.01016172f);
                var pY = new Vector3(-1.7e-8f, 0.9476019f, -0.01025146f);
                var position = Vector3.Lerp(pX, pY, figureHeight);

                var ra = Quaternion.AngleAxis(1.051263f, new Vector3(0.9997061f, -4.7796e-05f, -5.715e-06f));

                var pCX = new Vector3(1f, 1f, 1f);
                var pCY = new Vector3(0.7949656f, 0.7949657f, 0.7949657f);
                var scale = Vector3.Lerp(pCX, pCY, figureHeight);
                var localToWorld = Matrix4x4.TRS(position, ra, scale);
                return localToWorld.inverse;
            }

            // HairishGroup.cs in VRoidHub.
            // public Matrix4x4 HairishTransformForEditing ...
            internal static Matrix4x4 GetHairOriginLocalToWorldMatrix(JsonObject bodyJsonObject)
            {
                // The rotation is an angle of zero about X, which is the identity, so only
                // position and scale vary with figureHeight.
                var figureHeight = GetBodyFigureHeight(bodyJsonObject);

                var position = GetHairOriginPosition(bodyJsonObject);

                var rX = new Vector3(1f, 0f, 0f);
                var rotation = Quaternion.AngleAxis(0f, rX);

                var sX = new Vector3(1f, 1f, 1f);
                var sY = new Vector3(0.7949656f, 0.7949656f, 0.7949656f);
                var scale = Vector3.Lerp(sX, sY, figureHeight);

                // I think it should be worldToLocal, but it should be reproduced just like you did.
                var localToWorld = Matrix4x4.TRS(position, rotation, scale);
                return localToWorld;
            }

            /// <summary>
            /// Returns the distance between the interpolated head center and hair origin positions.
            /// Both use the same figureHeight, and the value is wrapped for direct storage as
            /// "HeadRadius".
            /// </summary>
            internal static JsonObject GetCurrentHeadRadius(JsonObject bodyJsonObject)
            {
                var currentHeadCenterPosition = GetHeadCenterPosition(bodyJsonObject);
                var currentHeadTopPosition = GetHairOriginPosition(bodyJsonObject);
                return new JsonObject((currentHeadCenterPosition - currentHeadTopPosition).magnitude);
            }
        }
    }
}
