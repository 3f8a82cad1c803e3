#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/brush/brush_hair_parameter_set.proto</summary>
  public static class BrushHairParameterSetReflection {
    #region Descriptor
    /// <summary>
    /// Assigned in the static constructor, which the runtime runs before the Descriptor getter is
    /// first used.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Decodes the embedded base64 descriptor bytes and links them to the three imported file
    /// descriptors. Reading each dependency's Descriptor runs that class's own static setup first.
    /// </summary>
    static BrushHairParameterSetReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjxzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVzaC9icnVzaF9oYWlyX3Bh",
            "cmFtZXRlcl9zZXQucHJvdG8SFHZyb2lkX2NvcmUuc3BlY2lmaWNzGjVzcGVj",
            "aWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX21hdGVyaWFsX3JlZmVyZW5jZS5w",
            "cm90bxpOc3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvdGV4dHVyZV9wYXJhbWV0",
            "ZXJfc2V0L2hhaXJfdGV4dHVyZV9wYXJhbWV0ZXJfc2V0LnByb3RvGk5zcGVj",
            "aWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX3BhcmFtZXRlcl9zZXQvYnJ1c2hf",
            "aGFpcl9oYWlyX3BhcmFtZXRlcl9zZXQucHJvdG8i2QIKFUJydXNoSGFpclBh",
            "cmFtZXRlclNldBIZCgttYXRlcmlhbF9pZBgBIAEoCUICGAFIABJMChV0ZXh0",
            "dXJlX3BhcmFtZXRlcl9zZXQYAiABKAsyLS52cm9pZF9jb3JlLnNwZWNpZmlj",
            "cy5IYWlyVGV4dHVyZVBhcmFtZXRlclNldBJLChJoYWlyX3BhcmFtZXRlcl9z",
            "ZXQYAyABKAsyLy52cm9pZF9jb3JlLnNwZWNpZmljcy5CcnVzaEhhaXJIYWly",
            "UGFyYW1ldGVyU2V0Ek4KF2hhaXJfbWF0ZXJpYWxfcmVmZXJlbmNlGAQgASgL",
            "MisudnJvaWRfY29yZS5zcGVjaWZpY3MuSGFpck1hdGVyaWFsUmVmZXJlbmNl",
            "SAFCFgoUb3B0aW9uYWxfbWF0ZXJpYWxfaWRCIgogb3B0aW9uYWxfaGFpcl9t",
            "YXRlcmlhbF9yZWZlcmVuY2VCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVj",
            "aWZpY3NiBnByb3RvMw=="));
      // The type info lists the property names in field-number order and the two oneof names, so
      // reflection can map each descriptor field to its C# property.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.HairMaterialReferenceReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairTextureParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSetReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BrushHairParameterSet), global::CyveZo.Protobuf.Specifics.BrushHairParameterSet.Parser, new[]{ "MaterialId", "TextureParameterSet", "HairParameterSet", "HairMaterialReference" }, new[]{ "OptionalMaterialId", "OptionalHairMaterialReference" }, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class BrushHairParameterSet : pb::IMessage<BrushHairParameterSet> {
    /// <summary>
    /// One shared parser whose factory makes an empty message for each parse; the Parser property
    /// exposes it.
    /// </summary>
    private static readonly pb::MessageParser<BrushHairParameterSet> _parser = new pb::MessageParser<BrushHairParameterSet>(() => new BrushHairParameterSet());
    /// <summary>
    /// Holds wire fields whose tags this type does not recognise, so they survive copying, merging
    /// and rewriting.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BrushHairParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because this descriptor registers exactly one message type.
      get { return global::CyveZo.Protobuf.Specifics.BrushHairParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairParameterSet() {
    }

    /// <summary>
    /// Deep copy: the nested messages are cloned, so later edits to the copy's sub-messages do not
    /// reach the original. The material id string is shared, which is harmless because strings are
    /// immutable. Assigning through the setters also restores both case fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairParameterSet(BrushHairParameterSet other) : this() {
      textureParameterSet_ = other.textureParameterSet_ != null ? other.textureParameterSet_.Clone() : null;
      hairParameterSet_ = other.hairParameterSet_ != null ? other.hairParameterSet_.Clone() : null;
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }
      switch (other.OptionalHairMaterialReferenceCase) {
        case OptionalHairMaterialReferenceOneofCase.HairMaterialReference:
          HairMaterialReference = other.HairMaterialReference.Clone();
          break;
      }
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairParameterSet Clone() {
      return new BrushHairParameterSet(this);
    }

    /// <summary>Field number for the "material_id" field.</summary>
    public const int MaterialIdFieldNumber = 1;
    /// <summary>
    /// Reads as an empty string whenever the case is not MaterialId, so this getter cannot tell
    /// unset from set-to-empty; use OptionalMaterialIdCase for that. Assigning null throws through
    /// CheckNotNull, and any assignment, even "", marks the field present.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.Obsolete]
    public string MaterialId {
      get { return optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId ? (string) optionalMaterialId_ : ""; }
      set {
        optionalMaterialId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.MaterialId;
      }
    }

    /// <summary>Field number for the "texture_parameter_set" field.</summary>
    public const int TextureParameterSetFieldNumber = 2;
    /// <summary>
    /// There is no case enum for this field: it is present when non-null, and setting null drops it
    /// from output.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.HairTextureParameterSet textureParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairTextureParameterSet TextureParameterSet {
      get { return textureParameterSet_; }
      set {
        textureParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_parameter_set" field.</summary>
    public const int HairParameterSetFieldNumber = 3;
    /// <summary>
    /// Presence follows the same non-null rule as textureParameterSet_.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSet hairParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSet HairParameterSet {
      get { return hairParameterSet_; }
      set {
        hairParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_material_reference" field.</summary>
    public const int HairMaterialReferenceFieldNumber = 4;
    /// <summary>
    /// Unlike MaterialId, assigning null is allowed here. It resets the case to None, so the getter
    /// then returns null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairMaterialReference HairMaterialReference {
      get { return optionalHairMaterialReferenceCase_ == OptionalHairMaterialReferenceOneofCase.HairMaterialReference ? (global::CyveZo.Protobuf.Specifics.HairMaterialReference) optionalHairMaterialReference_ : null; }
      set {
        optionalHairMaterialReference_ = value;
        optionalHairMaterialReferenceCase_ = value == null ? OptionalHairMaterialReferenceOneofCase.None : OptionalHairMaterialReferenceOneofCase.HairMaterialReference;
      }
    }

    /// <summary>
    /// Holds the MaterialId string, and is meaningful only while optionalMaterialIdCase_ is
    /// MaterialId.
    /// </summary>
    private object optionalMaterialId_;
    /// <summary>Enum of possible cases for the "optional_material_id" oneof.</summary>
    public enum OptionalMaterialIdOneofCase {
      None = 0,
      MaterialId = 1,
    }
    private OptionalMaterialIdOneofCase optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalMaterialIdOneofCase OptionalMaterialIdCase {
      get { return optionalMaterialIdCase_; }
    }

    /// <summary>
    /// After this call MaterialId reads as "" and is no longer written or counted in the size.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOptionalMaterialId() {
      optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.None;
      optionalMaterialId_ = null;
    }
    private object optionalHairMaterialReference_;
    /// <summary>Enum of possible cases for the "optional_hair_material_reference" oneof.</summary>
    public enum OptionalHairMaterialReferenceOneofCase {
      None = 0,
      /// <summary>
      /// The case values equal the field numbers, so this case is 4, matching
      /// HairMaterialReferenceFieldNumber.
      /// </summary>
      HairMaterialReference = 4,
    }
    private OptionalHairMaterialReferenceOneofCase optionalHairMaterialReferenceCase_ = OptionalHairMaterialReferenceOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalHairMaterialReferenceOneofCase OptionalHairMaterialReferenceCase {
      get { return optionalHairMaterialReferenceCase_; }
    }

    /// <summary>
    /// After this call HairMaterialReference reads as null and is skipped by WriteTo and
    /// CalculateSize.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOptionalHairMaterialReference() {
      optionalHairMaterialReferenceCase_ = OptionalHairMaterialReferenceOneofCase.None;
      optionalHairMaterialReference_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BrushHairParameterSet);
    }

    /// <summary>
    /// The getters hide whether a value is present, so the case checks are needed as well. For
    /// example, if one message has MaterialId set to "" and the other leaves it unset, both getters
    /// return "", but the cases are MaterialId and None, so the result is false. Nested messages
    /// are compared with object.Equals, which treats two nulls as equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BrushHairParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (MaterialId != other.MaterialId) return false;
      if (!object.Equals(TextureParameterSet, other.TextureParameterSet)) return false;
      if (!object.Equals(HairParameterSet, other.HairParameterSet)) return false;
      if (!object.Equals(HairMaterialReference, other.HairMaterialReference)) return false;
      if (OptionalMaterialIdCase != other.OptionalMaterialIdCase) return false;
      if (OptionalHairMaterialReferenceCase != other.OptionalHairMaterialReferenceCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs the hashes of the present values and then the case values. A MaterialId set to ""
    /// therefore contributes "".GetHashCode() ^ 1, while an unset one contributes nothing, so the
    /// two usually hash differently.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) hash ^= MaterialId.GetHashCode();
      if (textureParameterSet_ != null) hash ^= TextureParameterSet.GetHashCode();
      if (hairParameterSet_ != null) hash ^= HairParameterSet.GetHashCode();
      if (optionalHairMaterialReferenceCase_ == OptionalHairMaterialReferenceOneofCase.HairMaterialReference) hash ^= HairMaterialReference.GetHashCode();
      hash ^= (int) optionalMaterialIdCase_;
      hash ^= (int) optionalHairMaterialReferenceCase_;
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
    /// Writes the present fields in field-number order. Each tag byte is the field number shifted
    /// left three bits, combined with wire type 2 for length-delimited data; for field 3 that gives
    /// 3&lt;&lt;3|2 = 26. A MaterialId set to "" still writes tag 10 and a zero length, and so does
    /// a non-null but empty nested message with its own tag. Unknown fields go last.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId) {
        output.WriteRawTag(10);
        output.WriteString(MaterialId);
      }
      if (textureParameterSet_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(TextureParameterSet);
      }
      if (hairParameterSet_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(HairParameterSet);
      }
      if (optionalHairMaterialReferenceCase_ == OptionalHairMaterialReferenceOneofCase.HairMaterialReference) {
        output.WriteRawTag(34);
        output.WriteMessage(HairMaterialReference);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must count exactly the bytes WriteTo emits. The 1 is the single tag byte, which is enough
    /// because every field number here is below 16. Example: MaterialId "ab" adds 1 + (1 length
    /// byte + 2) = 4.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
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
      if (optionalHairMaterialReferenceCase_ == OptionalHairMaterialReferenceOneofCase.HairMaterialReference) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HairMaterialReference);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null other is ignored. Nested messages present in other are merged field by field into
    /// this message's instances, creating empty ones first, instead of replacing them. MaterialId
    /// is overwritten whenever other has it set, even to "".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BrushHairParameterSet other) {
      if (other == null) {
        return;
      }
      if (other.textureParameterSet_ != null) {
        if (textureParameterSet_ == null) {
          textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairTextureParameterSet();
        }
        TextureParameterSet.MergeFrom(other.TextureParameterSet);
      }
      if (other.hairParameterSet_ != null) {
        if (hairParameterSet_ == null) {
          hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSet();
        }
        HairParameterSet.MergeFrom(other.HairParameterSet);
      }
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }

      switch (other.OptionalHairMaterialReferenceCase) {
        case OptionalHairMaterialReferenceOneofCase.HairMaterialReference:
          // With no reference yet, the setter stores a new empty one and flips the case, so the
          // MergeFrom below has a target.
          if (HairMaterialReference == null) {
            HairMaterialReference = new global::CyveZo.Protobuf.Specifics.HairMaterialReference();
          }
          HairMaterialReference.MergeFrom(other.HairMaterialReference);
          break;
      }

      // Other's unknown fields are added to this message's set, so both are written back out.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at end of input. A repeated field 2 or 3 merges into the
    /// existing nested message, while a repeated field 1 replaces the string. Any other tag goes
    /// into _unknownFields, including a known field number arriving with a different wire type,
    /// such as 8 for field 1.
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
            MaterialId = input.ReadString();
            break;
          }
          case 18: {
            if (textureParameterSet_ == null) {
              textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairTextureParameterSet();
            }
            input.ReadMessage(textureParameterSet_);
            break;
          }
          case 26: {
            if (hairParameterSet_ == null) {
              hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSet();
            }
            input.ReadMessage(hairParameterSet_);
            break;
          }
          case 34: {
            // Builds a fresh reference, copies in any current value first, reads into it, then
            // assigns it through the setter. Repeated occurrences therefore merge, and the case
            // becomes HairMaterialReference.
            global::CyveZo.Protobuf.Specifics.HairMaterialReference subBuilder = new global::CyveZo.Protobuf.Specifics.HairMaterialReference();
            if (optionalHairMaterialReferenceCase_ == OptionalHairMaterialReferenceOneofCase.HairMaterialReference) {
              subBuilder.MergeFrom(HairMaterialReference);
            }
            input.ReadMessage(subBuilder);
            HairMaterialReference = subBuilder;
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
