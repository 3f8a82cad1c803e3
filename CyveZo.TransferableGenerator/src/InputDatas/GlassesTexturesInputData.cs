/*
 * Carries four glasses texture byte arrays as generator input, a frame and a lens texture plus a
 * matcap texture for each, with both given group properties returning null.
 */
namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class GlassesTexturesInputData : IInputData
    {
        public readonly byte[] frameMatcapBytes;
        public readonly byte[] frameBytes;
        public readonly byte[] lensMatcapBytes;
        public readonly byte[] lensBytes;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public GlassesTexturesInputData(
            byte[] frameMatcapBytes,
            byte[] frameBytes,
            byte[] lensMatcapBytes,
            byte[] lensBytes
            )
        {
            // Arrays are stored as passed, without copying or null checks, so later edits made
            // through the caller's references show up here.
            this.frameMatcapBytes = frameMatcapBytes;
            this.frameBytes = frameBytes;
            this.lensMatcapBytes = lensMatcapBytes;
            this.lensBytes = lensBytes;
        }


        public void Dispose()
        {
        }
    }
}
