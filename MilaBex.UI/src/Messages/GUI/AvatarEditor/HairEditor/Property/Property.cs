/*
 * Adds one level of nesting: it stores the MaterialSelector reference given to the constructor, so
 * reaching the string means Property.MaterialSelector.EditMaterial.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.Property
{
    public sealed class Property
    {
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.Property.MaterialSelector.MaterialSelector MaterialSelector { get; }
        
        public Property(global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.Property.MaterialSelector.MaterialSelector MaterialSelector)
        {
            this.MaterialSelector = MaterialSelector;
        }
    }
}
