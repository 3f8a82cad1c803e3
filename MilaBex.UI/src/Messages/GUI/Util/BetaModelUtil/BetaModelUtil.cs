/*
 * Wraps one string, which the constructor sets once, so it can hang as a named branch of the text
 * tree.
 */
namespace MilaBex.UI.Messages.GUI.Util.BetaModelUtil
{
    public sealed class BetaModelUtil
    {
        public string BetaModelConversionInProgress { get; }

        public BetaModelUtil(string BetaModelConversionInProgress)
        {
            this.BetaModelConversionInProgress = BetaModelConversionInProgress;
        }
    }
}
