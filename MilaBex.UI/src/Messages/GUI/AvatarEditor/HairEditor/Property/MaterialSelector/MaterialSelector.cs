/*
 * Single-string holder for EditMaterial, nested inside Property and set only through its
 * constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.Property.MaterialSelector
{
    public sealed class MaterialSelector
    {
        public string EditMaterial { get; }
        
        public MaterialSelector(string EditMaterial)
        {
            this.EditMaterial = EditMaterial;
        }
    }
}
