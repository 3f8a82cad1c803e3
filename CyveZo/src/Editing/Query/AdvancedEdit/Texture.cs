/*
 * A texture section. Its key is the editable image path. It holds a label, every texture path
 * referring to that image and an optional disable flag key, which every query here sets to null.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using IBoolPath = CyveZo.Common.TransferableTypes.Path.IBoolPath;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class Texture : ISection
    {
        public readonly EditableImagePath editableImagePath;
        public readonly string translationKey;
        public readonly TexturePath[] texturePaths;
        public readonly IBoolPath disableFlagElementKey;

        /// <summary>
        /// The image path doubles as the section key, so two textures for the same image share a
        /// key.
        /// </summary>
        public object Key => editableImagePath;

        public Texture
            (EditableImagePath editableImagePath,
            string translationKey,
            IEnumerable<TexturePath> texturePaths,
            IBoolPath disableFlagElementKey)
        {
            this.editableImagePath
                = editableImagePath;
            this.translationKey
                = translationKey;
            // Copied to an array, which also runs any lazy query passed in at construction time.
            this.texturePaths
                = texturePaths.ToArray();
            this.disableFlagElementKey
                = disableFlagElementKey;
        }
    }
}
