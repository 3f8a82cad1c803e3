/*
 * Represents a material reference holding at most one of two string ids. Both ids share one object
 * field, and a case enum records which one is set; the message is serialised in the protobuf wire
 * format. Setting either id replaces the other and sets the case, reading the inactive id yields
 * the empty string, and ClearHairMaterialReference returns to None. Equals, GetHashCode, WriteTo,
 * CalculateSize and both MergeFrom overloads branch on the case rather than on the string
 * contents, so an id explicitly set to the empty string still counts as present.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace CyveZo.Protobuf.Specifics {
  /// <summary>Holds a reference to a material, either by transferable material id or by shared hair material id.</summary>
  public sealed class HairMaterialReference : pb::IMessage<HairMaterialReference> {
    private static readonly pb::MessageParser<HairMaterialReference> _parser = new pb::MessageParser<HairMaterialReference>(() => new HairMaterialReference());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HairMaterialReference> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.HairMaterialReferenceReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterialReference() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterialReference(HairMaterialReference other) : this() {
      // Only the active member is copied; when the case is None, the new message stays empty.
      switch (other.HairMaterialReferenceCase) {
        case HairMaterialReferenceOneofCase.TransferableMaterialId:
          TransferableMaterialId = other.TransferableMaterialId;
          break;
        case HairMaterialReferenceOneofCase.SharedHairMaterialId:
          SharedHairMaterialId = other.SharedHairMaterialId;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterialReference Clone() {
      return new HairMaterialReference(this);
    }

    /// <summary>Field number for the "transferableMaterialId" field.</summary>
    public const int TransferableMaterialIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransferableMaterialId {
      // When this member is not the active one, the getter returns the empty string, even if the
      // other id holds text.
      get { return hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.TransferableMaterialId ? (string) hairMaterialReference_ : ""; }
      set {
        // Assigning overwrites whichever id was stored before and makes this member active. Null
        // throws, but the empty string is accepted and still marks the member as set.
        hairMaterialReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        hairMaterialReferenceCase_ = HairMaterialReferenceOneofCase.TransferableMaterialId;
      }
    }

    /// <summary>Field number for the "sharedHairMaterialId" field.</summary>
    public const int SharedHairMaterialIdFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SharedHairMaterialId {
      get { return hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.SharedHairMaterialId ? (string) hairMaterialReference_ : ""; }
      set {
        hairMaterialReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        hairMaterialReferenceCase_ = HairMaterialReferenceOneofCase.SharedHairMaterialId;
      }
    }

    /// <summary>
    /// Shared storage for both ids. Its meaning comes only from hairMaterialReferenceCase_, and it
    /// is null exactly when the case is None.
    /// </summary>
    private object hairMaterialReference_;
    /// <summary>Enum of possible cases for the "hairMaterialReference" oneof.</summary>
    public enum HairMaterialReferenceOneofCase {
      None = 0,
      TransferableMaterialId = 1,
      SharedHairMaterialId = 2,
    }
    private HairMaterialReferenceOneofCase hairMaterialReferenceCase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterialReferenceOneofCase HairMaterialReferenceCase {
      get { return hairMaterialReferenceCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearHairMaterialReference() {
      // Both fields are reset together, so both getters fall back to the empty string.
      hairMaterialReferenceCase_ = HairMaterialReferenceOneofCase.None;
      hairMaterialReference_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HairMaterialReference);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HairMaterialReference other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The two getters alone cannot tell an unset reference from one whose active id is empty,
      // since both read as the empty string; the case comparison below settles that.
      if (TransferableMaterialId != other.TransferableMaterialId) return false;
      if (SharedHairMaterialId != other.SharedHairMaterialId) return false;
      if (HairMaterialReferenceCase != other.HairMaterialReferenceCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.TransferableMaterialId) hash ^= TransferableMaterialId.GetHashCode();
      if (hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.SharedHairMaterialId) hash ^= SharedHairMaterialId.GetHashCode();
      // The case value is mixed in so that the same string hashes differently under
      // TransferableMaterialId (1) and SharedHairMaterialId (2).
      hash ^= (int) hairMaterialReferenceCase_;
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
      // Written whenever the case is set, even for an empty string: tag 10 (field 1, wire type 2)
      // plus a zero length byte gives 2 bytes.
      if (hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.TransferableMaterialId) {
        output.WriteRawTag(10);
        output.WriteString(TransferableMaterialId);
      }
      if (hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.SharedHairMaterialId) {
        // Tag 18 is field 2 with wire type 2: 2*8 + 2.
        output.WriteRawTag(18);
        output.WriteString(SharedHairMaterialId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.TransferableMaterialId) {
        // Mirrors WriteTo: one tag byte plus the length prefix and the UTF-8 bytes, so an id of
        // three ASCII characters counts 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransferableMaterialId);
      }
      if (hairMaterialReferenceCase_ == HairMaterialReferenceOneofCase.SharedHairMaterialId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SharedHairMaterialId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HairMaterialReference other) {
      if (other == null) {
        return;
      }
      // When other's case is None, nothing changes here. Otherwise other's active id replaces this
      // message's id, even if this message had the other member set.
      switch (other.HairMaterialReferenceCase) {
        case HairMaterialReferenceOneofCase.TransferableMaterialId:
          TransferableMaterialId = other.TransferableMaterialId;
          break;
        case HairMaterialReferenceOneofCase.SharedHairMaterialId:
          SharedHairMaterialId = other.SharedHairMaterialId;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // If both ids appear in the input, each setter switches the case, so the one read last is
      // the one kept.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags for other field numbers or wire types are kept as unknown fields and are
            // written back after the id.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            TransferableMaterialId = input.ReadString();
            break;
          }
          case 18: {
            SharedHairMaterialId = input.ReadString();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
