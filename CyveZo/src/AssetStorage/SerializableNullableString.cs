/*
 * Closes SerializableNullableBase over string, giving a non-generic type for fields such as
 * BundleCatalog.Address.data.
 */
using System;
using CyveZo.UnitySerialization;

namespace CyveZo.AssetStorage
{
	[Serializable]
	public sealed class SerializableNullableString : SerializableNullableBase<string>
	{
		public SerializableNullableString(string s)
			: base(s)
		{
		}
	}
}
