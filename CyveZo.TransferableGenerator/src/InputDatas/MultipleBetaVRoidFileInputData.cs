/*
 * Gathers several BetaVRoidFile instances plus an optional JsonObject of options as one generator
 * input. The file sequence is snapshotted into an array on construction; the option object, which
 * may be null, is kept by reference.
 */
using System.Collections.Generic;
using System.Linq;


using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.Common.Json;


namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class MultipleBetaVRoidFileInputData : IInputData
    {
        private readonly BetaVRoidFile[] _betaVRoidFiles;
        public IReadOnlyCollection<BetaVRoidFile> BetaVRoidFiles => _betaVRoidFiles;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;
        /// <summary>
        /// Null means no options were supplied.
        /// </summary>
        public JsonObject? OptionJsonObject { get; }


        public MultipleBetaVRoidFileInputData(
            IEnumerable<BetaVRoidFile> betaVRoidFiles,
            JsonObject? optionJsonObject
            )
        {
            _betaVRoidFiles = betaVRoidFiles.ToArray();
            OptionJsonObject = optionJsonObject;
        }


        public void Dispose()
        {
        }
    }
}
