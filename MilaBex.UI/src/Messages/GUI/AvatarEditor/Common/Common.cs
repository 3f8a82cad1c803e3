/*
 * Collects twelve strings and two nested string groups, Gizmos and Tools, all fixed at
 * construction and only readable afterwards. The nested objects are held by reference, so a reader
 * goes through chains such as Common.Tools.Brush. Passing null for either group makes such chained
 * reads throw NullReferenceException.
 */
using MilaBex.UI.Messages.GUI.AvatarEditor.Common.Gizmos;
using MilaBex.UI.Messages.GUI.AvatarEditor.Common.Tools;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.Common
{
    public sealed class Common
    {
        /// <summary>
        /// EditAccessoryBone, EditAccessoryDesign, EditHairBone, EditHairDesign, EditPreset and
        /// EditTexture are independent strings, and Rename here is separate from
        /// EditorWindowViewModel.Rename.
        /// </summary>
        public string All { get; }
        public string ApplyColorWhenEditing { get; }
        public string Customize { get; }
        public string EditAccessoryBone { get; }
        public string EditAccessoryDesign { get; }
        public string EditHairBone { get; }
        public string EditHairDesign { get; }
        public string EditPreset { get; }
        public string EditTexture { get; }
        public Gizmos.Gizmos Gizmos { get; }
        public string Parameters { get; }
        public string Rename { get; }
        public string ShowLicense { get; }
        public Tools.Tools Tools { get; }

        /// <summary>
        /// Fourteen positional parameters in alphabetical order; Gizmos and Tools are typed as
        /// Namespace.Class because, inside this namespace, the bare names resolve to the child
        /// namespaces.
        /// </summary>
        public Common(
            string All,
            string ApplyColorWhenEditing,
            string Customize,
            string EditAccessoryBone,
            string EditAccessoryDesign,
            string EditHairBone,
            string EditHairDesign,
            string EditPreset,
            string EditTexture,
            Gizmos.Gizmos Gizmos,
            string Parameters,
            string Rename,
            string ShowLicense,
            Tools.Tools Tools)
        {
            this.All = All;
            this.ApplyColorWhenEditing = ApplyColorWhenEditing;
            this.Customize = Customize;
            this.EditAccessoryBone = EditAccessoryBone;
            this.EditAccessoryDesign = EditAccessoryDesign;
            this.EditHairBone = EditHairBone;
            this.EditHairDesign = EditHairDesign;
            this.EditPreset = EditPreset;
            this.EditTexture = EditTexture;
            this.Gizmos = Gizmos;
            this.Parameters = Parameters;
            this.Rename = Rename;
            this.ShowLicense = ShowLicense;
            this.Tools = Tools;
        }
    }
}
