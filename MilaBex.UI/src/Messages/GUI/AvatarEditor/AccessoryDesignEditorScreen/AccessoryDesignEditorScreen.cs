/*
 * Wraps a single string, ScreenName, supplied at construction; the get-only property fixes it for
 * the object's lifetime, and a null argument is stored unchanged.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryDesignEditorScreen;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryDesignEditorScreen
{
    public sealed class AccessoryDesignEditorScreen
    {
        public string ScreenName { get; }

        public AccessoryDesignEditorScreen(string ScreenName)
        {
            this.ScreenName = ScreenName;
        }
    }
}
