/*
 * Turns JSON texts describing a bone pose into a BoneTransformPose. Each text holds a list of
 * entries of the form [boneId, property, value]. Entries from every text are folded into one
 * SingleBoneTransformBuilder per bone, so a later entry for the same bone and property overwrites
 * an earlier one. Only after every text has been read does each builder's Build run, yielding the
 * Transform stored under that bone's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common.AssetTypes
{
    public static class BoneTransformPoseDataParseUtil
    {
        public static BoneTransformPose Deserialize(string[] serializedJsonTexts)
        {
            // Shared across all texts, so one bone's components may be split over several inputs.
            var builders = new Dictionary<ResolvedBoneId, SingleBoneTransformBuilder>();
            foreach (var serializedJsonText in serializedJsonTexts)
            {
                ProcessRawElements(builders, serializedJsonText);
            }

            // Build runs here, once per bone, after every entry is in; a bone still missing a
            // component fails at this point rather than during parsing.
            var boneTransforms = builders
                .Select(pair => new KeyValuePair<ResolvedBoneId, Types.Transform>(pair.Key, pair.Value.Build()))
                .ToDictionary(pair => pair.Key, pair => pair.Value);

            return new BoneTransformPose
            {
                BoneTransforms = boneTransforms,
            };
        }

        private static void ProcessRawElements(
            Dictionary<ResolvedBoneId, SingleBoneTransformBuilder> singleBoneTransformBuilders,
            string serializedJsonText)
        {
            var rawElements = Common.Json.JSONParser.FromJson<List<List<object>>>(serializedJsonText);
            foreach (var rawElement in rawElements)
            {
                ProcessOneRawElement(singleBoneTransformBuilders, rawElement);
            }
        }

        private static void ProcessOneRawElement(
            Dictionary<ResolvedBoneId, SingleBoneTransformBuilder> singleBoneTransformBuilders,
            List<object> rawElement)
        {
            var current = rawElement;
            // Index 0 must hold the bone id and index 1 the property name, both as strings; any
            // other element type fails the cast.
            var boneId = (string)current[0];
            SingleBoneTransformBuilder singleBoneTransformBuilder;
            // A builder is created and registered the first time its key is seen, and reused for
            // later entries with an equal key.
            if (!singleBoneTransformBuilders.TryGetValue(new ResolvedBoneId(boneId), out singleBoneTransformBuilder))
            {
                singleBoneTransformBuilder = new SingleBoneTransformBuilder();
                singleBoneTransformBuilders.Add(new ResolvedBoneId(boneId), singleBoneTransformBuilder);
            }

            var property = (string)current[1];
            switch (property)
            {
                // Visibility entries are accepted but carry nothing into the transform, although
                // the bone has already been given a builder above.
                case "visibility":
                    // Ignore
                    break;
                case "translateX":
                    // The value must arrive boxed as a double, since unboxing needs the exact
                    // type; it is then narrowed to float.
                    singleBoneTransformBuilder.SetTranslateX((float)(double)current[2]);
                    break;
                case "translateY":
                    singleBoneTransformBuilder.SetTranslateY((float)(double)current[2]);
                    break;
                case "translateZ":
                    singleBoneTransformBuilder.SetTranslateZ((float)(double)current[2]);
                    break;
                case "rotateX":
                    singleBoneTransformBuilder.SetRotateX((float)(double)current[2]);
                    break;
                case "rotateY":
                    singleBoneTransformBuilder.SetRotateY((float)(double)current[2]);
                    break;
                case "rotateZ":
                    singleBoneTransformBuilder.SetRotateZ((float)(double)current[2]);
                    break;
                case "scaleX":
                    singleBoneTransformBuilder.SetScaleX((float)(double)current[2]);
                    break;
                case "scaleY":
                    singleBoneTransformBuilder.SetScaleY((float)(double)current[2]);
                    break;
                case "scaleZ":
                    singleBoneTransformBuilder.SetScaleZ((float)(double)current[2]);
                    break;
                default:
                    // Any other property name aborts the whole Deserialize call, and nothing built
                    // so far is returned.
                    throw new Exception($"Unknown property: {property}");
            }
        }
    }
}
