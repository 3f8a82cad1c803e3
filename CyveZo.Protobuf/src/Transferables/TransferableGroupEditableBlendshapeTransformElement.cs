/*
 * Defines a message for one editable blend-shape transform element: a key string, an optional
 * localized display name and a shown-inverted flag. Alongside it is the reflection class that
 * builds the message's descriptor from embedded bytes and the localized-string descriptor it
 * depends on. The message parses by wire tag, writes and sizes only non-default fields, and merges
 * by overwriting set scalars and merging into the name submessage. Fields it does not recognize
 * are kept and emitted again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace CyveZo.Protobuf.Transferables {

  #region Reflection
  /// <summary>
  /// Exposes the file-level descriptor for the blend-shape transform element message; its name is
  /// spelled with a lowercase s, while the message class uses BlendShape.
  /// </summary>
  public static class TransferableGroupEditableBlendshapeTransformElementReflection {

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before Descriptor is first read, and decodes the joined Base64 chunks into the
    /// descriptor bytes.
    /// </summary>
    static TransferableGroupEditableBlendshapeTransformElementReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cl90cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfYmxlbmRzaGFwZV90cmFuc2Zvcm1fZWxlbWVu",
            "dC5wcm90bxIYdnJvaWRfY29yZS50cmFuc2ZlcmFibGVzGiFwcmltaXRpdmVz",
            "L2xvY2FsaXplZF9zdHJpbmcucHJvdG8ihQEKM1RyYW5zZmVyYWJsZUdyb3Vw",
            "RWRpdGFibGVCbGVuZFNoYXBlVHJhbnNmb3JtRWxlbWVudBILCgNrZXkYASAB",
            "KAkSKQoEbmFtZRgCIAEoCzIbLnZyb2lkX2NvcmUuTG9jYWxpemVkU3RyaW5n",
            "EhYKDnNob3duX2ludmVydGVkGAMgASgIQiOqAiBWUm9pZENvcmUuUHJvdG9i",
            "dWYuVHJhbnNmZXJhYmxlc2IGcHJvdG8z"));
      // A single dependency, the localized-string file, is passed, and the names array lists Key,
      // Name and ShownInverted in field order; reordering it would bind properties to the wrong
      // fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement.Parser, new[]{ "Key", "Name", "ShownInverted" }, null, null, null)
          }));
    }
  }
  #endregion

  #region Messages
  public sealed partial class TransferableGroupEditableBlendShapeTransformElement : pb::IMessage<TransferableGroupEditableBlendShapeTransformElement> {
    /// <summary>
    /// Shared parser; each parse starts from a new empty element and fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableBlendShapeTransformElement> _parser = new pb::MessageParser<TransferableGroupEditableBlendShapeTransformElement>(() => new TransferableGroupEditableBlendShapeTransformElement());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableBlendShapeTransformElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this message to the first message type in its reflection class's descriptor.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendshapeTransformElementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBlendShapeTransformElement() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBlendShapeTransformElement(TransferableGroupEditableBlendShapeTransformElement other) : this() {
      // The localized name is cloned so the copy can be edited independently; key and flag are
      // copied directly, and a null name stays null.
      key_ = other.key_;
      Name = other.name_ != null ? other.Name.Clone() : null;
      shownInverted_ = other.shownInverted_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBlendShapeTransformElement Clone() {
      return new TransferableGroupEditableBlendShapeTransformElement(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, and the setter rejects null; the empty string counts as unset
    /// and is neither written nor hashed.
    /// </summary>
    private string key_ = ""; // default to "".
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
    /// Null means no name; the setter accepts null, and the field is then omitted on write.
    /// </summary>
    private global::CyveZo.Protobuf.LocalizedString name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.LocalizedString Name {
      get { return name_; }
      set {
        name_ = value;
      }
    }

    /// <summary>Field number for the "shown_inverted" field.</summary>
    public const int ShownInvertedFieldNumber = 3;
    /// <summary>
    /// The default false counts as unset, so only true is ever written to the wire.
    /// </summary>
    private bool shownInverted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ShownInverted {
      get { return shownInverted_; }
      set {
        shownInverted_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEditableBlendShapeTransformElement);
    }
    

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableBlendShapeTransformElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The name is compared through object.Equals, so two missing names are equal while a missing
      // name against a present one is not.
      if (Key != other.Key) return false;
      if (!object.Equals(Name, other.Name)) return false;
      if (ShownInverted != other.ShownInverted) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      // Because false is skipped, only true contributes to the hash; the seed of 1 and XOR follow
      // the same pattern as the other fields.
      if (ShownInverted != false) hash ^= ShownInverted.GetHashCode();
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
      // Key uses tag 10 (field 1, length-delimited), name uses 18 (field 2, length-delimited) and
      // the flag uses 24 (field 3, varint, 3<<3|0 = 24).
      if (Key.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (name_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Name);
      }
      if (ShownInverted != false) {
        output.WriteRawTag(24);
        output.WriteBool(ShownInverted);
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
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
      }
      // A true bool costs one tag byte plus a one-byte varint, hence the fixed 1 + 1.
      if (ShownInverted != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableBlendShapeTransformElement other) {
      // A null source leaves this element unchanged.
      if (other == null) {
        return;
      }
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      // An existing name is merged into rather than replaced; an empty localized string is created
      // first when none exists.
      if (other.name_ != null) {
        if (name_ == null) {
          Name = new global::CyveZo.Protobuf.LocalizedString();
        }
        Name.MergeFrom(other.Name);
      }
      // A merge cannot turn a set flag back to false, because false in the source is treated as
      // unset and skipped.
      if (other.ShownInverted != false) {
        ShownInverted = other.ShownInverted;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input; any unmatched tag goes to the unknown set so it
      // survives a later write.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Key = input.ReadString();
            break;
          }
          case 18: {
            if (name_ == null) {
              Name = new global::CyveZo.Protobuf.LocalizedString();
            }
            input.ReadMessage(Name);
            break;
          }
          case 24: {
            // A later tag 24 overwrites an earlier one, and ReadBool treats any nonzero varint as
            // true.
            ShownInverted = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion Designer generated code
