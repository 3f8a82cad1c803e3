/*
 * Wraps one BetaVRoidFile as generator input; the reference is stored as passed with no null
 * check, both given group properties return null, and Dispose is empty.
 */
using CyveZo.Common.VRoidFileModelData.Beta;


namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class BetaVRoidFileInputData : IInputData
    {
        private readonly BetaVRoidFile _betaVRoidFile;
        public BetaVRoidFile BetaVRoidFile => _betaVRoidFile;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public BetaVRoidFileInputData(BetaVRoidFile betaVRoidFile)
        {
            _betaVRoidFile = betaVRoidFile;
        }


        public void Dispose()
        {
        }
    }
}
