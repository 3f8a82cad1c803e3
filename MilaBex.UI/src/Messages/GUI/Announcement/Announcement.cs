/*
 * Immutable holder of two strings, Error and Title, set once through the constructor and exposed
 * as get-only properties without validation.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.GUI.Announcement;

namespace MilaBex.UI.Messages.GUI.Announcement
{
    public sealed class Announcement
    {
        public string Error { get; }
        public string Title { get; }

        public Announcement(string Error, string Title)
        {
            this.Error = Error;
            this.Title = Title;
        }
    }
}
