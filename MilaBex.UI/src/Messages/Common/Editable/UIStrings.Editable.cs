/*
 * Ten read-only strings supplied once through the constructor. Nothing validates them, so a null
 * argument is simply stored and later returned as null.
 */
using System.Resources;

namespace MilaBex.UI.Messages.Common.Editable
{
    public sealed class Editable
    {
        public string Bone
        {
            get;
        }
        
        public string ColorChangerEnabled
        {
            get;
        }
        
        public string Design
        {
            get;
        }
        
        public string Expression
        {
            get;
        }
        
        public string HighlightTexture
        {
            get;
        }
        
        public string LegacyColorChanger
        {
            get;
        }
        
        public string MainTexture
        {
            get;
        }
        
        public string SkinAlphaMask
        {
            get;
        }
        
        public string SkinOverlay
        {
            get;
        }
        
        public string Texture
        {
            get;
        }
        
        /// <summary>
        /// All ten parameters are strings bound by position, in alphabetical order of name with
        /// Bone first and Texture last. Passing them out of order compiles and swaps the labels.
        /// </summary>
        public Editable(
            string Bone,
            string ColorChangerEnabled,
            string Design,
            string Expression,
            string HighlightTexture,
            string LegacyColorChanger,
            string MainTexture,
            string SkinAlphaMask,
            string SkinOverlay,
            string Texture
        )
        {
            // this. distinguishes each property from the same-named parameter; without it, the
            // assignment targets the parameter and the property stays null.
            this.Bone = Bone;
            this.ColorChangerEnabled = ColorChangerEnabled;
            this.Design = Design;
            this.Expression = Expression;
            this.HighlightTexture = HighlightTexture;
            this.LegacyColorChanger = LegacyColorChanger;
            this.MainTexture = MainTexture;
            this.SkinAlphaMask = SkinAlphaMask;
            this.SkinOverlay = SkinOverlay;
            this.Texture = Texture;
        }
    }
}
