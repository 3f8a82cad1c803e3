/*
 * Wraps a single string, ScreenName, passed to the constructor and readable afterward but never
 * changeable, since the property has no setter.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryBoneEditorScreen;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryBoneEditorScreen
{
    public sealed class AccessoryBoneEditorScreen
    {
        public string ScreenName { get; }

        public AccessoryBoneEditorScreen(string ScreenName)
        {
            this.ScreenName = ScreenName;
        }
    }
}
