/*
 * Keeps a reference to the engine model in a private field and exposes nothing.
 */
namespace MilaBex.Studio.TextureEditor
{
    internal sealed class Model
    {
        private readonly MilaBex.Studio.Engine.Model _engine;

        public Model(MilaBex.Studio.Engine.Model engine)
        {
            _engine = engine;
        }
    }
}
