namespace VRoidStudio.GUI.UserControls.Controls
{
    /// <summary>
    /// One option of a Dropdown, showing Text.
    /// </summary>
    public sealed class DropdownListItem : Mux.Markup.OptionData
    {
    }
}
