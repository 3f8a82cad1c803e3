/*
 * Merges every part of an avatar state into a single part through PartOptimizationUtil and builds
 * a new AvatarState from the result. Part states are collected by id and passed to the utility
 * together with the skeleton, with every bone kept. The merged parts and the returned skeleton
 * then replace the originals, and the avatar is carried over.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types;
using CyveZo.ModelIR.Context;
using CyveZo.ModelIR.Context.State;
using CyveZo.ModelIR.Optimizer.Utils;
using UnityEngine;

namespace CyveZo.ModelIR.Optimizer
{
    /// <summary>
    ///     エクスポートに特化したオプティマイザ。
    ///     同じメッシュ、マテリアルを共有するパーツは一つに結合し、描画効率を改善する。
    /// </summary>
    public sealed class ExportStateOptimizer : IStateOptimizer
    {
        public AvatarState Optimize(AvatarState state)
        {
            var skeleton = state.GetSkeleton();
            var parts = state.GetPartIds()
                .ToDictionary(
                    id => id,
                    id => state.GetPartEntry(id).PartState);

            // A single destination part references every source part by its index in parts.Values
            // and has no blend shape keys, so all parts are merged into it. The index i lines up
            // with that array because both enumerate the same unmodified dictionary.
            var (optimizedParts, optimizedSkeleton) = PartOptimizationUtil.Optimize(new PartOptimizationUtil.PartOptimizationInfo
            {
                parts = parts.Values.ToArray(),
                skeleton = state.GetSkeleton(),

                // すべて保持するように指定している
                bonePreservePredicate = _ => true,

                destinationParts = new[]
                {
                    new PartOptimizationUtil.DestinationPartInfo(
                        "meshName",
                        parts
                            .Select((part, i) => new PartOptimizationUtil.PartReferenceInfo(i))
                            .ToArray(),
                        new PartOptimizationUtil.BlendShapeKey[0],
                        new Dictionary<string, PartOptimizationUtil.BlendShapeKey[]>()),
                },
            });

            // Output parts are keyed by their position, so two results get the ids "0" and "1".
            // The original part ids are not carried over.
            var optimizedPartsWithId = optimizedParts
                .Select((part, index) => new KeyValuePair<int, IPartState>(index, part))
                .ToDictionary(pair => $"{pair.Key}", pair => pair.Value);

            var avatar = state.GetAvatar();

            // The skeleton and parts come from the optimization result, while the avatar object is
            // reused from the input state.
            return new AvatarState(optimizedSkeleton, optimizedPartsWithId, avatar, null);
        }
    }
}
