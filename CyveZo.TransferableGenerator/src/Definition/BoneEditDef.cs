/*
 * Holds two immutable strings, an edit key and a parameter key, built only through the static
 * Create factory.
 */
namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class BoneEditDef
	{
		public readonly string editKey;
		public readonly string paramKey;


		private BoneEditDef(string editKey, string paramKey)
		{
			this.editKey = editKey;
			this.paramKey = paramKey;
		}

		public static BoneEditDef Create(string editKey, string paramKey)
		{
			return new BoneEditDef(editKey, paramKey);
		}
	}
}
