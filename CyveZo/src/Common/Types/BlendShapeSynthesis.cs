using System.Collections.Generic;
using System.Linq;

namespace CyveZo.Common.Types
{
	/// <summary>
	/// Serializable-Unity conversion-capable data class for
	/// BlendShape synthesis records.
	///
	/// BlendShape synthesis: to increase the number of available expression
	/// types without sacrificing compatibility with the safe mode (where
	/// a limited number of keys are guaranteed to be available), some
	/// blend shape keys will be synthesized from 1 or more more source keys
	/// when the data is loaded. For instance, "Surprised" can be synthesized
	/// by combining ARKit's "eyeWideLeft", "eyeWideRight", "browInnerUp", and
	/// "mouthOpen" 50% each (firing the source blend shape keys with the
	/// specified weight).
	/// </summary>
	public sealed class BlendShapeSynthesis : IProtobufConvertibleObject<Protobuf.BlendShapeSynthesis>
	{
		/// <summary>
		/// Synthesized blend shape keys.
		/// </summary>
		public OrderedDictionary<string, BlendShapeSynthesizedKey> SynthesizedKeys { get; }

		/// <summary>
		/// SynthesizedKeys is keyed by CompatKey and keeps insertion order, which ToProtobuf and
		/// the iterators then follow.
		/// </summary>
		public BlendShapeSynthesis()
		{
			SynthesizedKeys = new OrderedDictionary<string, BlendShapeSynthesizedKey>();
		}

		public BlendShapeSynthesis(
			IEnumerable<BlendShapeSynthesizedKey> synthesizedKeys
		) : this()
		{
			// Keys are added in the order given; each entry is keyed by its own CompatKey.
			SynthesizedKeys.AddRangeLast(synthesizedKeys
				.Select(synthesizedKey =>
					new KeyValuePair<string, BlendShapeSynthesizedKey>(
						synthesizedKey.CompatKey, synthesizedKey)));
		}

		public BlendShapeSynthesis(
			int schemaVersion,
			Protobuf.BlendShapeSynthesis serialized
		) : this()
		{
			foreach (var synthesizedKeyWrapper in serialized.SynthesizedKeys)
			{
				var synthesizedKey = new BlendShapeSynthesizedKey(schemaVersion, synthesizedKeyWrapper);
				SynthesizedKeys.AddLast(synthesizedKey.CompatKey, synthesizedKey);
			}
		}

		public void SetKey(BlendShapeSynthesizedKey blendShapeSynthesizedKey)
		{
			// Setting by indexer replaces any existing entry with the same CompatKey, or adds a
			// new one if there is none.
			SynthesizedKeys[blendShapeSynthesizedKey.CompatKey] = blendShapeSynthesizedKey;
		}

		// Remove all blend shape synthesis configurations.
		public void Clear()
		{
			SynthesizedKeys.Clear();
		}

		/// <summary>
		/// Rebuilds the clone from deep copies of the values, in their current order.
		/// </summary>
		public BlendShapeSynthesis CloneDeep()
		{
			return new BlendShapeSynthesis(
				SynthesizedKeys.Values.Select(synthesizedKey => synthesizedKey.CloneDeep()));
		}

		/// <summary>
		/// Get an array of synthesized blend shape keys.
		/// </summary>
		/// <param name="buildAllBlendShapes">
		/// If false, remove synthesized keys that are marked useful only to
		/// arbitrary expression mode (and disabled in safe mode), and are not
		/// currently used by the edit mode.
		/// </param>
		/// <returns>Filtered array of the synthesized keys</returns>
		public KeyValuePair<string, BlendShapeSynthesizedKey>[] GetFilteredSynthesizedKeys(
			bool buildAllBlendShapes
		)
		{
			return IterateFilteredSynthesizedKeys(buildAllBlendShapes).ToArray();
		}

		/// <summary>
		/// Lazy: SynthesizedKeys is read during enumeration, so changing it while enumerating can
		/// break the loop. Use GetFilteredSynthesizedKeys when a snapshot is needed.
		/// </summary>
		public IEnumerable<KeyValuePair<string, BlendShapeSynthesizedKey>> IterateFilteredSynthesizedKeys(
			bool buildAllBlendShapes
		)
		{
			foreach (var synthesizedKeyPair in SynthesizedKeys)
			{
				var synthesizeKey = synthesizedKeyPair.Value;

				// Any key marked IsRequiredByEditMode is kept even when buildAllBlendShapes is
				// false.
				if (buildAllBlendShapes || synthesizeKey.IsRequiredByEditMode)
				{
					yield return synthesizedKeyPair;
				}
			}
		}

		public Protobuf.BlendShapeSynthesis ToProtobuf()
		{
			var obj = new Protobuf.BlendShapeSynthesis();
			obj.SynthesizedKeys.AddRange(SynthesizedKeys.Values
				.Select(synthesizedKey => synthesizedKey.ToProtobuf()));
			return obj;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.BlendShapeSynthesis serialized)
		{
			// Clears first, so loading replaces the existing entries rather than merging with
			// them.
			SynthesizedKeys.Clear();
			foreach (var synthesizedKeyWrapper in serialized.SynthesizedKeys)
			{
				var synthesizedKey = new BlendShapeSynthesizedKey(schemaVersion, synthesizedKeyWrapper);
				SynthesizedKeys.AddLast(synthesizedKey.CompatKey, synthesizedKey);
			}
		}
	}
}
