/*
 * Keeps the resolved form of a blend shape synthesis: one ResolvedBlendShapeSynthesizedKey for
 * each exported entry of the filtered source keys, in the same order. ResolveInplace reuses the
 * existing key objects when the exported list still matches by position and key names, rebuilds
 * the list otherwise, and then resolves each key's base sources. Equality and hashing compare the
 * keys in order.
 */
using System.Collections.Generic;
using System.Linq;


namespace CyveZo.Common.Types
{
	public sealed class ResolvedBlendShapeSynthesis : System.IEquatable<ResolvedBlendShapeSynthesis>
	{
		private readonly List<ResolvedBlendShapeSynthesizedKey> _synthesizedKeys;

		public IReadOnlyList<ResolvedBlendShapeSynthesizedKey> SynthesizedKeys => _synthesizedKeys;

		public ResolvedBlendShapeSynthesis()
		{
			_synthesizedKeys = new List<ResolvedBlendShapeSynthesizedKey>();
		}

		public ResolvedBlendShapeSynthesis(IEnumerable<ResolvedBlendShapeSynthesizedKey> synthesizedKeys)
		{
			_synthesizedKeys = synthesizedKeys.ToList();
		}

		public ResolvedBlendShapeSynthesis CloneDeep()
		{
			return new ResolvedBlendShapeSynthesis(_synthesizedKeys.Select(synthesizedKey => synthesizedKey.CloneDeep()));
		}

		public void ResolveInplace(BlendShapeSynthesis blendShapeSynthesis, bool buildAllBlendShapes)
		{
			var synthesizedKeyPairs = blendShapeSynthesis.GetFilteredSynthesizedKeys(buildAllBlendShapes);
			// Rebuilt keys start with no base sources; the loop below fills them.
			if (!IsSameShape(synthesizedKeyPairs))
			{
				_synthesizedKeys.Clear();
				for (int i = 0; i < synthesizedKeyPairs.Length; i++)
				{
					var synthesizedKey = synthesizedKeyPairs[i].Value;
					if (synthesizedKey.IsExported)
					{
						_synthesizedKeys.Add(
							new ResolvedBlendShapeSynthesizedKey(
								synthesizedKey.CompatKey,
								synthesizedKey.PhysicalKey,
								Enumerable.Empty<BlendShapeSynthesizedKeyBaseSource>()));
					}
				}
			}

			// exportedKeyIndex counts only exported entries; for pairs [A exported, B not, C
			// exported], A resolves into slot 0 and C into slot 1.
			int exportedKeyIndex = 0;
			for (int i = 0; i < synthesizedKeyPairs.Length; i++)
			{
				var synthesizedKey = synthesizedKeyPairs[i].Value;
				if (synthesizedKey.IsExported)
				{
					_synthesizedKeys[exportedKeyIndex++].ResolveInplace(blendShapeSynthesis, synthesizedKey);
				}
			}
		}

		private bool IsSameShape(KeyValuePair<string, BlendShapeSynthesizedKey>[] blendShapeSynthesis)
		{
			// Comparing counts first guarantees that the indexing below stays within
			// _synthesizedKeys.
			if (_synthesizedKeys.Count != blendShapeSynthesis.Count(synthesizedKey => synthesizedKey.Value.IsExported))
			{
				return false;
			}

			int exportedKeyIndex = 0;
			for (int i = 0; i < blendShapeSynthesis.Length; i++)
			{
				var synthesizedKey = blendShapeSynthesis[i].Value;
				if (synthesizedKey.IsExported)
				{
					var resolved = _synthesizedKeys[exportedKeyIndex++];
					if (resolved.CompatKey != synthesizedKey.CompatKey ||
						resolved.PhysicalKey != synthesizedKey.PhysicalKey)
					{
						return false;
					}
				}
			}

			return true;
		}

		#region IEquatable

		public bool Equals(ResolvedBlendShapeSynthesis other)
		{
			if (other == null) return false;
			if (this == other) return true;
			return _synthesizedKeys.SequenceEqual(other._synthesizedKeys);
		}

		public override bool Equals(object obj)
		{
			return this == obj || Equals(obj as ResolvedBlendShapeSynthesis);
		}

		public override int GetHashCode()
		{
			// Hashes the list contents in order.
			unchecked
			{
				int hash = 17;
				foreach (var synthesizedKey in _synthesizedKeys)
				{
					// A null entry contributes 0, and the multiplier of 31 makes the hash depend
					// on order, just as SequenceEqual does.
					hash = hash * 31 + (synthesizedKey?.GetHashCode() ?? 0);
				}
				return hash;
			}
		}

		#endregion
	}
}
