/*
 * Holds three independent optional sub-messages (shared element info, transfer element info and a
 * name override), each stored as a plain reference where null means absent. Any combination may be
 * set, and the copy, hash, size, write and merge code tests each field for null separately. The
 * descriptor is entry 0 of SpecificRecipeReflection.Descriptor. Writing emits fields 1 to 3 in
 * order and then unknown fields, and both merge paths merge into existing sub-messages rather than
 * replacing them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace CyveZo.Protobuf.Specifics {

  public sealed class SpecificRecipe : pb::IMessage<SpecificRecipe>
  {
    private static readonly pb::MessageParser<SpecificRecipe> _parser = new pb::MessageParser<SpecificRecipe>(() => new SpecificRecipe());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SpecificRecipe> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return SpecificRecipeReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificRecipe() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificRecipe(SpecificRecipe other) : this() {
      // Each present sub-message is deep-copied with Clone, so later edits to either recipe do not
      // reach the other; absent fields stay null.
      sharedElementInfo_ = other.sharedElementInfo_ != null ? other.sharedElementInfo_.Clone() : null;
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      nameOverride_ = other.nameOverride_ != null ? other.nameOverride_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificRecipe Clone() {
      return new SpecificRecipe(this);
    }

    /// <summary>Field number for the "shared_element_info" field.</summary>
    public const int SharedElementInfoFieldNumber = 1;
    private global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo sharedElementInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo SharedElementInfo {
      get { return sharedElementInfo_; }
      // Accepts null, as do the other two setters, and null removes the field. It is then skipped
      // by WriteTo, CalculateSize and GetHashCode and compares equal only to another null.
      set {
        sharedElementInfo_ = value;
      }
    }

    /// <summary>Field number for the "transfer_element_info" field.</summary>
    public const int TransferElementInfoFieldNumber = 2;
    private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
      get { return transferElementInfo_; }
      set {
        transferElementInfo_ = value;
      }
    }

    /// <summary>Field number for the "name_override" field.</summary>
    public const int NameOverrideFieldNumber = 3;
    private global::CyveZo.Protobuf.OptionalLocalizedString nameOverride_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.OptionalLocalizedString NameOverride {
      get { return nameOverride_; }
      set {
        nameOverride_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SpecificRecipe);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SpecificRecipe other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise calls the sub-message's Equals, so
      // an absent field differs from a present empty one.
      if (!object.Equals(SharedElementInfo, other.SharedElementInfo)) return false;
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      if (!object.Equals(NameOverride, other.NameOverride)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Absent fields add nothing to the XOR; a recipe with no fields and no unknown fields hashes
      // to the starting value 1.
      if (sharedElementInfo_ != null) hash ^= SharedElementInfo.GetHashCode();
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
      if (nameOverride_ != null) hash ^= NameOverride.GetHashCode();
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
      if (sharedElementInfo_ != null) {
        // Tags 10, 18 and 26 are fields 1, 2 and 3 with wire type 2: (n << 3) | 2. A present
        // sub-message is written even when empty, so its presence survives a round trip.
        output.WriteRawTag(10);
        output.WriteMessage(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(TransferElementInfo);
      }
      if (nameOverride_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(NameOverride);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (sharedElementInfo_ != null) {
        // Each present field costs a tag byte plus its length prefix and body. For example, an
        // empty OptionalTransferElementInfo measures 0, so field 2 adds 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (nameOverride_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NameOverride);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SpecificRecipe other) {
      if (other == null) {
        return;
      }
      // A missing target is created empty and then merged into, so the result copies other's
      // content. Fields absent in other leave this recipe's fields as they are.
      if (other.sharedElementInfo_ != null) {
        if (sharedElementInfo_ == null) {
          SharedElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
        }
        SharedElementInfo.MergeFrom(other.SharedElementInfo);
      }
      if (other.transferElementInfo_ != null) {
        if (transferElementInfo_ == null) {
          TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
      if (other.nameOverride_ != null) {
        if (nameOverride_ == null) {
          NameOverride = new global::CyveZo.Protobuf.OptionalLocalizedString();
        }
        NameOverride.MergeFrom(other.NameOverride);
      }
      // Unknown fields from other are combined with this recipe's own, so neither set is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; unrecognized tags go to
      // _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Created once and read in place, so a field repeated on the wire merges into the same
          // object. OptionalTransferElementInfo's oneof instead swaps in a new builder on each
          // read.
          if (sharedElementInfo_ == null) {
            SharedElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
          }
          input.ReadMessage(SharedElementInfo);
          break;
        }
        case 18: {
          if (transferElementInfo_ == null) {
            TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
          }
          input.ReadMessage(TransferElementInfo);
          break;
        }
        case 26: {
          if (nameOverride_ == null) {
            NameOverride = new global::CyveZo.Protobuf.OptionalLocalizedString();
          }
          input.ReadMessage(NameOverride);
          break;
        }
      }
      }
    }

  }

}
#endregion

#endregion Designer generated code
