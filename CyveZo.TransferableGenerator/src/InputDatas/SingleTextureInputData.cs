/*
 * Wraps a single texture as a byte array for the generator; the array is stored without copying,
 * and both group properties return null.
 */
namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class SingleTextureInputData : IInputData
    {
        public readonly byte[] textureBytes;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public SingleTextureInputData(byte[] textureBytes)
        {
            this.textureBytes = textureBytes;
        }


        public void Dispose()
        {
        }
    }
}
