/*
 * Stores twenty-two strings for the add-template dialog, AddTemplate plus twenty-one other
 * entries, each a get-only property assigned once in the constructor. Properties, parameters and
 * assignments all follow the same alphabetical order, which makes a missing or misplaced entry
 * easy to spot when one is added.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.TextureEditor.AddTemplateDialog.ViewModel.AddTemplateDialogViewModel
{
    using UnityEngine;

    public sealed class AddTemplateDialogViewModel 
    { 
        public string AddTemplate { get; }
        public string HalfOnePiece { get; }
        public string HighNeckLongCoat { get; }
        public string Hoodie { get; }
        public string LongCoat { get; }
        public string LongOnePiece { get; }
        public string MiniTShirt { get; }
        public string OnePiece { get; }
        public string Pants { get; }
        public string PantsNoCrease { get; }
        public string PantsWithCrease { get; }
        public string PencilOnePiece { get; }
        public string PencilSkirt { get; }
        public string SchoolLongVest { get; }
        public string SchoolShortVest { get; }
        public string SchoolSkirt { get; }
        public string SchoolVest { get; }
        public string ShirtNeckLongCoat { get; }
        public string ShortOnePiece { get; }
        public string SkinOverlay { get; }
        public string StandLongCoat { get; }
        public string TShirt { get; } 
        /// <summary>
        /// Because every parameter is a string, a positional call that slips by one place still
        /// compiles and puts each text in the wrong property; named arguments, such as
        /// HalfOnePiece: followed by its value, avoid that. Adding an entry means a new property, a
        /// new parameter and a new assignment, plus updating every caller.
        /// </summary>
        public AddTemplateDialogViewModel
        (
            string AddTemplate,
            string HalfOnePiece,
            string HighNeckLongCoat,
            string Hoodie,
            string LongCoat,
            string LongOnePiece,
            string MiniTShirt,
            string OnePiece,
            string Pants,
            string PantsNoCrease,
            string PantsWithCrease,
            string PencilOnePiece,
            string PencilSkirt,
            string SchoolLongVest,
            string SchoolShortVest,
            string SchoolSkirt,
            string SchoolVest,
            string ShirtNeckLongCoat,
            string ShortOnePiece,
            string SkinOverlay,
            string StandLongCoat,
            string TShirt
        )
        {
            // The this. prefix is required: the parameters share the property names, so a bare
            // AddTemplate = AddTemplate would assign the parameter to itself and leave the
            // property null. No argument is checked, so a null passes through unchanged.
            this.AddTemplate = AddTemplate;
            this.HalfOnePiece = HalfOnePiece;
            this.HighNeckLongCoat = HighNeckLongCoat;
            this.Hoodie = Hoodie;
            this.LongCoat = LongCoat;
            this.LongOnePiece = LongOnePiece; 
            this.MiniTShirt = MiniTShirt; 
            this.OnePiece = OnePiece; 
            this.Pants = Pants;  
            this.PantsNoCrease = PantsNoCrease;
            this.PantsWithCrease = PantsWithCrease;
            this.PencilOnePiece = PencilOnePiece;
            this.PencilSkirt = PencilSkirt;
            this.SchoolLongVest = SchoolLongVest;
            this.SchoolShortVest = SchoolShortVest;
            this.SchoolSkirt = SchoolSkirt;
            this.SchoolVest = SchoolVest;
            this.ShirtNeckLongCoat = ShirtNeckLongCoat;
            this.ShortOnePiece = ShortOnePiece;
            this.SkinOverlay = SkinOverlay;
            this.StandLongCoat = StandLongCoat;
            this.TShirt = TShirt;
        }
    }
}
