/*
 * Wraps the row of a table-row input as table set source data, without reading the bundle, the
 * convert args or the definition; an input of any other type fails the cast.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class TableRowToTableSetConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      var baseBodyTableRowInputData = (TableRowInputData)inputData;

      // The row is passed through as it is, with no copying or checks.
      return new InputDataConverter.Result<ISourceData>(
          sourceData: new TableSetTransferableGroupDef.SourceData(
              baseBodyTableRowInputData.row),
          givenTransferableResourceName: null);
    }
  }
}
