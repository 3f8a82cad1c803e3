/*
 * Holds the protobuf file descriptor for the procedural hair parameter set and the message type it
 * describes. The reflection class's static constructor decodes the embedded descriptor bytes and
 * links them with the descriptors of three dependencies, and the message's Descriptor reads entry
 * 0 of the result. The message carries texture and hair sub-messages as plain fields, plus two
 * one-member oneofs: an obsolete string material id and a hair material reference. Serialising,
 * sizing, merging, equality and hashing all test the oneof cases, rather than null, for those two
 * members.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {
  /// <summary>Holder for reflection information generated from specifics/addition/hair/procedural/procedural_hair_parameter_set.proto</summary>
  public static partial class ProceduralHairParameterSetReflection {
    #region pbr::FileDescriptor
    /// <summary>File descriptor for specifics/addition/hair/procedural/procedural_hair_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before this getter's first use, so callers always receive the
      // already-built descriptor.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ProceduralHairParameterSetReflection() {
      // Joins the Base64 pieces and decodes them into the serialised descriptor bytes. A malformed
      // piece makes Convert.FromBase64String throw FormatException, which surfaces as a
      // TypeInitializationException on first use of the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkZzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9wcm9jZWR1cmFsL3Byb2NlZHVy",
            "YWxfaGFpcl9wYXJhbWV0ZXJfc2V0LnByb3RvEhR2cm9pZF9jb3JlLnNwZWNp",
            "Zmljcxo1c3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvaGFpcl9tYXRlcmlhbF9y",
            "ZWZlcmVuY2UucHJvdG8aTnNwZWNpZmljcy9hZGRpdGlvbi9oYWlyL3RleHR1",
            "cmVfcGFyYW1ldGVyX3NldC9oYWlyX3RleHR1cmVfcGFyYW1ldGVyX3NldC5w",
            "cm90bxpTc3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvaGFpcl9wYXJhbWV0ZXJf",
            "c2V0L3Byb2NlZHVyYWxfaGFpcl9oYWlyX3BhcmFtZXRlcl9zZXQucHJvdG8i",
            "4wIKGlByb2NlZHVyYWxIYWlyUGFyYW1ldGVyU2V0EhkKC21hdGVyaWFsX2lk",
            "GAEgASgJQgIYAUgAEkwKFXRleHR1cmVfcGFyYW1ldGVyX3NldBgCIAEoCzIt",
            "LnZyb2lkX2NvcmUuc3BlY2lmaWNzLkhhaXJUZXh0dXJlUGFyYW1ldGVyU2V0",
            "ElAKEmhhaXJfcGFyYW1ldGVyX3NldBgDIAEoCzI0LnZyb2lkX2NvcmUuc3Bl",
            "Y2lmaWNzLlByb2NlZHVyYWxIYWlySGFpclBhcmFtZXRlclNldBJOChdoYWly",
            "X21hdGVyaWFsX3JlZmVyZW5jZRgEIAEoCzIrLnZyb2lkX2NvcmUuc3BlY2lm",
            "aWNzLkhhaXJNYXRlcmlhbFJlZmVyZW5jZUgBQhYKFG9wdGlvbmFsX21hdGVy",
            "aWFsX2lkQiIKIG9wdGlvbmFsX2hhaXJfbWF0ZXJpYWxfcmVmZXJlbmNlQh+q",
            "AhxWUm9pZENvcmUuUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // Builds the descriptor from those bytes plus three dependency descriptors; reading each
      // dependency's Descriptor runs that class's static constructor first. The type info binds
      // ProceduralHairParameterSet and its parser to the message, listing the four property names
      // and the two oneof names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.HairMaterialReferenceReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairTextureParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSetReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSet), global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSet.Parser, new[]{ "MaterialId", "TextureParameterSet", "HairParameterSet", "HairMaterialReference" }, new[]{ "OptionalMaterialId", "OptionalHairMaterialReference" }, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed partial class ProceduralHairParameterSet : pb::IMessage<ProceduralHairParameterSet> {
    /// <summary>
    /// A single parser is shared by all callers; its factory delegate supplies the empty instance
    /// that parsing fills in.
    /// </summary>
    private static readonly pb::MessageParser<ProceduralHairParameterSet> _parser = new pb::MessageParser<ProceduralHairParameterSet>(() => new ProceduralHairParameterSet());
    /// <summary>
    /// Null until an unrecognised tag is parsed. WriteTo and CalculateSize include it, so such data
    /// survives a round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProceduralHairParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the only message type listed in this file's descriptor.
      get { return global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairParameterSet() {
      // This is a partial hook; it is not called at all unless some declaration implements it.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairParameterSet(ProceduralHairParameterSet other) : this() {
      // The plain sub-message fields are deep-copied with Clone; null stays null.
      textureParameterSet_ = other.textureParameterSet_ != null ? other.textureParameterSet_.Clone() : null;
      hairParameterSet_ = other.hairParameterSet_ != null ? other.hairParameterSet_.Clone() : null;
      // The material id is copied only when set, so the copy keeps the same oneof case as other.
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }

      // The oneof sub-message is cloned too, so the copy owns its own HairMaterialReference. If
      // other's case is None, the copy's case stays None.
      switch (other.OptionalHairMaterialReferenceCase) {
        case OptionalHairMaterialReferenceOneofCase.HairMaterialReference:
          HairMaterialReference = other.HairMaterialReference.Clone();
          break;
      }

      // The unrecognised wire data is copied so the copy writes it out as well.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairParameterSet Clone() {
      return new ProceduralHairParameterSet(this);
    }

    /// <summary>Field number for the "material_id" field.</summary>
    public const int MaterialIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.ObsoleteAttribute]
    public string MaterialId {
      // Returns "" while unset, so the getter alone cannot distinguish unset from set-to-empty.
      get { return optionalMaterialIdCase_ == OptionalMaterialIdOneofCase.MaterialId ? (string) optionalMaterialId_ : ""; }
      set {
        // A null value throws ArgumentNullException; any string, including "", sets the case to
        // MaterialId.
        optionalMaterialId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.MaterialId;
      }
    }

    /// <summary>Field number for the "texture_parameter_set" field.</summary>
    public const int TextureParameterSetFieldNumber = 2;
    /// <summary>
    /// Null means absent: WriteTo and CalculateSize skip it, and parsing creates it on tag 18.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.HairTextureParameterSet textureParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairTextureParameterSet TextureParameterSet {
      get { return textureParameterSet_; }
      // The assigned instance is stored by reference, so the caller and this message share it.
      set {
        textureParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_parameter_set" field.</summary>
    public const int HairParameterSetFieldNumber = 3;
    /// <summary>
    /// Null is absent; parsing creates it on tag 26.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSet hairParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSet HairParameterSet {
      get { return hairParameterSet_; }
      set {
        hairParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "hair_material_reference" field.</summary>
    public const int HairMaterialReferenceFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairMaterialReference HairMaterialReference {
      // Returns null while the case is None, so a null result and
      // OptionalHairMaterialReferenceCase == None always agree.
      get { return optionalHairMaterialReferenceCase_ == OptionalHairMaterialReferenceOneofCase.HairMaterialReference ? (global::CyveZo.Protobuf.Specifics.HairMaterialReference) optionalHairMaterialReference_ : null; }
      set {
        // Unlike MaterialId, assigning null is allowed and clears the oneof to None. A non-null
        // value sets the case and is stored by reference, not copied.
        optionalHairMaterialReference_ = value;
        optionalHairMaterialReferenceCase_ = value == null ? OptionalHairMaterialReferenceOneofCase.None : OptionalHairMaterialReferenceOneofCase.HairMaterialReference;
      }
    }

    /// <summary>
    /// Object-typed storage for the material id, valid only while optionalMaterialIdCase_ is
    /// MaterialId.
    /// </summary>
    private object optionalMaterialId_;
    /// <summary>Enum of possible cases for the "OptionalMaterialId" oneof.</summary>
    public enum OptionalMaterialIdOneofCase {
      None = 0,
      MaterialId = 1,
    }
    private OptionalMaterialIdOneofCase optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalMaterialIdOneofCase OptionalMaterialIdCase {
      get { return optionalMaterialIdCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOptionalMaterialId() {
      optionalMaterialIdCase_ = OptionalMaterialIdOneofCase.None;
      optionalMaterialId_ = null;
    }

    private object optionalHairMaterialReference_;
    /// <summary>Enum of possible cases for the "OptionalHairMaterialReference" oneof.</summary>
    public enum OptionalHairMaterialReferenceOneofCase {
      None = 0,
      /// <summary>
      /// The value 4 equals the field number of hair_material_reference, so the enum integer
      /// matches the wire field.
      /// </summary>
      HairMaterialReference = 4,
    }
    private OptionalHairMaterialReferenceOneofCase optionalHairMaterialReferenceCase_ = OptionalHairMaterialReferenceOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalHairMaterialReferenceOneofCase OptionalHairMaterialReferenceCase {
      get { return optionalHairMaterialReferenceCase_; }
    }

    /// <summary>
    /// Clearing sets the case to None and drops the stored reference, so the getter returns null
    /// and field 4 is no longer written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOptionalHairMaterialReference() {
      optionalHairMaterialReferenceCase_ = OptionalHairMaterialReferenceOneofCase.None;
      optionalHairMaterialReference_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ProceduralHairParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProceduralHairParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both oneofs are compared first through their getters ("" or null when unset) and then by
      // case, so set-to-empty versus unset still ends up unequal.
      if (MaterialId != other.MaterialId) return false;
      if (!object.Equals(TextureParameterSet, other.TextureParameterSet)) return false;
      if (!object.Equals(HairParameterSet, other.HairParameterSet)) return false;
      if (!object.Equals(HairMaterialReference, other.HairMaterialReference)) return false;
      if (OptionalMaterialIdCase != other.OptionalMaterialIdCase) return false;
      // A reference set on one side and absent on the other already fails the value check above;
      // this catches any remaining case mismatch.
      if (OptionalHairMaterialReferenceCase != other.OptionalHairMaterialReferenceCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each oneof also contributes its case as an int. Example: with only HairMaterialReference
      // set, hash = 1 ^ HairMaterialReference.GetHashCode() ^ 0 ^ 4.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Field 1 is written whenever its case is set, even for an empty string.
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
      // The reference is gated on its oneof case and uses field 4, so its tag is 4 << 3 | 2 = 34.
      if (optionalHairMaterialReferenceCase_ == OptionalHairMaterialReferenceOneofCase.HairMaterialReference) {
        output.WriteRawTag(34);
        output.WriteMessage(HairMaterialReference);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each added term must mirror a WriteTo branch; each present field costs one tag byte plus
      // its length-prefixed payload.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProceduralHairParameterSet other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // Plain sub-messages merge recursively, and a missing local one is first created empty.
      if (other.textureParameterSet_ != null) {
        if (textureParameterSet_ == null) {
          textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairTextureParameterSet();
        }
        TextureParameterSet.MergeFrom(other.TextureParameterSet);
      }
      if (other.hairParameterSet_ != null) {
        if (hairParameterSet_ == null) {
          hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSet();
        }
        HairParameterSet.MergeFrom(other.HairParameterSet);
      }
      // The local material id is replaced only when other has one set.
      switch (other.OptionalMaterialIdCase) {
        case OptionalMaterialIdOneofCase.MaterialId:
          MaterialId = other.MaterialId;
          break;
      }

      switch (other.OptionalHairMaterialReferenceCase) {
        case OptionalHairMaterialReferenceOneofCase.HairMaterialReference:
          // When other holds a reference, it is merged into the local one. A missing local
          // reference is first created through the setter, which also switches the local case to
          // HairMaterialReference. If other's case is None, the local value is untouched.
          if (HairMaterialReference == null) {
            HairMaterialReference = new global::CyveZo.Protobuf.Specifics.HairMaterialReference();
          }
          HairMaterialReference.MergeFrom(other.HairMaterialReference);
          break;
      }

      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // A tag of 0 marks the end of the input or of the enclosing length-limited message.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags, including known numbers with an unexpected wire type, are stored
          // rather than rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // A repeated tag 10 overwrites the earlier value, so the last one wins.
          MaterialId = input.ReadString();
          break;
        }
        case 18: {
          // An existing instance is reused, so a repeated tag 18 merges into it; tag 26 below
          // works the same way.
          if (textureParameterSet_ == null) {
            textureParameterSet_ = new global::CyveZo.Protobuf.Specifics.HairTextureParameterSet();
          }
          input.ReadMessage(textureParameterSet_);
          break;
        }
        case 26: {
          if (hairParameterSet_ == null) {
            hairParameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSet();
          }
          input.ReadMessage(hairParameterSet_);
          break;
        }
        case 34: {
          // A fresh instance is seeded with the current reference when the case is already set,
          // filled from the stream, then installed through the setter. Repeated tag 34 occurrences
          // therefore merge, the case is set, and the previously held instance is not modified.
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
