/*
 * Passes one table row, an array of strings, to the generator; the array is kept by reference, not
 * copied, and Dispose is empty.
 */
namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class TableRowInputData : IInputData
    {
        public readonly string[] row;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public TableRowInputData(
            string[] row
            )
        {
            this.row = row;
        }


        public void Dispose()
        {
        }
    }
}
