/*
 * Pairs a part state with a GameObject and a list of attachment delegates; a new entry starts with
 * no GameObject and an empty list.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.ModelIR.Attachment;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class PartStateEntry
    {
        public IPartState PartState { get; set; }

        public List<IAttachmentDelegate> AttachmentDelegates { get; set; }

        public GameObject GameObject { get; set; }

        public PartStateEntry(IPartState partState)
        {
            this.PartState = partState;
            this.AttachmentDelegates = new List<IAttachmentDelegate>();
            this.GameObject = null;
        }
    }
}
