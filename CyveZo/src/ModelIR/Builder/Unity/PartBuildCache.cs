/*
 * Holds a part's built GameObject, its skinned mesh renderer, attachment delegates and revision,
 * and offers two ways to tear them down.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.ModelIR.Attachment;
using Object = UnityEngine.Object;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class PartBuildCache
    {
        public SkinnedMeshRenderer CachedSkinnedMeshRenderer { get; set; }

        public List<IAttachmentDelegate> AttachmentDelegates { get; set; }

        public GameObject CachedGameObject { get; set; }

        public long Revision { get; set; }

        public bool AttachmentDelegateIsDisabled { get; set; }

        /// <summary>
        /// Normal removal: each delegate receives Detached with the event args before the
        /// GameObject is destroyed.
        /// </summary>
        public void Destroy(DetachedEventArgs e)
        {
            foreach (var attachmentDelegate in this.AttachmentDelegates)
            {
                attachmentDelegate.Detached(e);
            }
            Object.Destroy(this.CachedGameObject);
        }

        /// <summary>
        /// Teardown without a detach event: delegates are disposed instead, then the GameObject is
        /// destroyed; BuildCache.Dispose takes this path.
        /// </summary>
        public void ForceDestroy()
        {
            foreach (var attachmentDelegate in this.AttachmentDelegates)
            {
                attachmentDelegate.Dispose();
            }
            Object.Destroy(this.CachedGameObject);
        }
    }
}
