/*
 * Holds one BetaModelUtil child, which is passed in already built and kept by reference with no
 * null check.
 */
using MilaBex.UI.Messages.GUI.Util.BetaModelUtil;

namespace MilaBex.UI.Messages.GUI.Util
{
    public sealed class Util
    {
        public BetaModelUtil.BetaModelUtil BetaModelUtil { get; }

        public Util(BetaModelUtil.BetaModelUtil BetaModelUtil)
        {
            this.BetaModelUtil = BetaModelUtil;
        }
    }
}
