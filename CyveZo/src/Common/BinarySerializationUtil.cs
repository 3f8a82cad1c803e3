/*
 * Converts between domain objects and protobuf byte arrays by way of their protobuf message form,
 * and derives content-based file names from SHA-1 hashes. Serialization goes from object to
 * ToProtobuf to ToByteArray. Deserialization merges the bytes into a fresh message, then fills a
 * fresh object from it via FromProtobuf.
 */
using System.Linq;
using System.Text;
using Google.Protobuf;

namespace CyveZo.Common
{
	public static class BinarySerializationUtil
	{
		public static byte[] ConvertProtobufObjectToBytes<P>(P o) where P : IMessage {
			return o.ToByteArray();
		}

		public static byte[] ConvertSpecificToBytes<T, P>(T o) where T : IProtobufConvertibleSpecific<P>
			where P : IMessage {
			return ConvertProtobufObjectToBytes(o.ToProtobuf());
		}
		public static byte[] ConvertAssetToBytes<T, P>(T o, string id) where T : IProtobufConvertibleAsset<P>
			where P : IMessage {
			return ConvertProtobufObjectToBytes(o.ToProtobuf(id));
		}
		public static byte[] ConvertTransferableToBytes<T,P>(T o, string id) where T : IProtobufConvertibleTransferable<P>
			where P : IMessage{
			return ConvertProtobufObjectToBytes(o.ToProtobuf(id));
		}

		/// <summary>
		/// Merges into a newly constructed message, so the result holds only the fields found in
		/// bytes. An empty array yields a message with all default values.
		/// </summary>
		public static T ConvertBytesToProtobufObject<T>(byte[] bytes) where T : IMessage, new() {
			T obj = new T();
			obj.MergeFrom(bytes);
			return obj;
		}

		public static T ConvertBytesToSpecific<T, P>(byte[] bytes) where T : IProtobufConvertibleSpecific<P>, new()
			where P : IMessage, new() {
			var pObj = ConvertBytesToProtobufObject<P>(bytes);
			var tObj = new T();
			tObj.FromProtobuf(pObj);
			return tObj;
		}
		public static T ConvertBytesToAsset<T, P>(byte[] bytes) where T : IProtobufConvertibleAsset<P>, new()
			where P : IMessage, new() {
			var pObj = ConvertBytesToProtobufObject<P>(bytes);
			var tObj = new T();
			tObj.FromProtobuf(pObj);
			return tObj;
		}
		/// <summary>
		/// Declared as an extension on byte[], unlike its two sibling converters.
		/// </summary>
		public static T ConvertBytesToTransferable<T, P>(this byte[] bytes) where T : IProtobufConvertibleTransferable<P>, new()
			where P : IMessage, new() {
			var pObj = ConvertBytesToProtobufObject<P>(bytes);
			var tObj = new T();
			tObj.FromProtobuf(pObj);
			return tObj;
		}

		/// <summary>
		/// Hashes the UTF-8 bytes of resourceName followed by the content, so equal content under
		/// different names gets different ids. The result is 40 lowercase hex digits, a dot and the
		/// extension.
		/// </summary>
		public static string GetBytesHashForId(byte[] bytes, string resourceName, string extension) {
			var contentBytes = Encoding.UTF8.GetBytes(resourceName).Concat(bytes).ToArray();
			using (var sha1 = System.Security.Cryptography.SHA1.Create()) {
				return BytesToHexString(sha1.ComputeHash(contentBytes)) + "." + extension;
			}
		}

		private const string dummyAssetIdForHashing = "###DummyAssetIdForHashing###";
		/// <summary>
		/// Serializes with a fixed placeholder id instead of a real one, so the id passed to
		/// ToProtobuf is identical for every object hashed here. No name prefix is hashed.
		/// </summary>
		public static string GetAssetHashForId<T, P>(T o, string extension) where T : IProtobufConvertibleAsset<P> where P : IMessage {
			var assetBytes = ConvertAssetToBytes<T, P>(o, dummyAssetIdForHashing);
			using (var sha1 = System.Security.Cryptography.SHA1.Create()) {
				return BytesToHexString(sha1.ComputeHash(assetBytes)) + "." + extension;
			}
		}

		private const string dummyTransferableIdForHashing = "###DummyTransferableIdForHashing###";
		public static string GetTransferableHashForId<T, P>(T o, string extension) where T : IProtobufConvertibleTransferable<P> where P : IMessage {
			var assetBytes = ConvertTransferableToBytes<T, P>(o, dummyTransferableIdForHashing);
			using (var sha1 = System.Security.Cryptography.SHA1.Create()) {
				return BytesToHexString(sha1.ComputeHash(assetBytes)) + "." + extension;
			}
		}

		/// <summary>
		/// Two lowercase hex digits per byte, so {0x0a, 0xff} becomes "0aff".
		/// </summary>
		private static string BytesToHexString(byte[] bytes) {
			var str = new System.Text.StringBuilder(bytes.Length * 2);
			foreach (var by in bytes) {
				str.AppendFormat("{0:x2}", by);
			}
			return str.ToString();
		}
	}
}
