/*
 * Joins two already-built objects, a tool panel holder and a view model holder, into one immutable
 * parent that only keeps references to them.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.PartCategory;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.PartSubCategory;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor
{
    public sealed class AccessoryEditor
    {
        public AccessoryEditorToolPanel.AccessoryEditorToolPanel AccessoryEditorToolPanel { get; }
        public AccessoryEditorViewModel.AccessoryEditorViewModel AccessoryEditorViewModel { get; }

        /// <summary>
        /// Both arguments are stored without null checks; the namespace.type spelling is needed
        /// because each property name matches a nested namespace, which is found before the
        /// imported type name.
        /// </summary>
        public AccessoryEditor(AccessoryEditorToolPanel.AccessoryEditorToolPanel AccessoryEditorToolPanel, AccessoryEditorViewModel.AccessoryEditorViewModel AccessoryEditorViewModel)
        {
            this.AccessoryEditorToolPanel = AccessoryEditorToolPanel;
            this.AccessoryEditorViewModel = AccessoryEditorViewModel;
        }
    }
}
