/*
 * Renames a shared hair material, held in the base collection's global hair materials, as an
 * undoable edit. ModifyBaseCollection looks the material up by the id in its path, assigns the new
 * name and returns true.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetHairMaterialNameCommand : EasyBaseCollectionModificationSyncCommandBase
    {
        private readonly SharedHairMaterialPath materialPath;
        private readonly string value;

        public SetHairMaterialNameCommand(SharedHairMaterialPath materialPath, string value) : base()
        {
            this.materialPath = materialPath;
            this.value = value;
        }
        

        protected override bool ModifyBaseCollection(Restorable.RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model, SpecificCollection baseCollection)
        {
            var sharedHairMaterial = baseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId];

            // Unlike the hair group and strand names, this Name takes the plain string directly
            // rather than a LocalizedString.
            sharedHairMaterial.Name = value;
            
            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} (materialPath: {1}, value: {2})", GetType(), materialPath, value);
        }
    }

}
