/*
 * Nests one string, the RenameMaterial Title, three levels deep: HairEditor holds a DesignEditor,
 * which holds an ActionHandler, which holds a RenameMaterial. Each level is a sealed class with
 * one get-only property set in its constructor. The chain is therefore built from RenameMaterial
 * upward, and nothing in it can change afterwards.
 */
namespace MilaBex.UI.Messages.Studio.HairEditor
{
    public sealed class HairEditor
    {
        public DesignEditor.DesignEditor DesignEditor { get; }

        public HairEditor(DesignEditor.DesignEditor DesignEditor)
        {
            this.DesignEditor = DesignEditor;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.HairEditor.DesignEditor
{
    public sealed class DesignEditor
    {
        public ActionHandler.ActionHandler ActionHandler { get; }

        public DesignEditor(ActionHandler.ActionHandler ActionHandler)
        {
            this.ActionHandler = ActionHandler;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.HairEditor.DesignEditor.ActionHandler
{
    public sealed class ActionHandler
    {
        public RenameMaterial.RenameMaterial RenameMaterial { get; }

        public ActionHandler(RenameMaterial.RenameMaterial RenameMaterial)
        {
            this.RenameMaterial = RenameMaterial;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.HairEditor.DesignEditor.ActionHandler.RenameMaterial
{
    public sealed class RenameMaterial
    {
        public string Title { get; }

        /// <summary>
        /// Title is stored as given, and null or empty is not rejected.
        /// </summary>
        public RenameMaterial(string Title)
        {
            this.Title = Title;
        }
    }
}
