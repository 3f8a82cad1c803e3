#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
#region Messages
public sealed class Mesh : pb::IMessage<Mesh> {
  /// <summary>
  /// One parser instance is shared by all callers; its factory makes an empty Mesh that the library
  /// then fills through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<Mesh> _parser = new pb::MessageParser<Mesh>(() => new Mesh());
  /// <summary>
  /// Holds fields whose tags this class does not recognize and stays null until the first such
  /// field is read. It is carried through Clone, Equals, merging and WriteTo, so unrecognized data
  /// survives a read-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Mesh> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Takes the first message type of the descriptor built by MeshReflection, so this index ties
    // the class to Mesh being the first message declared in that schema file.
    get { return global::CyveZo.Protobuf.MeshReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Mesh() {
  }

  /// <summary>
  /// Makes a deep copy: each non-null nested message is cloned and each repeated list is cloned, so
  /// changing the copy does not alter the source.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Mesh(Mesh other) : this() {
    assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
    // The name string is shared rather than cloned, which is harmless because strings are
    // immutable.
    objectName_ = other.objectName_;
    vertexAttributes_ = other.vertexAttributes_ != null ? other.vertexAttributes_.Clone() : null;
    // Repeated fields are readonly, but a constructor may still assign them; the cloned list holds
    // cloned element messages.
    blendShapes_ = other.blendShapes_.Clone();
    submeshes_ = other.submeshes_.Clone();
    skinningBones_ = other.skinningBones_.Clone();
    bounds_ = other.bounds_ != null ? other.bounds_.Clone() : null;
    rawVertexAttributes_ = other.rawVertexAttributes_ != null ? other.rawVertexAttributes_.Clone() : null;
    rawBlendShape_ = other.rawBlendShape_.Clone();
    rawSubmesh_ = other.rawSubmesh_.Clone();
    // A source with no unknown fields leaves the copy's set null as well.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Mesh Clone() {
    return new Mesh(this);
  }

  /// <summary>Field number for the "asset_header" field.</summary>
  public const int AssetHeaderFieldNumber = 1;
  /// <summary>
  /// Null means the header is absent: it is then neither written nor hashed, and merging or parsing
  /// creates an instance on demand.
  /// </summary>
  private global::CyveZo.Protobuf.AssetHeader assetHeader_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.AssetHeader AssetHeader {
    get { return assetHeader_; }
    set {
      assetHeader_ = value;
    }
  }

  /// <summary>Field number for the "object_name" field.</summary>
  public const int ObjectNameFieldNumber = 2;
  /// <summary>
  /// Starts as the empty string because proto3 treats empty as the unset default. The setter
  /// rejects null, so the Length checks in hashing, writing and merging never meet a null.
  /// </summary>
  private string objectName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ObjectName {
    get { return objectName_; }
    set {
      objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "vertex_attributes" field.</summary>
  public const int VertexAttributesFieldNumber = 3;
  /// <summary>
  /// Although obsolete, it is still read, written, compared and merged like the other message
  /// fields, so existing data keeps round-tripping.
  /// </summary>
  private global::CyveZo.Protobuf.VertexAttributes vertexAttributes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.ObsoleteAttribute]
  public global::CyveZo.Protobuf.VertexAttributes VertexAttributes {
    get { return vertexAttributes_; }
    set {
      vertexAttributes_ = value;
    }
  }

  /// <summary>Field number for the "blend_shapes" field.</summary>
  public const int BlendShapesFieldNumber = 4;
  /// <summary>
  /// Tag 34 is (4 &lt;&lt; 3) | 2, meaning field number 4 with the length-delimited wire type; it
  /// matches the case that reads blend shapes.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.BlendShape> _repeated_blendShapes_codec
      = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.BlendShape.Parser);
  /// <summary>
  /// Created once and never replaced, so the property has only a getter and callers edit the list
  /// in place.
  /// </summary>
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.BlendShape> blendShapes_ = new pbc::RepeatedField<global::CyveZo.Protobuf.BlendShape>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.ObsoleteAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.BlendShape> BlendShapes {
    get { return blendShapes_; }
  }

