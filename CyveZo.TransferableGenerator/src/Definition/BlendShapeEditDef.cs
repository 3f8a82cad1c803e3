/*
 * Holds two immutable strings, an edit key and a compat key; the private constructor makes the
 * static Create factory the only way to build one.
 */
namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class BlendShapeEditDef
	{
		public readonly string editKey;
		public readonly string compatKey;


		private BlendShapeEditDef(string editKey, string compatKey)
		{
			this.editKey = editKey;
			this.compatKey = compatKey;
		}

		public static BlendShapeEditDef Create(string editKey, string compatKey)
		{
			return new BlendShapeEditDef(editKey, compatKey);
		}
	}
}
