/*
 * Defines a protobuf message that bundles up to five nested parameter messages and an obsolete
 * string material id held in a one-member oneof. Values enter through the property setters, the
 * copy constructor, MergeFrom from another instance, or MergeFrom from a CodedInputStream. They
 * leave through WriteTo, whose byte count CalculateSize must predict exactly. Both walk the fields
 * in field-number order and append unrecognised fields last. Equals and GetHashCode cover the same
 * fields, including the oneof case and the preserved unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {
  #region Messages
  public sealed partial class ProceduralHairGroupParameterSet : pb::IMessage<ProceduralHairGroupParameterSet> {
    /// <summary>
    /// A single parser is shared by all callers; its factory delegate supplies the empty instance
    /// that parsing fills in.
    /// </summary>
    private static readonly pb::MessageParser<ProceduralHairGroupParameterSet> _parser = new pb::MessageParser<ProceduralHairGroupParameterSet>(() => new ProceduralHairGroupParameterSet());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not recognise. It stays null until
    /// one appears, and WriteTo re-emits it, so such data survives a parse and write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProceduralHairGroupParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this type to the first message type listed in the
      // ProceduralHairGroupParameterSetReflection file descriptor.
      get { return global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroupParameterSet() {
      // OnConstruction is a partial method; under C# rules, if no declaration implements it, the
      // call is not made at all.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroupParameterSet(ProceduralHairGroupParameterSet other) : this() {
      // This is a deep copy: each non-null sub-message is cloned, so later edits to the copy never
      // reach other, and a null field stays null.
      textureParameterSet_ = other.textureParameterSet_ != null ? other.textureParameterSet_.Clone() : null;
      hairParameterSet_ = other.hairParameterSet_ != null ? other.hairParameterSet_.Clone() : null;
      guideParameterSet_ = other.guideParameterSet_ != null ? other.guideParameterSet_.Clone() : null;
      proceduralFormParameterSet_ = other.proceduralFormParameterSet_ != null ? other.proceduralFormParameterSet_.Clone() : null;
      hairMaterialReference_ = other.hairMaterialReference_ != null ? other.hairMaterialReference_.Clone() : null;
      // The material id is copied only when other has it set, so an unset oneof stays None in the
      // copy instead of becoming an explicitly set empty string. The string itself may be shared
      // because .NET strings are immutable.
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }

      // The unknown fields are copied as well, so the copy writes out the same unrecognised data
      // as other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroupParameterSet Clone() {
      return new ProceduralHairGroupParameterSet(this);
    }

    /// <summary>Field number for the "material_id" field.</summary>
    public const int MaterialIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.ObsoleteAttribute]
    public string MaterialId {
      // While the case is None this returns "" rather than null, so the getter alone cannot tell
      // unset from set-to-empty; OptionalMaterialIdCase can.
      get { return optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId ? (string) optionalMaterialId_ : ""; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so ClearOptionalMaterialId is the
        // only way back to unset. Assigning any string, even "", sets the case and makes WriteTo
        // emit field 1.
        optionalMaterialId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.MaterialId;
      }
    }

    /// <summary>Field number for the "texture_parameter_set" field.</summary>
    public const int TextureParameterSetFieldNumber = 2;
    /// <summary>
    /// Null means absent: WriteTo, CalculateSize and GetHashCode skip it, and parsing creates it on
    /// the first tag 18.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet textureParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet TextureParameterSet {
      get { return textureParameterSet_; }
      // The setter stores the given instance itself, with no copy, so the caller and this message
      // share it.
      set {
        textureParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_parameter_set" field.</summary>
    public const int HairParameterSetFieldNumber = 3;
    /// <summary>
    /// Same presence rule as the texture set: null is absent, and parsing creates it on tag 26.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSet hairParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSet HairParameterSet {
      get { return hairParameterSet_; }
      set {
        hairParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "guide_parameter_set" field.</summary>
    public const int GuideParameterSetFieldNumber = 4;
    /// <summary>
    /// Null is absent; parsing creates it on tag 34.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.GuideParameterSet guideParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.GuideParameterSet GuideParameterSet {
      get { return guideParameterSet_; }
      set {
        guideParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "procedural_form_parameter_set" field.</summary>
    public const int ProceduralFormParameterSetFieldNumber = 5;
    /// <summary>
    /// Null is absent; parsing creates it on tag 42.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSet proceduralFormParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSet ProceduralFormParameterSet {
      get { return proceduralFormParameterSet_; }
      set {
        proceduralFormParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_material_reference" field.</summary>
    public const int HairMaterialReferenceFieldNumber = 6;
    /// <summary>
    /// Here the material reference is a plain field, not a oneof member as in
    /// ProceduralHairParameterSet, so presence is simply non-null and parsing creates it on tag 50.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.HairMaterialReference hairMaterialReference_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairMaterialReference HairMaterialReference {
      get { return hairMaterialReference_; }
      set {
        hairMaterialReference_ = value;
      }
    }

    /// <summary>
    /// Storage for the oneof value, typed as object. It is meaningful only while
    /// optionalMaterialIdCase_ is MaterialId.
    /// </summary>
    private object optionalMaterialId_;
    /// <summary>Enum of possible cases for the "OptionalMaterialId" oneof.</summary>
    public enum OptionalMaterialIdOneofCase {
      None = 0,
      /// <summary>
      /// Case values equal the protobuf field number, 1 for material_id.
      /// </summary>
      MaterialId = 1,
    }
    private OptionalMaterialIdOneofCase optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalMaterialIdOneofCase OptionalMaterialIdCase {
      get { return optionalMaterialIdCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOptionalMaterialId() {
      // Resetting both the case and the storage makes the getter return "" and WriteTo skip field
      // 1.
      optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.None;
      optionalMaterialId_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ProceduralHairGroupParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProceduralHairGroupParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // This compares getter output, so unset and set-to-empty both yield "" and pass this check.
      // Example: a with MaterialId = "" and b with nothing set get through here but fail the case
      // comparison further down.
      if (MaterialId != other.MaterialId) return false;
      // object.Equals tolerates null on either side and otherwise uses the sub-message's own
      // Equals, so comparison is by value and recursive.
      if (!object.Equals(TextureParameterSet, other.TextureParameterSet)) return false;
      if (!object.Equals(HairParameterSet, other.HairParameterSet)) return false;
      if (!object.Equals(GuideParameterSet, other.GuideParameterSet)) return false;
      if (!object.Equals(ProceduralFormParameterSet, other.ProceduralFormParameterSet)) return false;
      if (!object.Equals(HairMaterialReference, other.HairMaterialReference)) return false;
      if (OptionalMaterialIdCase != other.OptionalMaterialIdCase) return false;
      // Unknown fields count too, so two messages that differ only in unrecognised wire data are
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hashes of present fields together with the oneof case as an int, starting from 1.
      // Example: with only MaterialId set, hash = 1 ^ MaterialId.GetHashCode() ^ 1, which equals
      // MaterialId.GetHashCode().
      int hash = 1;
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) hash ^= MaterialId.GetHashCode();
      if (textureParameterSet_ != null) hash ^= TextureParameterSet.GetHashCode();
      if (hairParameterSet_ != null) hash ^= HairParameterSet.GetHashCode();
      if (guideParameterSet_ != null) hash ^= GuideParameterSet.GetHashCode();
      if (proceduralFormParameterSet_ != null) hash ^= ProceduralFormParameterSet.GetHashCode();
      if (hairMaterialReference_ != null) hash ^= HairMaterialReference.GetHashCode();
      hash ^= (int) optionalMaterialIdCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON diagnostic form from JsonFormatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) {
        // Each tag byte is (field number << 3) | 2, the length-delimited wire type: field 1 gives
        // 10, field 2 gives 18, up to field 6 giving 50. Every one fits in a single byte, which is
        // why CalculateSize adds 1 per field.
        output.WriteRawTag(10);
        output.WriteString(MaterialId);
      }
      if (textureParameterSet_ != null) {
        output.WriteRawTag(18);
        // WriteMessage writes the sub-message's length prefix and then its bytes.
        output.WriteMessage(TextureParameterSet);
      }
      if (hairParameterSet_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(HairParameterSet);
      }
      if (guideParameterSet_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(GuideParameterSet);
      }
      if (proceduralFormParameterSet_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(ProceduralFormParameterSet);
      }
      if (hairMaterialReference_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(HairMaterialReference);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, after all known fields.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // This must agree with WriteTo field by field. Example: MaterialId "abc" adds 1 tag byte
      // plus ComputeStringSize, which is 1 length byte and 3 UTF-8 bytes, for a total of 5.
      int size = 0;
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MaterialId);
      }
      if (textureParameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TextureParameterSet);
      }
      if (hairParameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HairParameterSet);
      }
      if (guideParameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GuideParameterSet);
      }
      if (proceduralFormParameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ProceduralFormParameterSet);
      }
      if (hairMaterialReference_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HairMaterialReference);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProceduralHairGroupParameterSet other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Sub-messages are merged recursively rather than replaced: a missing local one is first
      // created empty, then other's content is merged into it. A null field in other leaves the
      // local value alone.
      if (other.textureParameterSet_ != null) {
        if (textureParameterSet_ == null) {
          textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet();
        }
        TextureParameterSet.MergeFrom(other.TextureParameterSet);
      }
      if (other.hairParameterSet_ != null) {
        if (hairParameterSet_ == null) {
          hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSet();
        }
        HairParameterSet.MergeFrom(other.HairParameterSet);
      }
      if (other.guideParameterSet_ != null) {
        if (guideParameterSet_ == null) {
          guideParameterSet_ = new global::CyveZo.Protobuf.Specifics.GuideParameterSet();
        }
        GuideParameterSet.MergeFrom(other.GuideParameterSet);
      }
      if (other.proceduralFormParameterSet_ != null) {
        if (proceduralFormParameterSet_ == null) {
          proceduralFormParameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSet();
        }
        ProceduralFormParameterSet.MergeFrom(other.ProceduralFormParameterSet);
      }
      if (other.hairMaterialReference_ != null) {
        if (hairMaterialReference_ == null) {
          hairMaterialReference_ = new global::CyveZo.Protobuf.Specifics.HairMaterialReference();
        }
        HairMaterialReference.MergeFrom(other.HairMaterialReference);
      }
      // The material id is overwritten only when other has it set; otherwise the local value and
      // case are kept.
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }

      // Combines both unknown-field sets, so unrecognised data from either side survives.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // sub-message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any unlisted tag is preserved rather than rejected, including a known field number
          // arriving with another wire type (for example tag 8, field 1 as a varint).
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // If tag 10 appears more than once, each occurrence overwrites the previous one, so the
          // last one wins.
          MaterialId = input.ReadString();
          break;
        }
        case 18: {
          // An existing instance is reused, so a repeated tag 18 merges into it instead of
          // replacing it.
          if (textureParameterSet_ == null) {
            textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet();
          }
          input.ReadMessage(textureParameterSet_);
          break;
        }
        case 26: {
          // Same reuse rule for tag 26.
          if (hairParameterSet_ == null) {
            hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSet();
          }
          input.ReadMessage(hairParameterSet_);
          break;
        }
        case 34: {
          // Same reuse rule for tag 34.
          if (guideParameterSet_ == null) {
            guideParameterSet_ = new global::CyveZo.Protobuf.Specifics.GuideParameterSet();
          }
          input.ReadMessage(guideParameterSet_);
          break;
        }
        case 42: {
          // Same reuse rule for tag 42.
          if (proceduralFormParameterSet_ == null) {
            proceduralFormParameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSet();
          }
          input.ReadMessage(proceduralFormParameterSet_);
          break;
        }
        case 50: {
          // Same reuse rule for tag 50.
          if (hairMaterialReference_ == null) {
            hairMaterialReference_ = new global::CyveZo.Protobuf.Specifics.HairMaterialReference();
          }
          input.ReadMessage(hairMaterialReference_);
          break;
        }
      }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
