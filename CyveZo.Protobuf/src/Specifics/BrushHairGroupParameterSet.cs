/*
 * Holds a brush hair group's parameter set as a protobuf message: a oneof with an optional string
 * material id (field 1), plus four nested message fields (2 to 5) for texture, hair, guide and
 * hair material reference settings. MergeFrom(CodedInputStream) reads the message by dispatching
 * on each wire tag, and keeps any tag it does not recognise in _unknownFields. CalculateSize and
 * WriteTo emit the same fields in field-number order, followed by the unknown ones. Clone,
 * MergeFrom(other), Equals and GetHashCode all walk the same set of fields, so a field added to
 * one of them must be added to all.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  #region Messages
  /// <summary>
  /// A nested message field is null when absent; the material id lives in the shared
  /// optionalMaterialId_ slot, and optionalMaterialIdCase_ says whether that slot holds anything.
  /// </summary>
  public sealed class BrushHairGroupParameterSet : pb::IMessage<BrushHairGroupParameterSet> {
    /// <summary>
    /// One parser is shared by all callers; its factory yields an empty instance, which parsing
    /// then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<BrushHairGroupParameterSet> _parser = new pb::MessageParser<BrushHairGroupParameterSet>(() => new BrushHairGroupParameterSet());
    /// <summary>
    /// Fields read from the stream with tags this type does not handle; null until the first such
    /// field is met, and written back after the known fields so they survive a read-write round
    /// trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BrushHairGroupParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because this message is the first message type in the file descriptor held by
      // BrushHairGroupParameterSetReflection.
      get { return global::CyveZo.Protobuf.Specifics.BrushHairGroupParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGroupParameterSet() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGroupParameterSet(BrushHairGroupParameterSet other) : this() {
      // Deep copy: each present sub-message is cloned, so edits to the copy do not reach the
      // source; absent ones stay null.
      textureParameterSet_ = other.textureParameterSet_ != null ? other.textureParameterSet_.Clone() : null;
      hairParameterSet_ = other.hairParameterSet_ != null ? other.hairParameterSet_.Clone() : null;
      guideParameterSet_ = other.guideParameterSet_ != null ? other.guideParameterSet_.Clone() : null;
      hairMaterialReference_ = other.hairMaterialReference_ != null ? other.hairMaterialReference_.Clone() : null;
      // Only the MaterialId case carries a value; with case None the copy keeps its default case
      // None and a null slot.
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }

      // Unknown fields are copied too, so a clone serialises to the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGroupParameterSet Clone() {
      return new BrushHairGroupParameterSet(this);
    }

    /// <summary>Field number for the "material_id" field.</summary>
    public const int MaterialIdFieldNumber = 1;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MaterialId {
      // Returns an empty string, not null, when the oneof is not set to MaterialId, so callers
      // need OptionalMaterialIdCase to tell an unset id from one set to an empty string.
      get { return optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId ? (string) optionalMaterialId_ : ""; }
      set {
        // Null is rejected with an exception; assigning any string, even an empty one, selects the
        // MaterialId case, so WriteTo will then emit it with tag 10.
        optionalMaterialId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.MaterialId;
      }
    }

    /// <summary>Field number for the "texture_parameter_set" field.</summary>
    public const int TextureParameterSetFieldNumber = 2;
    private global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet textureParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet TextureParameterSet {
      get { return textureParameterSet_; }
      set {
        // No null check here: assigning null marks the field as absent, so WriteTo, CalculateSize
        // and GetHashCode skip it. The setters for fields 3 to 5 behave the same way.
        textureParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_parameter_set" field.</summary>
    public const int HairParameterSetFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet hairParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet HairParameterSet {
      get { return hairParameterSet_; }
      set {
        hairParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "guide_parameter_set" field.</summary>
    public const int GuideParameterSetFieldNumber = 4;
    private global::CyveZo.Protobuf.Specifics.GuideParameterSet guideParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.GuideParameterSet GuideParameterSet {
      get { return guideParameterSet_; }
      set {
        guideParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_material_reference" field.</summary>
    public const int HairMaterialReferenceFieldNumber = 5;
    private global::CyveZo.Protobuf.Specifics.HairMaterialReference hairMaterialReference_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairMaterialReference HairMaterialReference {
      get { return hairMaterialReference_; }
      set {
        hairMaterialReference_ = value;
      }
    }

    /// <summary>
    /// Shared storage for the oneof; it holds a string while the case is MaterialId, and null after
    /// ClearOptionalMaterialId.
    /// </summary>
    private object optionalMaterialId_;
    /// <summary>Enum of possible cases for the "optional_material_id" oneof.</summary>
    public enum OptionalMaterialIdOneofCase {
      None = 0,
      /// <summary>
      /// The case value equals the member's field number, 1.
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
      // Resets both the case and the stored value, so MaterialId reads as empty and nothing is
      // written for field 1.
      optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.None;
      optionalMaterialId_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BrushHairGroupParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BrushHairGroupParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      #pragma warning disable CS0612
      // Compares through the getter, so an unset id and an empty one look equal here; the case
      // comparison further down tells them apart.
      if (MaterialId != other.MaterialId) return false;
      #pragma warning restore CS0612
      // object.Equals counts two nulls as equal and otherwise calls the sub-message's own Equals,
      // which gives a value comparison.
      if (!object.Equals(TextureParameterSet, other.TextureParameterSet)) return false;
      if (!object.Equals(HairParameterSet, other.HairParameterSet)) return false;
      if (!object.Equals(GuideParameterSet, other.GuideParameterSet)) return false;
      if (!object.Equals(HairMaterialReference, other.HairMaterialReference)) return false;
      if (OptionalMaterialIdCase != other.OptionalMaterialIdCase) return false;
      // Static object.Equals again, so two instances that both have no unknown fields (both null)
      // still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Field hashes are combined with XOR, starting from 1. Only present fields contribute, and
      // the case number is mixed in, so an unset id and an id set to an empty string usually hash
      // differently.
      int hash = 1;
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) hash ^= MaterialId.GetHashCode();
      if (textureParameterSet_ != null) hash ^= TextureParameterSet.GetHashCode();
      if (hairParameterSet_ != null) hash ^= HairParameterSet.GetHashCode();
      if (guideParameterSet_ != null) hash ^= GuideParameterSet.GetHashCode();
      if (hairMaterialReference_ != null) hash ^= HairMaterialReference.GetHashCode();
      hash ^= (int) optionalMaterialIdCase_;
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
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) {
        #pragma warning disable CS0612
        // Tag 10 is field 1 with wire type 2 (1 << 3 | 2 = 10), a length-delimited value. Tags 18,
        // 26, 34 and 42 below follow the same rule for fields 2 to 5.
        output.WriteRawTag(10);
        output.WriteString(MaterialId);
        #pragma warning restore CS0612
      }
      if (textureParameterSet_ != null) {
        output.WriteRawTag(18);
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
      if (hairMaterialReference_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(HairMaterialReference);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, in the form they were read.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) {
        #pragma warning disable CS0612
        // Each present field costs one tag byte, because every tag here is below 128 and fits in
        // one varint byte, plus a length prefix and the payload. For example, a 3-character ASCII
        // id adds 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MaterialId);
        #pragma warning restore CS0612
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
      if (hairMaterialReference_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HairMaterialReference);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BrushHairGroupParameterSet other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // A present sub-message in other is merged field by field into the local one, which is first
      // created empty if absent, rather than replacing it; a field absent in other leaves the
      // local value untouched.
      if (other.textureParameterSet_ != null) {
        if (textureParameterSet_ == null) {
          textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet();
        }
        TextureParameterSet.MergeFrom(other.TextureParameterSet);
      }
      if (other.hairParameterSet_ != null) {
        if (hairParameterSet_ == null) {
          hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet();
        }
        HairParameterSet.MergeFrom(other.HairParameterSet);
      }
      if (other.guideParameterSet_ != null) {
        if (guideParameterSet_ == null) {
          guideParameterSet_ = new global::CyveZo.Protobuf.Specifics.GuideParameterSet();
        }
        GuideParameterSet.MergeFrom(other.GuideParameterSet);
      }
      if (other.hairMaterialReference_ != null) {
        if (hairMaterialReference_ == null) {
          hairMaterialReference_ = new global::CyveZo.Protobuf.Specifics.HairMaterialReference();
        }
        HairMaterialReference.MergeFrom(other.HairMaterialReference);
      }
      // A set id in other overwrites the local one; an unset one leaves the local oneof as it is.
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }

      // Unknown fields from both sides are combined into the local set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below, including a known field number sent with another wire
            // type, is stored here rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated tag 10 overwrites the earlier id, so the last one read wins.
            MaterialId = input.ReadString();
            break;
          }
          case 18: {
            if (textureParameterSet_ == null) {
              textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet();
            }
            // ReadMessage merges into the existing instance, so when tag 18 appears more than
            // once, the occurrences are combined rather than the last one replacing the others.
            input.ReadMessage(textureParameterSet_);
            break;
          }
          // Tags 26, 34 and 42 use the same create-if-absent-then-merge steps for fields 3, 4 and
          // 5.
          case 26: {
            if (hairParameterSet_ == null) {
              hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet();
            }
            input.ReadMessage(hairParameterSet_);
            break;
          }
          case 34: {
            if (guideParameterSet_ == null) {
              guideParameterSet_ = new global::CyveZo.Protobuf.Specifics.GuideParameterSet();
            }
            input.ReadMessage(guideParameterSet_);
            break;
          }
          case 42: {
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
