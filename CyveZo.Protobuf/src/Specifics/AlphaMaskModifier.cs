/*
 * Defines a message that pairs a string image id with an optional Rect area, and the static holder
 * that registers it with the protobuf reflection system. The holder's static constructor decodes
 * the embedded descriptor, links it to the Rect descriptor it imports, and binds the
 * AlphaMaskModifier type and its parser to it, so the message's Descriptor property depends on
 * that constructor having run. WriteTo and CalculateSize must agree field by field on what gets
 * emitted. The two MergeFrom overloads either combine another instance or parse wire data. Fields
 * the parser does not recognize are kept in _unknownFields and written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/texture/alpha_mask_modifier.proto</summary>
  public static partial class AlphaMaskModifierReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/texture/alpha_mask_modifier.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor below; the runtime runs that constructor before the
    /// first read of Descriptor, so the getter never sees it unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static AlphaMaskModifierReflection() {
      // The string pieces are joined and then base64-decoded into the serialized descriptor for
      // the file, which is handed whole to FromGeneratedCode.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjJzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvYWxwaGFfbWFza19tb2RpZmll",
            "ci5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaFXByaW1pdGl2ZXMvcmVj",
            "dC5wcm90byJQChFBbHBoYU1hc2tNb2RpZmllchIbChNhbHBoYV9tYXNrX2lt",
            "YWdlX2lkGAEgASgJEh4KBGFyZWEYAiABKAsyEC52cm9pZF9jb3JlLlJlY3RC",
            "HKoCGUN5dmVaby5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // The dependency array must list the descriptor of every imported file; reading
      // RectReflection.Descriptor forces that class to initialize first. The property-name array
      // must follow the field order in the descriptor, because reflection matches names to fields
      // by position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.RectReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.AlphaMaskModifier), global::CyveZo.Protobuf.Specifics.AlphaMaskModifier.Parser, new[]{ "AlphaMaskImageId", "Area" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class AlphaMaskModifier : pb::IMessage<AlphaMaskModifier>
  {
    /// <summary>
    /// One shared parser for all callers; it builds each instance through the parameterless
    /// constructor and then fills it from the input.
    /// </summary>
    private static readonly pb::MessageParser<AlphaMaskModifier> _parser = new pb::MessageParser<AlphaMaskModifier>(() => new AlphaMaskModifier());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, which is why every method below
    /// checks it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AlphaMaskModifier> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches this message's position in the file's message list, the same slot its type
      // info takes in the static constructor above.
      get { return global::CyveZo.Protobuf.Specifics.AlphaMaskModifierReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AlphaMaskModifier() {
      // OnConstruction is a partial hook; when no other part of the class implements it, C#
      // removes the call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AlphaMaskModifier(AlphaMaskModifier other) : this() {
      // Strings are immutable, so sharing the reference is enough. The Rect is cloned so that
      // later edits to the copy's area cannot reach the source.
      alphaMaskImageId_ = other.alphaMaskImageId_;
      area_ = other.area_ != null ? other.area_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AlphaMaskModifier Clone() {
      return new AlphaMaskModifier(this);
    }

    /// <summary>Field number for the "alpha_mask_image_id" field.</summary>
    public const int AlphaMaskImageIdFieldNumber = 1;
    private string alphaMaskImageId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AlphaMaskImageId {
      get { return alphaMaskImageId_; }
      set {
        // Null is rejected by the check. The empty string is the default and means "not set", so
        // it is never written to the wire.
        alphaMaskImageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "area" field.</summary>
    public const int AreaFieldNumber = 2;
    private global::CyveZo.Protobuf.Rect area_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Rect Area {
      get { return area_; }
      set {
        // Null is accepted and clears the field. A non-null value is stored by reference, so the
        // caller still shares that Rect.
        area_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AlphaMaskModifier);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AlphaMaskModifier other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (AlphaMaskImageId != other.AlphaMaskImageId) return false;
      // object.Equals handles one or both sides being null before it calls Rect's own Equals.
      if (!object.Equals(Area, other.Area)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Fields left at their default are skipped, so an empty message hashes to 1. Two instances
      // that are equal therefore also hash the same.
      if (AlphaMaskImageId.Length != 0) hash ^= AlphaMaskImageId.GetHashCode();
      if (area_ != null) hash ^= Area.GetHashCode();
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
      if (AlphaMaskImageId.Length != 0) {
        // 10 is the tag for field 1 with wire type 2 (length-delimited): (1 << 3) | 2.
        output.WriteRawTag(10);
        output.WriteString(AlphaMaskImageId);
      }
      if (area_ != null) {
        // 18 is field 2 with wire type 2: (2 << 3) | 2. The Rect is written with a length prefix
        // in front of its bytes.
        output.WriteRawTag(18);
        output.WriteMessage(Area);
      }
      if (_unknownFields != null) {
        // Unknown fields go out after the known ones, so data this type does not understand
        // survives a read-and-write round trip.
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (AlphaMaskImageId.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes. For example, the id "abc" costs
        // 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlphaMaskImageId);
      }
      if (area_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Area);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AlphaMaskModifier other) {
      if (other == null) {
        return;
      }
      // Only a non-empty id overwrites, so merging can never reset this field back to empty.
      if (other.AlphaMaskImageId.Length != 0) {
        AlphaMaskImageId = other.AlphaMaskImageId;
      }
      if (other.area_ != null) {
        // An empty Rect is created first so that the other message's area is merged field by field
        // into it rather than replacing it.
        if (area_ == null) {
          Area = new global::CyveZo.Protobuf.Rect();
        }
        Area.MergeFrom(other.Area);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type, and 4 marks the end of a group. Returning
      // here hands control back to the caller that is reading that group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below, including a known field number sent with an unexpected
            // wire type, is stored rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If the tag appears more than once, the last string read wins.
            AlphaMaskImageId = input.ReadString();
            break;
          }
          case 18: {
            // Repeated occurrences of the area are merged into the same Rect instance instead of
            // replacing it.
            if (area_ == null) {
              Area = new global::CyveZo.Protobuf.Rect();
            }
            input.ReadMessage(Area);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
