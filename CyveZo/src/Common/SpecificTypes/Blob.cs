/*
 * Keeps named byte arrays in a dictionary keyed by string id. It copies each array into or out of
 * a protobuf ByteString when converting, and deep clones by copying every array. DuplicateBlob
 * copies one entry into another Blob under a fresh id, and Destroy removes an entry.
 */
using System.Linq;

namespace CyveZo.Common.SpecificTypes
{
	public sealed class Blob : IProtobufConvertibleObject<Protobuf.Specifics.Blob> {
		public System.Collections.Generic.Dictionary<string, byte[]> Blobs { get; set; }

		public static Blob CreateEmpty() {
			return new Blob();
		}

		public Blob() {
			Blobs = new System.Collections.Generic.Dictionary<string, byte[]>();
		}

		/// <summary>
		/// ToArray copies each byte array, so writing into the clone's bytes leaves this instance's
		/// arrays unchanged.
		/// </summary>
		public Blob CloneSpecificDeep() {
			return new Blob {
				Blobs = Blobs.ToDictionary(pair => pair.Key, pair=> pair.Value.ToArray())
			};
		}

		public Protobuf.Specifics.Blob ToProtobuf() {
			var result = new Protobuf.Specifics.Blob();
			result.Blobs.Add(Blobs.ToDictionary(pair => pair.Key, pair => Google.Protobuf.ByteString.CopyFrom(pair.Value)));
			return result;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Blob serialized) {
			Blobs = serialized.Blobs.ToDictionary(pair => pair.Key, pair => pair.Value.ToByteArray());
		}

		/// <summary>
		/// The new id is a GUID in "N" format, which is 32 hex digits without hyphens. Looking up a
		/// missing id throws KeyNotFoundException before the destination is touched.
		/// </summary>
		internal string DuplicateBlob(Blob destinationBlob, string id) {
			var newId = System.Guid.NewGuid().ToString("N");
			destinationBlob.Blobs[newId] = (byte[])Blobs[id].Clone();
			return newId;
		}

		internal void Destroy(string id) {
			// Remove on an id that is not present returns false and changes nothing.
			Blobs.Remove(id);
		}
	}

}
