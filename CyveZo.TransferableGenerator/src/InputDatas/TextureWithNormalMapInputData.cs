/*
 * Pairs a texture with its normal map texture, both as raw byte arrays, as one generator input.
 * Neither array is copied or checked for null, and both given group properties return null.
 */
namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class TextureWithNormalMapInputData : IInputData
    {
        public readonly byte[] textureBytes;
        public readonly byte[] normalMapTextureBytes;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public TextureWithNormalMapInputData(
            byte[] textureBytes,
            byte[] normalMapTextureBytes
            )
        {
            this.textureBytes = textureBytes;
            this.normalMapTextureBytes = normalMapTextureBytes;
        }


        public void Dispose()
        {
        }
    }
}
