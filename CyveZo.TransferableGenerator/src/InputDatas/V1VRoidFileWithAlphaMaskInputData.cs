/*
 * Pairs a Model with skin alpha-mask texture bytes as one generator input. The Model and the array
 * are kept by reference without null checks, and both given group properties return null.
 */
using CyveZo.Common.SpecificTypes;


namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class V1VRoidFileWithAlphaMaskInputData : IInputData
    {
        public Model Model { get; }
        public readonly byte[] skinAlphaMaskTextureBytes;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public V1VRoidFileWithAlphaMaskInputData(
            Model model,
            byte[] skinAlphaMaskTextureBytes
            )
        {
            Model = model;
            this.skinAlphaMaskTextureBytes = skinAlphaMaskTextureBytes;
        }


        public void Dispose()
        {
        }
    }
}