  /// <summary>Field number for the "submeshes" field.</summary>
  public const int SubmeshesFieldNumber = 5;
  /// <summary>
  /// Tag 42 is (5 &lt;&lt; 3) | 2, for field 5, length-delimited.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Submesh> _repeated_submeshes_codec
      = pb::FieldCodec.ForMessage(42, global::CyveZo.Protobuf.Submesh.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Submesh> submeshes_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Submesh>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.ObsoleteAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Submesh> Submeshes {
    get { return submeshes_; }
  }

  /// <summary>Field number for the "skinning_bones" field.</summary>
  public const int SkinningBonesFieldNumber = 6;
  /// <summary>
  /// Tag 50 is (6 &lt;&lt; 3) | 2, for field 6, length-delimited.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.SkinningBone> _repeated_skinningBones_codec
      = pb::FieldCodec.ForMessage(50, global::CyveZo.Protobuf.SkinningBone.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.SkinningBone> skinningBones_ = new pbc::RepeatedField<global::CyveZo.Protobuf.SkinningBone>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.SkinningBone> SkinningBones {
    get { return skinningBones_; }
  }

  /// <summary>Field number for the "bounds" field.</summary>
  public const int BoundsFieldNumber = 7;
  private global::CyveZo.Protobuf.Bounds bounds_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Bounds Bounds {
    get { return bounds_; }
    set {
      bounds_ = value;
    }
  }

  /// <summary>Field number for the "raw_vertex_attributes" field.</summary>
  public const int RawVertexAttributesFieldNumber = 8;
  private global::CyveZo.Protobuf.RawVertexAttributes rawVertexAttributes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.RawVertexAttributes RawVertexAttributes {
    get { return rawVertexAttributes_; }
    set {
      rawVertexAttributes_ = value;
    }
  }

  /// <summary>Field number for the "raw_blend_shape" field.</summary>
  public const int RawBlendShapeFieldNumber = 9;
  /// <summary>
  /// Tag 74 is (9 &lt;&lt; 3) | 2, for field 9.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.RawBlendShape> _repeated_rawBlendShape_codec
      = pb::FieldCodec.ForMessage(74, global::CyveZo.Protobuf.RawBlendShape.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.RawBlendShape> rawBlendShape_ = new pbc::RepeatedField<global::CyveZo.Protobuf.RawBlendShape>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.RawBlendShape> RawBlendShape {
    get { return rawBlendShape_; }
  }

  /// <summary>Field number for the "raw_submesh" field.</summary>
  public const int RawSubmeshFieldNumber = 10;
  /// <summary>
  /// Tag 82 is (10 &lt;&lt; 3) | 2, for field 10; it still fits in one varint byte.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.RawSubmesh> _repeated_rawSubmesh_codec
      = pb::FieldCodec.ForMessage(82, global::CyveZo.Protobuf.RawSubmesh.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.RawSubmesh> rawSubmesh_ = new pbc::RepeatedField<global::CyveZo.Protobuf.RawSubmesh>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.RawSubmesh> RawSubmesh {
    get { return rawSubmesh_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Mesh);
  }

  /// <summary>
  /// Compares field by field and stops at the first difference. Nested messages use object.Equals,
  /// so two nulls match, and repeated lists compare element by element in order. Unknown fields
  /// take part too, so two meshes that differ only in unrecognized data are unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Mesh other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
    if (ObjectName != other.ObjectName) return false;
    if (!object.Equals(VertexAttributes, other.VertexAttributes)) return false;
    if(!blendShapes_.Equals(other.blendShapes_)) return false;
    if(!submeshes_.Equals(other.submeshes_)) return false;
    if(!skinningBones_.Equals(other.skinningBones_)) return false;
    if (!object.Equals(Bounds, other.Bounds)) return false;
    if (!object.Equals(RawVertexAttributes, other.RawVertexAttributes)) return false;
    if(!rawBlendShape_.Equals(other.rawBlendShape_)) return false;
    if(!rawSubmesh_.Equals(other.rawSubmesh_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// XORs the hash of each present field into a seed of 1. Null messages and an empty name are
  /// skipped, so an unset field adds nothing. Repeated lists are always folded in, whatever their
  /// length.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
    if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
    if (vertexAttributes_ != null) hash ^= VertexAttributes.GetHashCode();
    hash ^= blendShapes_.GetHashCode();
    hash ^= submeshes_.GetHashCode();
    hash ^= skinningBones_.GetHashCode();
    if (bounds_ != null) hash ^= Bounds.GetHashCode();
    if (rawVertexAttributes_ != null) hash ^= RawVertexAttributes.GetHashCode();
    hash ^= rawBlendShape_.GetHashCode();
    hash ^= rawSubmesh_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields in ascending field-number order, each as a one-byte tag followed by its value;
  /// null messages and an empty name are left out. For example, tag 10 is (1 &lt;&lt; 3) | 2, and
  /// WriteMessage then writes the header's length before its bytes. Each repeated list writes one
  /// tagged entry per element, and unknown fields are appended last.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (assetHeader_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(AssetHeader);
    }
    if (ObjectName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ObjectName);
    }
    if (vertexAttributes_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(VertexAttributes);
    }
    blendShapes_.WriteTo(output, _repeated_blendShapes_codec);
    submeshes_.WriteTo(output, _repeated_submeshes_codec);
    skinningBones_.WriteTo(output, _repeated_skinningBones_codec);
    if (bounds_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(Bounds);
    }
    if (rawVertexAttributes_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(RawVertexAttributes);
    }
    rawBlendShape_.WriteTo(output, _repeated_rawBlendShape_codec);
    rawSubmesh_.WriteTo(output, _repeated_rawSubmesh_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Must agree byte for byte with WriteTo. Each present singular field adds 1 byte for its tag,
  /// since every tag here is below 128 and fits in one varint byte, plus its length-prefixed size.
  /// Repeated lists count their own tags through their codecs.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (assetHeader_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
    }
    if (ObjectName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
    }
    if (vertexAttributes_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(VertexAttributes);
    }
    size += blendShapes_.CalculateSize(_repeated_blendShapes_codec);
    size += submeshes_.CalculateSize(_repeated_submeshes_codec);
    size += skinningBones_.CalculateSize(_repeated_skinningBones_codec);
    if (bounds_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Bounds);
    }
    if (rawVertexAttributes_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RawVertexAttributes);
    }
    size += rawBlendShape_.CalculateSize(_repeated_rawBlendShape_codec);
    size += rawSubmesh_.CalculateSize(_repeated_rawSubmesh_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Present nested messages merge recursively into an existing or newly created instance, a
  /// non-empty name overwrites this one, and repeated lists are appended rather than replaced.
  /// Because an empty name or a null message counts as unset, merging never clears a field, and a
  /// null argument does nothing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Mesh other) {
    if (other == null) {
      return;
    }
    if (other.assetHeader_ != null) {
      if (assetHeader_ == null) {
        AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
      }
      AssetHeader.MergeFrom(other.AssetHeader);
    }
    if (other.ObjectName.Length != 0) {
      ObjectName = other.ObjectName;
    }
    if (other.vertexAttributes_ != null) {
      if (vertexAttributes_ == null) {
        VertexAttributes = new global::CyveZo.Protobuf.VertexAttributes();
      }
      VertexAttributes.MergeFrom(other.VertexAttributes);
    }
    // Appends rather than replaces; for example, merging a mesh with 3 submeshes into one with 2
    // leaves 5.
    blendShapes_.Add(other.blendShapes_);
    submeshes_.Add(other.submeshes_);
    skinningBones_.Add(other.skinningBones_);
    if (other.bounds_ != null) {
      if (bounds_ == null) {
        Bounds = new global::CyveZo.Protobuf.Bounds();
      }
      Bounds.MergeFrom(other.Bounds);
    }
    if (other.rawVertexAttributes_ != null) {
      if (rawVertexAttributes_ == null) {
        RawVertexAttributes = new global::CyveZo.Protobuf.RawVertexAttributes();
      }
      RawVertexAttributes.MergeFrom(other.RawVertexAttributes);
    }
    rawBlendShape_.Add(other.rawBlendShape_);
    rawSubmesh_.Add(other.rawSubmesh_);
    // Unknown fields of the other message are merged in too, so data this class cannot interpret
    // is carried along.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0, which marks the end of the input or of the current
  /// length-limited message. Each known tag goes to its field. Any other tag, including a known
  /// field number sent with an unexpected wire type, is kept in the unknown fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // A second occurrence of a message field merges into the existing instance instead of
          // replacing it; the instance is created only the first time the field is seen.
          if (assetHeader_ == null) {
            AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
          }
          input.ReadMessage(AssetHeader);
          break;
        }
        case 18: {
          // A later occurrence of the name overwrites an earlier one.
          ObjectName = input.ReadString();
          break;
        }
        case 26: {
          if (vertexAttributes_ == null) {
            VertexAttributes = new global::CyveZo.Protobuf.VertexAttributes();
          }
          input.ReadMessage(VertexAttributes);
          break;
        }
        case 34: {
          // Each occurrence appends one element, so the list keeps wire order.
          blendShapes_.AddEntriesFrom(input, _repeated_blendShapes_codec);
          break;
        }
        case 42: {
          submeshes_.AddEntriesFrom(input, _repeated_submeshes_codec);
          break;
        }
        case 50: {
          skinningBones_.AddEntriesFrom(input, _repeated_skinningBones_codec);
          break;
        }
        case 58: {
          if (bounds_ == null) {
            Bounds = new global::CyveZo.Protobuf.Bounds();
          }
          input.ReadMessage(Bounds);
          break;
        }
        case 66: {
          if (rawVertexAttributes_ == null) {
            RawVertexAttributes = new global::CyveZo.Protobuf.RawVertexAttributes();
          }
          input.ReadMessage(RawVertexAttributes);
          break;
        }
        case 74: {
          rawBlendShape_.AddEntriesFrom(input, _repeated_rawBlendShape_codec);
          break;
        }
        case 82: {
          rawSubmesh_.AddEntriesFrom(input, _repeated_rawSubmesh_codec);
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
