/*
 * Top of the hair editor message chain: HairEditor holds DesignEditor, which leads through
 * Material and ViewModel to the TextureEdit string.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.HairEditor
{
    using UnityEngine;

    public sealed class HairEditor 
    {
        public DesignEditor.DesignEditor DesignEditor { get; }

        public HairEditor
        (
            DesignEditor.DesignEditor DesignEditor
        )
        {
            this.DesignEditor = DesignEditor;
        }
    }
}
