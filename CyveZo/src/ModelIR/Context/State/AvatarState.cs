/*
 * Holds a resolved skeleton, an avatar asset and an animator controller, plus the parts keyed by
 * id, each wrapped in a PartStateEntry. Disposing it disposes every part state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using Avatar = CyveZo.Common.AssetTypes.Avatar;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class AvatarState : IDisposable
    {
        public AvatarState(ResolvedSkeleton skeleton, Dictionary<string, IPartState> parts, Avatar avatar, RuntimeAnimatorController animatorController)
        {
            this.skeleton = skeleton;
            // The caller's dictionary is copied, so later changes to it do not reach this state;
            // each part gets a fresh entry with no GameObject and an empty delegate list.
            this.parts = parts.ToDictionary(part => part.Key, part => new PartStateEntry(part.Value));
            this.avatar = avatar;
            this.animatorController = animatorController;
        }

        public void Dispose()
        {
            foreach (PartStateEntry partState in this.parts.Values)
                partState.PartState.Dispose();
        }
        
        /// <summary>
        /// Deferred sequence over the dictionary keys, evaluated only when enumerated.
        /// </summary>
        public IEnumerable<string> GetPartIds()
        {
            return parts.Select(pair => pair.Key);
        }

        public ResolvedSkeleton GetSkeleton()
        {
            return this.skeleton;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown id; GetPartIds lists the valid ones.
        /// </summary>
        public PartStateEntry GetPartEntry(string id)
        {
            return this.parts[id];
        }

        public IEnumerable<PartStateEntry> GetPartEntries()
        {
            return parts.Values;
        }
        
        public Avatar GetAvatar()
        {
            return this.avatar;
        }
        
        public RuntimeAnimatorController GetAnimatorController()
        {
            return this.animatorController;
        }
        
        private ResolvedSkeleton skeleton;

        private Dictionary<string, PartStateEntry> parts;
        
        private Avatar avatar;
        
        private RuntimeAnimatorController animatorController;
    }
}
