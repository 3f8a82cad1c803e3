/*
 * Defines two protobuf messages and the reflection holder that registers them. ShaderKeywords
 * wraps a repeated list of strings, and ShaderKeywordsOverride holds an optional ShaderKeywords
 * inside a oneof named override_body. The reflection class's static constructor turns an embedded
 * base64 descriptor into a FileDescriptor once. Each message's static Descriptor property then
 * picks its entry from that file's MessageTypes by position, so the registration array order must
 * match those indexes. Parsing goes through each type's shared Parser into
 * MergeFrom(CodedInputStream). Serialization pairs CalculateSize with WriteTo, and both skip the
 * same unset fields, so the computed length equals the bytes written.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/material/shader_keywords_override.proto</summary>
  public static partial class ShaderKeywordsOverrideReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/material/shader_keywords_override.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first runs the static constructor, so callers never see the field
      // before it is assigned.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ShaderKeywordsOverrideReflection() {
      // The base64 text holds the serialized file descriptor; the bytes are passed to the protobuf
      // library unchanged, which parses them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjhzcGVjaWZpY3MvY29tbW9uL21hdGVyaWFsL3NoYWRlcl9rZXl3b3Jkc19v",
            "dmVycmlkZS5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MiIgoOU2hhZGVy",
            "S2V5d29yZHMSEAoIa2V5d29yZHMYASADKAkiXwoWU2hhZGVyS2V5d29yZHNP",
            "dmVycmlkZRI0CgRib2R5GAEgASgLMiQudnJvaWRfY29yZS5zcGVjaWZpY3Mu",
            "U2hhZGVyS2V5d29yZHNIAEIPCg1vdmVycmlkZV9ib2R5QhyqAhlDeXZlWm8u",
            "UHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // The empty array means this descriptor depends on no other files. The nested type infos are
      // in message order. Index 0 binds ShaderKeywords and its Keywords property. Index 1 binds
      // ShaderKeywordsOverride, with property Body and the oneof OverrideBody. The Descriptor
      // getters below rely on these positions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ShaderKeywords), global::CyveZo.Protobuf.Specifics.ShaderKeywords.Parser, new[]{ "Keywords" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverride), global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverride.Parser, new[]{ "Body" }, new[]{ "OverrideBody" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShaderKeywords : pb::IMessage<ShaderKeywords>
  {
    /// <summary>
    /// One parser instance is shared by all callers; its factory lambda gives each parse a fresh
    /// empty message.
    /// </summary>
    private static readonly pb::MessageParser<ShaderKeywords> _parser = new pb::MessageParser<ShaderKeywords>(() => new ShaderKeywords());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not handle. It stays null until
    /// such a field appears and is carried through clone, merge, equality, hashing and WriteTo, so
    /// unrecognized data survives a parse-and-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ShaderKeywords> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 pairs with the first entry registered in the static constructor.
      get { return global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverrideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShaderKeywords() {
      // OnConstruction is a partial method. If no other part of the class implements it, the call
      // is removed at compile time and the constructor only runs the field initializers.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShaderKeywords(ShaderKeywords other) : this() {
      // The repeated field is cloned so later edits to either message do not show up in the other;
      // the strings are shared, which is harmless because strings are immutable.
      keywords_ = other.keywords_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShaderKeywords Clone() {
      return new ShaderKeywords(this);
    }

    /// <summary>Field number for the "keywords" field.</summary>
    public const int KeywordsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, (1 &lt;&lt; 3) | 2, the length-delimited form used for
    /// each string element.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_keywords_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and created with the instance, so Keywords is never null; callers edit the list in
    /// place rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> keywords_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> Keywords {
      get { return keywords_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ShaderKeywords);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ShaderKeywords other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares element by element, so order matters: ["a","b"] and ["b","a"] are unequal.
      if(!keywords_.Equals(other.keywords_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always folded in, even when the list is empty, because the field can
      // never be null.
      hash ^= keywords_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON rendering for diagnostics; the DebuggerDisplay attribute on the class also
      // shows this text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Every keyword is written as its own tag-10 record, in list order; an empty list writes
      // nothing.
      keywords_.WriteTo(output, _repeated_keywords_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // For ["ab"] this is 1 tag byte + 1 length byte + 2 bytes = 4.
      size += keywords_.CalculateSize(_repeated_keywords_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ShaderKeywords other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Appends rather than replaces, so merging ["b"] into ["a"] gives ["a","b"], and duplicates
      // are kept.
      keywords_.Add(other.keywords_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // nested message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 in the low three bits marks an end-group tag; returning here hands control
      // back to whatever is reading the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed below is kept as an unknown field instead of being dropped,
            // including field 1 with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each tag-10 record adds one element. Parsing into a message that already has
            // keywords therefore appends to them.
            keywords_.AddEntriesFrom(input, _repeated_keywords_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShaderKeywordsOverride : pb::IMessage<ShaderKeywordsOverride>
  {
    private static readonly pb::MessageParser<ShaderKeywordsOverride> _parser = new pb::MessageParser<ShaderKeywordsOverride>(() => new ShaderKeywordsOverride());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ShaderKeywordsOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 pairs with the second entry registered in the static constructor.
      get { return global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverrideReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShaderKeywordsOverride() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShaderKeywordsOverride(ShaderKeywordsOverride other) : this() {
      // Only the active case is copied. When the source has no case set, the new instance keeps
      // its default of None. Body is deep-cloned so the two messages do not share one keyword
      // list.
      switch (other.OverrideBodyCase) {
        case OverrideBodyOneofCase.Body:
          Body = other.Body.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShaderKeywordsOverride Clone() {
      return new ShaderKeywordsOverride(this);
    }

    /// <summary>Field number for the "body" field.</summary>
    public const int BodyFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ShaderKeywords Body {
      // Returns null unless the oneof currently holds Body, so the stored object is never exposed
      // under the wrong case.
      get { return overrideBodyCase_ == OverrideBodyOneofCase.Body ? (global::CyveZo.Protobuf.Specifics.ShaderKeywords) overrideBody_ : null; }
      set {
        overrideBody_ = value;
        // Assigning null clears the oneof to None; any non-null value selects the Body case.
        overrideBodyCase_ = value == null ? OverrideBodyOneofCase.None : OverrideBodyOneofCase.Body;
      }
    }

    /// <summary>
    /// Storage shared by every member of the oneof, typed as object and cast on read according to
    /// overrideBodyCase_.
    /// </summary>
    private object overrideBody_;
    /// <summary>Enum of possible cases for the "override_body" oneof.</summary>
    public enum OverrideBodyOneofCase {
      None = 0,
      Body = 1,
    }
    /// <summary>
    /// Must change together with overrideBody_; the Body setter and ClearOverrideBody keep the two
    /// fields in step.
    /// </summary>
    private OverrideBodyOneofCase overrideBodyCase_ = OverrideBodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideBodyOneofCase OverrideBodyCase {
      get { return overrideBodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOverrideBody() {
      overrideBodyCase_ = OverrideBodyOneofCase.None;
      overrideBody_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ShaderKeywordsOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ShaderKeywordsOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Body reads as null when no case is set, so two messages without a body pass this check. A
      // message with an empty but set Body differs from one with none, because object.Equals of a
      // value and null is false.
      if (!object.Equals(Body, other.Body)) return false;
      if (OverrideBodyCase != other.OverrideBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The case number is also mixed in: None adds 0, Body adds 1.
      if (overrideBodyCase_ == OverrideBodyOneofCase.Body) hash ^= Body.GetHashCode();
      hash ^= (int) overrideBodyCase_;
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
      // A set but empty Body is still written, as tag 10 followed by a zero length, so a reader
      // sees the case as set. Presence here depends on the case, not on content.
      if (overrideBodyCase_ == OverrideBodyOneofCase.Body) {
        output.WriteRawTag(10);
        output.WriteMessage(Body);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (overrideBodyCase_ == OverrideBodyOneofCase.Body) {
        // One tag byte plus the nested size with its length prefix, so an empty Body costs 1 + 1 +
        // 0 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Body);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ShaderKeywordsOverride other) {
      if (other == null) {
        return;
      }
      // A set Body in the source is merged field by field into any existing Body, so keyword lists
      // from both are concatenated. An unset source leaves this message's case untouched.
      switch (other.OverrideBodyCase) {
        case OverrideBodyOneofCase.Body:
          if (Body == null) {
            Body = new global::CyveZo.Protobuf.Specifics.ShaderKeywords();
          }
          Body.MergeFrom(other.Body);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A fresh builder is seeded with the current Body before reading. As a result, several
            // tag-10 records for the oneof merge together and later ones do not replace earlier
            // ones.
            global::CyveZo.Protobuf.Specifics.ShaderKeywords subBuilder = new global::CyveZo.Protobuf.Specifics.ShaderKeywords();
            if (overrideBodyCase_ == OverrideBodyOneofCase.Body) {
              subBuilder.MergeFrom(Body);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter is what switches the case to Body.
            Body = subBuilder;
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
