/*
 * Four protobuf conversion contracts that differ only in their signatures. The Object form passes
 * a schema version into FromProtobuf, the Asset and Transferable forms take an id in ToProtobuf,
 * and the Specific form takes neither. Asset and Transferable have the same shape but are kept as
 * separate types, so IAssetStorage's constraints can tell them apart.
 */
using Google.Protobuf;

namespace CyveZo.Common
{
	public interface IProtobufConvertibleObject<P> where P : IMessage
	{
		P ToProtobuf();
		void FromProtobuf(int schemaVersion, P serialized);
	}

	public interface IProtobufConvertibleAsset<P> where P : IMessage
	{
		P ToProtobuf(string id);
		void FromProtobuf(P serialized);
	}

	public interface IProtobufConvertibleTransferable<P> where P : IMessage
	{
		P ToProtobuf(string id);
		void FromProtobuf(P serialized);
	}

	public interface IProtobufConvertibleSpecific<P> where P : IMessage
	{
		P ToProtobuf();
		void FromProtobuf(P serialized);
	}
}
