/*
 * Defines a texture resource message with a key, a localized name, an object name and a body that
 * holds either a static texture or a matcap texture, never both. The body is one object field
 * tagged by bodyCase_, and the StaticTexture and MatcapTexture properties read or replace it by
 * checking that tag. Descriptor reads the message type from GlobalResourceTextureReflection.
 * WriteTo and CalculateSize must agree on what is emitted, and the MergeFrom overloads fill the
 * message from another instance or from a stream read through Parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

#region Messages
/// <summary>
/// グローバルリソーステクスチャ
/// </summary>
public sealed class GlobalResourceTexture : pb::IMessage<GlobalResourceTexture> {
  private static readonly pb::MessageParser<GlobalResourceTexture> _parser = new pb::MessageParser<GlobalResourceTexture>(() => new GlobalResourceTexture());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GlobalResourceTexture> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.GlobalResourceTextureReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GlobalResourceTexture() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GlobalResourceTexture(GlobalResourceTexture other) : this() {
    key_ = other.key_;
    // Name is cloned when present so the copy owns its own LocalizedString; a null Name stays
    // null, meaning unset.
    Name = other.name_ != null ? other.Name.Clone() : null;
    objectName_ = other.objectName_;
    // Only the active body case is cloned; with BodyCase None the copy keeps an empty body.
    switch (other.BodyCase) {
      case BodyOneofCase.StaticTexture:
        StaticTexture = other.StaticTexture.Clone();
        break;
      case BodyOneofCase.MatcapTexture:
        MatcapTexture = other.MatcapTexture.Clone();
        break;
    }

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GlobalResourceTexture Clone() {
    return new GlobalResourceTexture(this);
  }

  /// <summary>Field number for the "key" field.</summary>
  public const int KeyFieldNumber = 1;
  private string key_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Key {
    get { return key_; }
    set {
      key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 2;
  /// <summary>
  /// Null means the name is unset; unlike the string fields, null is accepted here and keeps the
  /// field off the wire.
  /// </summary>
  private global::CyveZo.Protobuf.LocalizedString name_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.LocalizedString Name {
    get { return name_; }
    set {
      name_ = value;
    }
  }

  /// <summary>Field number for the "objectName" field.</summary>
  public const int ObjectNameFieldNumber = 3;
  private string objectName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ObjectName {
    get { return objectName_; }
    set {
      objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "static_texture" field.</summary>
  public const int StaticTextureFieldNumber = 4;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.GlobalResourceStaticTexture StaticTexture {
    // Returns null unless the body currently holds a static texture, so reading this while a
    // matcap is set gives null.
    get { return bodyCase_ == BodyOneofCase.StaticTexture ? (global::CyveZo.Protobuf.GlobalResourceStaticTexture) body_ : null; }
    set {
      body_ = value;
      // Assigning a texture replaces any matcap already in the body; assigning null clears the
      // body whatever case it held, a matcap included.
      bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.StaticTexture;
    }
  }

  /// <summary>Field number for the "matcap_texture" field.</summary>
  public const int MatcapTextureFieldNumber = 5;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.GlobalResourceMatcapTexture MatcapTexture {
    get { return bodyCase_ == BodyOneofCase.MatcapTexture ? (global::CyveZo.Protobuf.GlobalResourceMatcapTexture) body_ : null; }
    set {
      // Mirrors StaticTexture: a value replaces any static texture, and null clears the body.
      body_ = value;
      bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.MatcapTexture;
    }
  }

  /// <summary>
  /// Holds whichever body message is set; its type is known only from bodyCase_, which each setter
  /// and ClearBody update together with it.
  /// </summary>
  private object body_;
  /// <summary>Enum of possible cases for the "body" oneof.</summary>
  public enum BodyOneofCase {
    /// <summary>
    /// Case values equal the field numbers of the two body fields, and None means no body.
    /// </summary>
    None = 0,
    StaticTexture = 4,
    MatcapTexture = 5,
  }
  private BodyOneofCase bodyCase_ = BodyOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BodyOneofCase BodyCase {
    get { return bodyCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearBody() {
    bodyCase_ = BodyOneofCase.None;
    body_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GlobalResourceTexture);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GlobalResourceTexture other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Key != other.Key) return false;
    if (!object.Equals(Name, other.Name)) return false;
    if (ObjectName != other.ObjectName) return false;
    // A static body and a matcap body differ here because the getter for the inactive case returns
    // null.
    if (!object.Equals(StaticTexture, other.StaticTexture)) return false;
    if (!object.Equals(MatcapTexture, other.MatcapTexture)) return false;
    if (BodyCase != other.BodyCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Key.Length != 0) hash ^= Key.GetHashCode();
    if (name_ != null) hash ^= Name.GetHashCode();
    if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
    // Only the active body is hashed, and the case number is mixed in too; a static body XORs in
    // its hash and then 4.
    if (bodyCase_ == BodyOneofCase.StaticTexture) hash ^= StaticTexture.GetHashCode();
    if (bodyCase_ == BodyOneofCase.MatcapTexture) hash ^= MatcapTexture.GetHashCode();
    hash ^= (int) bodyCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Key.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (1 * 8 + 2); the body tags follow the same rule, 34 for
      // field 4 and 42 for field 5.
      output.WriteRawTag(10);
      output.WriteString(Key);
    }
    if (name_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Name);
    }
    if (ObjectName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(ObjectName);
    }
    if (bodyCase_ == BodyOneofCase.StaticTexture) {
      output.WriteRawTag(34);
      output.WriteMessage(StaticTexture);
    }
    if (bodyCase_ == BodyOneofCase.MatcapTexture) {
      output.WriteRawTag(42);
      output.WriteMessage(MatcapTexture);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Key.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
    }
    if (name_ != null) {
      // ComputeMessageSize counts the nested length prefix plus the message bytes; the 1 is the
      // tag byte, and every tag here is below 128, so one byte is enough.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
    }
    if (ObjectName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
    }
    if (bodyCase_ == BodyOneofCase.StaticTexture) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(StaticTexture);
    }
    if (bodyCase_ == BodyOneofCase.MatcapTexture) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MatcapTexture);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GlobalResourceTexture other) {
    if (other == null) {
      return;
    }
    if (other.Key.Length != 0) {
      Key = other.Key;
    }
    if (other.name_ != null) {
      // The name is merged field by field into the existing one, which is created first if absent,
      // rather than replaced.
      if (name_ == null) {
        Name = new global::CyveZo.Protobuf.LocalizedString();
      }
      Name.MergeFrom(other.Name);
    }
    if (other.ObjectName.Length != 0) {
      ObjectName = other.ObjectName;
    }
    // If other has a static body while this one holds a matcap, the StaticTexture getter returns
    // null, so a new static texture is created and the matcap is dropped; a matching case merges
    // into the existing body.
    switch (other.BodyCase) {
      case BodyOneofCase.StaticTexture:
        if (StaticTexture == null) {
          StaticTexture = new global::CyveZo.Protobuf.GlobalResourceStaticTexture();
        }
        StaticTexture.MergeFrom(other.StaticTexture);
        break;
      case BodyOneofCase.MatcapTexture:
        if (MatcapTexture == null) {
          MatcapTexture = new global::CyveZo.Protobuf.GlobalResourceMatcapTexture();
        }
        MatcapTexture.MergeFrom(other.MatcapTexture);
        break;
    }

    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads tags until zero, the end of input or of the enclosing message; for string fields, the
    // last value read wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unknown tags are kept in _unknownFields and are written back by WriteTo after the
          // known fields.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          Key = input.ReadString();
          break;
        }
        case 18: {
          // A second name field is read into the existing instance, so it merges with the earlier
          // one.
          if (name_ == null) {
            Name = new global::CyveZo.Protobuf.LocalizedString();
          }
          input.ReadMessage(Name);
          break;
        }
        case 26: {
          ObjectName = input.ReadString();
          break;
        }
        case 34: {
          // The body is read into a new builder that is seeded from the current static texture
          // only when that case is active, so a repeated static field merges while one following a
          // matcap replaces it; assigning the builder sets bodyCase_.
          global::CyveZo.Protobuf.GlobalResourceStaticTexture subBuilder = new global::CyveZo.Protobuf.GlobalResourceStaticTexture();
          if (bodyCase_ == BodyOneofCase.StaticTexture) {
            subBuilder.MergeFrom(StaticTexture);
          }
          input.ReadMessage(subBuilder);
          StaticTexture = subBuilder;
          break;
        }
        case 42: {
          // Same as the static case: it merges with an earlier matcap body and replaces a static
          // one.
          global::CyveZo.Protobuf.GlobalResourceMatcapTexture subBuilder = new global::CyveZo.Protobuf.GlobalResourceMatcapTexture();
          if (bodyCase_ == BodyOneofCase.MatcapTexture) {
            subBuilder.MergeFrom(MatcapTexture);
          }
          input.ReadMessage(subBuilder);
          MatcapTexture = subBuilder;
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
