/*
 * Pairs an open file's engine with its save path and an optional preview context duplicated from
 * the engine's active context.
 */
using MilaBex.Studio.Engine;
using CyveZo.Editing;

namespace MilaBex.Studio
{
    public sealed class CurrentFileModel
    {
        internal readonly Model engine;

        internal Context previewContext;
        /// <summary>
        /// Null means there is no save location yet, so Save falls back to SaveAs.
        /// </summary>
        internal string path;

        public CurrentFileModel(Model engine, string path)
        {
            this.engine = engine;
            this.path = path;
        }

        public Context RecreatePreviewContext()
        {
            var newContext = engine.Context.DuplicateActive();
            previewContext = newContext;
            return newContext;
        }

        public void ClearPreviewContext()
        {
            previewContext = null;
        }
    }
}
