/*
 * Bundles several BetaVRoidFile instances with skin alpha-mask and overlay texture bytes as one
 * generator input; both given group properties return null and Dispose is empty.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.VRoidFileModelData.Beta;


namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class ClothingBetaVRoidFileInputData : IInputData
    {
        private BetaVRoidFile[] _betaVRoidFiles;
        public IReadOnlyCollection<BetaVRoidFile> BetaVRoidFiles => _betaVRoidFiles;
        
        public readonly byte[] skinAlphaMaskTextureBytes;
        public readonly byte[] skinOverlayTextureBytes;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public ClothingBetaVRoidFileInputData(
            IEnumerable<BetaVRoidFile> betaVRoidFiles,
            byte[] skinAlphaMaskTextureBytes,
            byte[] skinOverlayTextureBytes
            )
        {
            // ToArray enumerates the sequence once and keeps a snapshot, so a lazy source is not
            // re-run on each read; the two byte arrays below are stored by reference, not copied.
            _betaVRoidFiles = betaVRoidFiles.ToArray();
            
            this.skinAlphaMaskTextureBytes = skinAlphaMaskTextureBytes;
            this.skinOverlayTextureBytes = skinOverlayTextureBytes;
        }


        public void Dispose()
        {
        }
    }
}
