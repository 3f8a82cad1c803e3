/*
 * Holds three strings that cannot change after construction, a part group resource name, a part
 * merge key and a submesh key, and can only be built through the static Create factory.
 */
namespace CyveZo.TransferableGenerator.Definition
{
    public sealed class MaterialOverrideDef
    {
        public readonly string partGroupResourceName;
        public readonly string partMergeKey;
        public readonly string submeshKey;

        private MaterialOverrideDef(string partGroupResourceName, string partMergeKey, string submeshKey)
        {
            this.partGroupResourceName = partGroupResourceName;
            this.partMergeKey = partMergeKey;
            this.submeshKey = submeshKey;
        }

        public static MaterialOverrideDef Create(string partGroupResourceName, string partMergeKey, string submeshKey)
        {
            return new MaterialOverrideDef(partGroupResourceName, partMergeKey, submeshKey);
        }
    }
}
