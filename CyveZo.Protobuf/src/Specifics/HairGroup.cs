/*
 * Defines HairGroup, a message that holds at most one of two group kinds in the oneof
 * HairGroupBody, and its reflection holder. Both kinds share one object slot, hairGroupBody_,
 * while hairGroupBodyCase_ records which one is set. Setting either property replaces whatever was
 * there, and setting null clears the oneof. Copying, equality, hashing, writing and sizing act
 * only on the active member. Merging combines values of the same kind, while a value of the other
 * kind replaces the current one.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/hair_group/hair_group.proto</summary>
  public static class HairGroupReflection {
    #region Descriptor
    /// <summary>
    /// Reading this property runs the static constructor first, so the descriptor is built once, on
    /// first use.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static HairGroupReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjNzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX2dyb3VwL2hhaXJfZ3Jv",
            "dXAucHJvdG8SFHZyb2lkX2NvcmUuc3BlY2lmaWNzGkRzcGVjaWZpY3MvdHJh",
            "bnNmZXJfZWxlbWVudF9pbmZvL29wdGlvbmFsX3RyYW5zZmVyX2VsZW1lbnRf",
            "aW5mby5wcm90bxo0c3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvYnJ1c2gvYnJ1",
            "c2hfaGFpcl9ncm91cC5wcm90bxo+c3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIv",
            "cHJvY2VkdXJhbC9wcm9jZWR1cmFsX2hhaXJfZ3JvdXAucHJvdG8irAEKCUhh",
            "aXJHcm91cBJAChBicnVzaF9oYWlyX2dyb3VwGAEgASgLMiQudnJvaWRfY29y",
            "ZS5zcGVjaWZpY3MuQnJ1c2hIYWlyR3JvdXBIABJKChVwcm9jZWR1cmFsX2hh",
            "aXJfZ3JvdXAYAiABKAsyKS52cm9pZF9jb3JlLnNwZWNpZmljcy5Qcm9jZWR1",
            "cmFsSGFpckdyb3VwSABCEQoPaGFpcl9ncm91cF9ib2R5Qh+qAhxWUm9pZENv",
            "cmUuUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // The three dependency descriptors resolve the types this descriptor refers to. The property
      // names map fields 1 and 2 to properties, and the oneof name list ties both fields to the
      // HairGroupBody case.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BrushHairGroupReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralHairGroupReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.HairGroup), global::CyveZo.Protobuf.Specifics.HairGroup.Parser, new[]{ "BrushHairGroup", "ProceduralHairGroup" }, new[]{ "HairGroupBody" }, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class HairGroup : pb::IMessage<HairGroup> {
    /// <summary>
    /// Stays null until unknown tags are parsed or merged in; each reader null-checks it or hands
    /// it to UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HairGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because HairGroup is the only message type listed in this descriptor's type info.
      get { return global::CyveZo.Protobuf.Specifics.HairGroupReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairGroup() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairGroup(HairGroup other) : this() {
      // Only the active member is cloned. When the source is None nothing is copied, and the case
      // stays None from its field initializer.
      switch (other.HairGroupBodyCase) {
        case HairGroupBodyOneofCase.BrushHairGroup:
          // Assigning through the setter sets both the shared slot and the case in one step.
          BrushHairGroup = other.BrushHairGroup.Clone();
          break;
        case HairGroupBodyOneofCase.ProceduralHairGroup:
          ProceduralHairGroup = other.ProceduralHairGroup.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairGroup Clone() {
      return new HairGroup(this);
    }

    public const int BrushHairGroupFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.BrushHairGroup BrushHairGroup {
      // Returns null unless this member is the active one, so reading the inactive member never
      // attempts a bad cast.
      get { return hairGroupBodyCase_ == HairGroupBodyOneofCase.BrushHairGroup ? (global::CyveZo.Protobuf.Specifics.BrushHairGroup) hairGroupBody_ : null; }
      set {
        hairGroupBody_ = value;
        // Assigning null to either property clears the whole oneof. For example, with
        // ProceduralHairGroup set, BrushHairGroup = null leaves the case None and both getters
        // returning null.
        hairGroupBodyCase_ = value == null ? HairGroupBodyOneofCase.None : HairGroupBodyOneofCase.BrushHairGroup;
      }
    }

    public const int ProceduralHairGroupFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ProceduralHairGroup ProceduralHairGroup {
      get { return hairGroupBodyCase_ == HairGroupBodyOneofCase.ProceduralHairGroup ? (global::CyveZo.Protobuf.Specifics.ProceduralHairGroup) hairGroupBody_ : null; }
      set {
        hairGroupBody_ = value;
        hairGroupBodyCase_ = value == null ? HairGroupBodyOneofCase.None : HairGroupBodyOneofCase.ProceduralHairGroup;
      }
    }

    /// <summary>
    /// Shared storage for whichever member is active, typed as object; the getters cast it
    /// according to hairGroupBodyCase_.
    /// </summary>
    private object hairGroupBody_;
    /// <summary>Enum of possible cases for the "HairGroupBody" oneof.</summary>
    public enum HairGroupBodyOneofCase {
      /// <summary>
      /// None is the default value. The other values equal their members' field numbers, 1 and 2.
      /// </summary>
      None = 0,
      BrushHairGroup = 1,
      ProceduralHairGroup = 2,
    }
    private HairGroupBodyOneofCase hairGroupBodyCase_ = HairGroupBodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairGroupBodyOneofCase HairGroupBodyCase {
      get { return hairGroupBodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearHairGroupBody() {
      // Resets both the case and the slot, so the previous member object is no longer referenced
      // by this message.
      hairGroupBodyCase_ = HairGroupBodyOneofCase.None;
      hairGroupBody_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HairGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HairGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive members read as null, so these two checks compare only the active members; the
      // case check makes sure the same member is active on both sides.
      if (!object.Equals(BrushHairGroup, other.BrushHairGroup)) return false;
      if (!object.Equals(ProceduralHairGroup, other.ProceduralHairGroup)) return false;
      if (HairGroupBodyCase != other.HairGroupBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active member is hashed, and the case value is mixed in as well, so an empty
      // message hashes to 1.
      if (hairGroupBodyCase_ == HairGroupBodyOneofCase.BrushHairGroup) hash ^= BrushHairGroup.GetHashCode();
      if (hairGroupBodyCase_ == HairGroupBodyOneofCase.ProceduralHairGroup) hash ^= ProceduralHairGroup.GetHashCode();
      hash ^= (int) hairGroupBodyCase_;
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
      // Tag 10 is written as a raw byte and followed by the length-prefixed message. Since only
      // the active branch runs, output holds at most one of fields 1 and 2.
      if (hairGroupBodyCase_ == HairGroupBodyOneofCase.BrushHairGroup) {
        output.WriteRawTag(10);
        output.WriteMessage(BrushHairGroup);
      }
      if (hairGroupBodyCase_ == HairGroupBodyOneofCase.ProceduralHairGroup) {
        output.WriteRawTag(18);
        output.WriteMessage(ProceduralHairGroup);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (hairGroupBodyCase_ == HairGroupBodyOneofCase.BrushHairGroup) {
        // One byte covers the tag, because 10 and 18 both fit in a single varint byte;
        // ComputeMessageSize includes the length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BrushHairGroup);
      }
      if (hairGroupBodyCase_ == HairGroupBodyOneofCase.ProceduralHairGroup) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ProceduralHairGroup);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HairGroup other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // If the other message's member is the same kind as ours, it is merged into ours. If it
      // differs, our getter returns null, so a fresh instance is assigned and our previous member
      // is dropped. For example, when this holds ProceduralHairGroup and other holds
      // BrushHairGroup, the result holds only a BrushHairGroup.
      switch (other.HairGroupBodyCase) {
        case HairGroupBodyOneofCase.BrushHairGroup:
          if (BrushHairGroup == null) {
            BrushHairGroup = new global::CyveZo.Protobuf.Specifics.BrushHairGroup();
          }
          BrushHairGroup.MergeFrom(other.BrushHairGroup);
          break;
        case HairGroupBodyOneofCase.ProceduralHairGroup:
          if (ProceduralHairGroup == null) {
            ProceduralHairGroup = new global::CyveZo.Protobuf.Specifics.ProceduralHairGroup();
          }
          ProceduralHairGroup.MergeFrom(other.ProceduralHairGroup);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // When the same member is already active, its contents are copied into a new object
            // before reading, so repeated occurrences of field 1 merge. Assigning subBuilder then
            // replaces the stored object rather than changing it in place.
            global::CyveZo.Protobuf.Specifics.BrushHairGroup subBuilder = new global::CyveZo.Protobuf.Specifics.BrushHairGroup();
            if (hairGroupBodyCase_ == HairGroupBodyOneofCase.BrushHairGroup) {
              subBuilder.MergeFrom(BrushHairGroup);
            }
            input.ReadMessage(subBuilder);
            // If ProceduralHairGroup was active, this assignment drops it: the last field of the
            // oneof seen in the input wins.
            BrushHairGroup = subBuilder;
            break;
          }
          case 18: {
            global::CyveZo.Protobuf.Specifics.ProceduralHairGroup subBuilder = new global::CyveZo.Protobuf.Specifics.ProceduralHairGroup();
            if (hairGroupBodyCase_ == HairGroupBodyOneofCase.ProceduralHairGroup) {
              subBuilder.MergeFrom(ProceduralHairGroup);
            }
            input.ReadMessage(subBuilder);
            ProceduralHairGroup = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory yields an empty HairGroup, with case None, that MergeFrom(CodedInputStream) then
    /// fills.
    /// </summary>
    private static readonly pb::MessageParser<HairGroup> _parser = new pb::MessageParser<HairGroup>(() => new HairGroup());
  }

  #endregion

}
