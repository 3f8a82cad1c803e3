/*
 * History command that creates a hair material in the base collection from a chosen template. It
 * passes the overlay color, emission color and name through to the template's CreateHairMaterial.
 * All four values are captured at construction, so each run uses the same inputs.
 */
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;
using SharedMaterial = CyveZo.Common.SpecificTypes.SharedMaterial;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    public sealed class CreateMaterialCommand
         : EasyBaseCollectionModificationSyncCommandBase
    {
        private readonly SharedMaterial.HairMaterialTemplateBody _hairMaterialTemplateBody;
        private readonly Color _overlayColor;
        private readonly Color _emissionColor;
        private readonly string _materialName;

        public CreateMaterialCommand(
            SharedMaterial.HairMaterialTemplateBody hairMaterialTemplateBody,
            Color overlayColor,
            Color emissionColor,
            string materialName)
        {
            _hairMaterialTemplateBody = hairMaterialTemplateBody;
            _overlayColor = overlayColor;
            _emissionColor = emissionColor;
            _materialName = materialName;
        }


        protected override bool ModifyBaseCollection(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, SpecificCollection baseCollection)
        {
            // restorationInfo is handed to the template and is used nowhere else in this command.
            // The method returns true on every path that does not throw.
            _hairMaterialTemplateBody.CreateHairMaterial(
                restorationInfo,
                baseCollection,
                _overlayColor,
                _emissionColor,
                _materialName);
            return true;
        }

        public override string ToString()
        {
            // Shows only the type; no parameter appears in the text.
            return $"{GetType()} ()";
        }
    }
}
