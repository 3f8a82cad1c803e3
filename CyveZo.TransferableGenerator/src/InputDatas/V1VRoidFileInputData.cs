/*
 * Wraps a single Model as generator input, stored as passed; both given group properties return
 * null and Dispose is empty.
 */
using CyveZo.Common.SpecificTypes;


namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class V1VRoidFileInputData : IInputData
    {
        public Model Model { get; }
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;
        
        public V1VRoidFileInputData(Model model)
        {
            Model = model;
        }
        
        public void Dispose()
        {
        }
    }
}
