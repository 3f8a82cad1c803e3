/*
 * Holds nine strings for one panel, each assigned once in the constructor and then read-only, with
 * no logic beyond storing what the caller passes.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel
{
    public sealed class AccessoryEditorToolPanel
    {
        public string AccessoryList { get; }
        public string AddAccessory { get; }
        public string AddAccessoryButton { get; }
        public string Duplicate { get; }
        public string Hide { get; }
        public string Lock { get; }
        public string NoAccessories { get; }
        public string Remove { get; }
        public string Rename { get; }

        /// <summary>
        /// Parameter order matches the alphabetical property list; all nine are strings, so a
        /// caller passing them positionally in the wrong order gets no compile error, only
        /// mismatched values.
        /// </summary>
        public AccessoryEditorToolPanel(string AccessoryList, string AddAccessory, string AddAccessoryButton, string Duplicate, string Hide, string Lock, string NoAccessories, string Remove, string Rename)
        {
            this.AccessoryList = AccessoryList;
            this.AddAccessory = AddAccessory;
            this.AddAccessoryButton = AddAccessoryButton;
            this.Duplicate = Duplicate;
            this.Hide = Hide;
            this.Lock = Lock;
            this.NoAccessories = NoAccessories;
            this.Remove = Remove;
            this.Rename = Rename;
        }
    }
}
