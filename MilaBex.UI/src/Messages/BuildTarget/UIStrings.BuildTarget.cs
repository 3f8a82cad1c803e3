/*
 * Strings for the Editor build target, reached as BuildTarget.Editor.SystemLanguage: a single
 * string stored through two immutable, constructor-built levels.
 */
using System.Resources;

namespace MilaBex.UI.Messages.BuildTarget
{
    public sealed class BuildTarget
    {
        public MilaBex.UI.Messages.BuildTarget.Editor.Editor Editor
        {
            get;
        }

        public BuildTarget(
            MilaBex.UI.Messages.BuildTarget.Editor.Editor Editor
        )
        {
            this.Editor = Editor;
        }
    }
}

namespace MilaBex.UI.Messages.BuildTarget.Editor
{
    public sealed class Editor
    {
        public string SystemLanguage
        {
            get;
        }
        
        /// <summary>
        /// The parameter shares the property's name, so this. is needed to reach the property.
        /// </summary>
        public Editor(
            string SystemLanguage
        )
        {
            this.SystemLanguage = SystemLanguage;
        }
    }
}
