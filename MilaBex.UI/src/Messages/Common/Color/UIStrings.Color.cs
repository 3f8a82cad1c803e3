/*
 * Groups the color-slot labels into one immutable object that is filled once through its
 * constructor and then only read. The fourteen labels are independent strings with no shared state
 * or derived values. None is validated, so a null or empty argument is returned as is.
 */
using System.Resources;

namespace MilaBex.UI.Messages.Common.Color
{
    /// <summary>
    /// Immutable set of localized color labels, one string for each color slot the editor shows.
    /// </summary>
    public sealed class Color
    {
        public string Base
        {
            get;
        }
        
        public string HairHighlight
        {
            get;
        }
        
        public string HairMain
        {
            get;
        }
        
        public string Highlight
        {
            get;
        }
        
        /// <summary>
        /// The left and right iris have separate labels, while the hair and skin slots have no
        /// left/right split.
        /// </summary>
        public string IrisLeftMain
        {
            get;
        }
        
        public string IrisRightMain
        {
            get;
        }
        
        public string Main
        {
            get;
        }
        
        public string Outline
        {
            get;
        }
        
        public string OverlayColor
        {
            get;
        }
        
        public string Shade
        {
            get;
        }
        
        public string Shadow
        {
            get;
        }
        
        public string SkinDark
        {
            get;
        }
        
        public string SkinLight
        {
            get;
        }
        
        public string SkinMain
        {
            get;
        }
        
        /// <summary>
        /// All fourteen parameters are strings, so argument order must match the property order
        /// exactly; a swap compiles and shows the wrong label.
        /// </summary>
        public Color(
            string Base,
            string HairHighlight,
            string HairMain,
            string Highlight,
            string IrisLeftMain,
            string IrisRightMain,
            string Main,
            string Outline,
            string OverlayColor,
            string Shade,
            string Shadow,
            string SkinDark,
            string SkinLight,
            string SkinMain
        )
        {
            // The assignments follow the parameter list one to one. Adding a slot means adding a
            // property, a parameter and an assignment, and every existing call must then supply
            // the extra argument.
            this.Base = Base;
            this.HairHighlight = HairHighlight;
            this.HairMain = HairMain;
            this.Highlight = Highlight;
            this.IrisLeftMain = IrisLeftMain;
            this.IrisRightMain = IrisRightMain;
            this.Main = Main;
            this.Outline = Outline;
            this.OverlayColor = OverlayColor;
            this.Shade = Shade;
            this.Shadow = Shadow;
            this.SkinDark = SkinDark;
            this.SkinLight = SkinLight;
            this.SkinMain = SkinMain;
        }
    }
}
