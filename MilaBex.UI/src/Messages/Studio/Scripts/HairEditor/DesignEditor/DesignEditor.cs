/*
 * Holds the Material message group for this editor; the reference is set once at construction and
 * never changes afterward.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.HairEditor.DesignEditor
{
    using UnityEngine;

    public sealed class DesignEditor 
    {
        public Material.Material Material { get; }

        public DesignEditor
        (
            Material.Material Material
        )
        {
            this.Material = Material;
        }
    }
}
