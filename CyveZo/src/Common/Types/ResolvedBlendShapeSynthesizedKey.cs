/*
 * Represents one synthesized blend shape key flattened into base shapes: a compat key, a physical
 * key and an ordered list of base compat keys with summed weights. ResolveInplace walks the
 * unresolved key's nested synthesized sources depth first into shared static scratch collections.
 * It then either rebuilds the base source list or, when the same base keys appear in the same
 * order, only updates their weights.
 */
using System.Collections.Generic;
using System.Linq;


namespace CyveZo.Common.Types
{
	public sealed class ResolvedBlendShapeSynthesizedKey : System.IEquatable<ResolvedBlendShapeSynthesizedKey>
	{
		public string CompatKey { get; }

		public string PhysicalKey { get; }

		private readonly List<BlendShapeSynthesizedKeyBaseSource> _baseSources;

		public IReadOnlyCollection<BlendShapeSynthesizedKeyBaseSource> BaseSources => _baseSources;

		public ResolvedBlendShapeSynthesizedKey(string compatKey, string physicalKey, IEnumerable<BlendShapeSynthesizedKeyBaseSource> baseSources)
		{
			CompatKey = compatKey;
			PhysicalKey = physicalKey;
			_baseSources = baseSources.ToList();
		}

		public ResolvedBlendShapeSynthesizedKey CloneDeep()
		{
			return new ResolvedBlendShapeSynthesizedKey(CompatKey, PhysicalKey, _baseSources.Select(baseSource => baseSource.CloneDeep()));
		}

		public void ResolveInplace(BlendShapeSynthesis unresolvedBlendShapeSynthesis, BlendShapeSynthesizedKey unresolvedSynthesizedKey)
		{
			// The two scratch collections are static and shared by all instances, so each call
			// clears them first and calls must not overlap.
			s_ResolveInplace_resolved.Clear();
			s_ResolveInplace_traversed.Clear();

			ResolveInplaceAux(s_ResolveInplace_resolved, s_ResolveInplace_traversed, unresolvedBlendShapeSynthesis, unresolvedSynthesizedKey);
			if (!IsSameShape(s_ResolveInplace_resolved))
			{
				_baseSources.Clear();
				foreach (var kv in s_ResolveInplace_resolved)
				{
					var baseCompatKey = kv.Key;
					var weight = kv.Value;
					_baseSources.Add(new BlendShapeSynthesizedKeyBaseSource(baseCompatKey, weight));
				}
				return;
			}
			for (int i = 0; i < s_ResolveInplace_resolved.Count; i++)
			{
				// Same shape means identical keys at identical positions, so the i-th resolved
				// weight belongs to the i-th existing base source object.
				_baseSources[i].Weight = s_ResolveInplace_resolved.GetNthValue(i);
			}
		}

		private static readonly OrderedDictionary<string, float> s_ResolveInplace_resolved = new OrderedDictionary<string, float>();
		private static readonly HashSet<string> s_ResolveInplace_traversed = new HashSet<string>();

		private static void ResolveInplaceAux(
			OrderedDictionary<string, float> result,
			HashSet<string> traversed,
			BlendShapeSynthesis unresolvedBlendShapeSynthesis,
			BlendShapeSynthesizedKey unresolvedSynthesizedKey)
		{
			// traversed is never emptied during a walk, so a key reached a second time, through a
			// cycle or through two branches, is skipped with a warning and contributes only once.
			if (traversed.Contains(unresolvedSynthesizedKey.CompatKey))
			{
				UnityEngine.Debug.LogWarning("Recursive synthesis detected for compat key: " + unresolvedSynthesizedKey.CompatKey);
				return;
			}

			traversed.Add(unresolvedSynthesizedKey.CompatKey);

			// Nested keys are folded in before this key's own base sources. Example: X has source
			// Y and base m 0.5, and Y has bases m 0.25 and n 1; the result is ordered m then n,
			// with m 0.75 and n 1.
			foreach (var source in unresolvedSynthesizedKey.SynthesizedSources)
			{
				BlendShapeSynthesizedKey resolvedKey;
				if (unresolvedBlendShapeSynthesis.SynthesizedKeys.TryGetValue(source.SynthesizedCompatKey, out resolvedKey))
				{
					ResolveInplaceAux(result, traversed, unresolvedBlendShapeSynthesis, resolvedKey);
				}
				else
				{
					UnityEngine.Debug.LogWarning("No synthesized compat key: " + source.SynthesizedCompatKey);
				}
			}

			foreach (var baseSource in unresolvedSynthesizedKey.BaseSources.Values)
			{
				if (!result.ContainsKey(baseSource.BaseCompatKey))
				{
					result.AddLast(baseSource.BaseCompatKey, baseSource.Weight);
				}
				else
				{
					result[baseSource.BaseCompatKey] += baseSource.Weight;
				}
			}
		}

		private bool IsSameShape(OrderedDictionary<string, float> resolved)
		{
			if (resolved.Count != _baseSources.Count)
			{
				return false;
			}

			for (int i = 0; i < resolved.Count; i++)
			{
				if (resolved.GetNthKey(i) != _baseSources[i].BaseCompatKey)
				{
					return false;
				}
			}

			return true;
		}

		#region IEquatable

		public bool Equals(ResolvedBlendShapeSynthesizedKey other)
		{
			if (other == null) return false;
			if (this == other) return true;
			// Base sources are compared pairwise in order, through their own Equals.
			return _baseSources.SequenceEqual(other._baseSources) &&
				CompatKey == other.CompatKey &&
				PhysicalKey == other.PhysicalKey;
		}

		public override bool Equals(object obj)
		{
			return this == obj || Equals(obj as ResolvedBlendShapeSynthesizedKey);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Uses the source count, so equal contents always hash the same.
				int hashCode = _baseSources.Count;
				hashCode = (hashCode * 397) ^ CompatKey.GetHashCode();
				hashCode = (hashCode * 397) ^ PhysicalKey.GetHashCode();
				return hashCode;
			}
		}

		#endregion
	}
}
