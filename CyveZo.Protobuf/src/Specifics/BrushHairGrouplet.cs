/*
 * Describes a brush hair grouplet as a protobuf message and registers its descriptor.
 * BrushHairGroupletReflection builds the file descriptor once, from embedded serialised bytes plus
 * the descriptors of the four files it depends on, and BrushHairGrouplet.Descriptor reads its
 * message type from that descriptor. The message carries a string Id, an optional transfer element
 * info sub-message, and a brush_hair_body oneof that holds either an unpaired or a paired
 * grouplet, never both. MergeFrom(CodedInputStream) fills it from wire tags, CalculateSize and
 * WriteTo emit it back, and Clone, MergeFrom(other), Equals and GetHashCode cover the same fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/brush/brush_hair_grouplet.proto</summary>
  public static class BrushHairGroupletReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/brush/brush_hair_grouplet.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has already assigned descriptor by the time this getter runs,
      // because the runtime runs it before any static member of the class is first used.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on first use of the class. The dependency descriptors passed below are evaluated
    /// as arguments before FromGeneratedCode runs, so their files are built before this one.
    /// </summary>
    static BrushHairGroupletReflection() {
      // Concat rejoins the pieces before decoding, so any change to them alters the descriptor
      // bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjdzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVzaC9icnVzaF9oYWlyX2dy",
            "b3VwbGV0LnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxpEc3BlY2lmaWNz",
            "L3RyYW5zZmVyX2VsZW1lbnRfaW5mby9vcHRpb25hbF90cmFuc2Zlcl9lbGVt",
            "ZW50X2luZm8ucHJvdG8aPHNwZWNpZmljcy9hZGRpdGlvbi9oYWlyL2JydXNo",
            "L2JydXNoX2hhaXJfcGFyYW1ldGVyX3NldC5wcm90bxo+c3BlY2lmaWNzL2Fk",
            "ZGl0aW9uL2hhaXIvYnJ1c2gvcGFpcmVkX2JydXNoX2hhaXJfZ3JvdXBsZXQu",
            "cHJvdG8aQHNwZWNpZmljcy9hZGRpdGlvbi9oYWlyL2JydXNoL3VucGFpcmVk",
            "X2JydXNoX2hhaXJfZ3JvdXBsZXQucHJvdG8isgIKEUJydXNoSGFpckdyb3Vw",
            "bGV0EgoKAmlkGAEgASgJElAKFXRyYW5zZmVyX2VsZW1lbnRfaW5mbxgCIAEo",
            "CzIxLnZyb2lkX2NvcmUuc3BlY2lmaWNzLk9wdGlvbmFsVHJhbnNmZXJFbGVt",
            "ZW50SW5mbxJXChx1bnBhaXJlZF9icnVzaF9oYWlyX2dyb3VwbGV0GAMgASgL",
            "Mi8udnJvaWRfY29yZS5zcGVjaWZpY3MuVW5wYWlyZWRCcnVzaEhhaXJHcm91",
            "cGxldEgAElMKGnBhaXJlZF9icnVzaF9oYWlyX2dyb3VwbGV0GAQgASgLMi0u",
            "dnJvaWRfY29yZS5zcGVjaWZpY3MuUGFpcmVkQnJ1c2hIYWlyR3JvdXBsZXRI",
            "AEIRCg9icnVzaF9oYWlyX2JvZHlCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5T",
            "cGVjaWZpY3NiBnByb3RvMw=="));
      // Links the descriptor to CLR types: it names the four field properties and the
      // BrushHairBody oneof, which reflection uses to find the accessors on BrushHairGrouplet.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BrushHairParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.PairedBrushHairGroupletReflection.Descriptor, global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGroupletReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BrushHairGrouplet), global::CyveZo.Protobuf.Specifics.BrushHairGrouplet.Parser, new[]{ "Id", "TransferElementInfo", "UnpairedBrushHairGrouplet", "PairedBrushHairGrouplet" }, new[]{ "BrushHairBody" }, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// At most one of the two body messages is stored at a time, in brushHairBody_, and
  /// brushHairBodyCase_ says which one.
  /// </summary>
  public sealed class BrushHairGrouplet : pb::IMessage<BrushHairGrouplet> {
    /// <summary>
    /// One parser is shared by all callers; it creates an empty instance that
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<BrushHairGrouplet> _parser = new pb::MessageParser<BrushHairGrouplet>(() => new BrushHairGrouplet());
    /// <summary>
    /// Holds fields with unrecognised tags, which are re-emitted after the known fields in WriteTo.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BrushHairGrouplet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because this message is the first message type in the file descriptor built above.
      get { return global::CyveZo.Protobuf.Specifics.BrushHairGroupletReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGrouplet() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGrouplet(BrushHairGrouplet other) : this() {
      // Strings are immutable, so sharing the reference is enough; sub-messages are cloned deeply.
      id_ = other.id_;
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      // The active body is cloned through the setter for its case, which also sets the copy's
      // case; with case None the copy stays unset.
      switch (other.BrushHairBodyCase) {
        case BrushHairBodyOneofCase.UnpairedBrushHairGrouplet:
          UnpairedBrushHairGrouplet = other.UnpairedBrushHairGrouplet.Clone();
          break;
        case BrushHairBodyOneofCase.PairedBrushHairGrouplet:
          PairedBrushHairGrouplet = other.PairedBrushHairGrouplet.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGrouplet Clone() {
      return new BrushHairGrouplet(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts empty and cannot become null, because the setter rejects null; an empty Id counts as
    /// unset and is not serialised.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    /// <summary>Field number for the "unpaired_brush_hair_grouplet" field.</summary>
    public const int UnpairedBrushHairGroupletFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet UnpairedBrushHairGrouplet {
      // Returns null whenever the other body, or no body, is stored, so reading the inactive case
      // does not throw.
      get { return brushHairBodyCase_ == BrushHairBodyOneofCase.UnpairedBrushHairGrouplet ? (global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet) brushHairBody_ : null; }
      set {
        brushHairBody_ = value;
        // Assigning a non-null value replaces whatever body was stored, including a paired one;
        // assigning null clears the oneof entirely, even when a paired body was set.
        brushHairBodyCase_ = value == null ? BrushHairBodyOneofCase.None : BrushHairBodyOneofCase.UnpairedBrushHairGrouplet;
      }
    }

    /// <summary>Field number for the "paired_brush_hair_grouplet" field.</summary>
    public const int PairedBrushHairGroupletFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet PairedBrushHairGrouplet {
      get { return brushHairBodyCase_ == BrushHairBodyOneofCase.PairedBrushHairGrouplet ? (global::CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet) brushHairBody_ : null; }
      set {
        brushHairBody_ = value;
        brushHairBodyCase_ = value == null ? BrushHairBodyOneofCase.None : BrushHairBodyOneofCase.PairedBrushHairGrouplet;
      }
    }

    /// <summary>
    /// Holds an UnpairedBrushHairGrouplet or a PairedBrushHairGrouplet, matching
    /// brushHairBodyCase_, or null when the case is None.
    /// </summary>
    private object brushHairBody_;
    /// <summary>Enum of possible cases for the "brush_hair_body" oneof.</summary>
    public enum BrushHairBodyOneofCase {
      None = 0,
      /// <summary>
      /// Case values equal the field numbers 3 and 4; None is 0.
      /// </summary>
      UnpairedBrushHairGrouplet = 3,
      PairedBrushHairGrouplet = 4,
    }
    private BrushHairBodyOneofCase brushHairBodyCase_ = BrushHairBodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairBodyOneofCase BrushHairBodyCase {
      get { return brushHairBodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBrushHairBody() {
      brushHairBodyCase_ = BrushHairBodyOneofCase.None;
      brushHairBody_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BrushHairGrouplet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BrushHairGrouplet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      // For an inactive case the getter yields null on both sides, which object.Equals counts as
      // equal, so in effect only the active body is compared by value.
      if (!object.Equals(UnpairedBrushHairGrouplet, other.UnpairedBrushHairGrouplet)) return false;
      if (!object.Equals(PairedBrushHairGrouplet, other.PairedBrushHairGrouplet)) return false;
      if (BrushHairBodyCase != other.BrushHairBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty Id is skipped, matching WriteTo, which omits it; the case number is XORed in
      // below, so the two body kinds can hash differently even when their contents hash alike.
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
      if (brushHairBodyCase_ == BrushHairBodyOneofCase.UnpairedBrushHairGrouplet) hash ^= UnpairedBrushHairGrouplet.GetHashCode();
      if (brushHairBodyCase_ == BrushHairBodyOneofCase.PairedBrushHairGrouplet) hash ^= PairedBrushHairGrouplet.GetHashCode();
      hash ^= (int) brushHairBodyCase_;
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
      // Id goes out with tag 10 (field 1, length-delimited) only when non-empty; tags 18, 26 and
      // 34 below are fields 2, 3 and 4 with the same wire type.
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (transferElementInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(TransferElementInfo);
      }
      // Only the active oneof member is written, so the output never carries both body kinds.
      if (brushHairBodyCase_ == BrushHairBodyOneofCase.UnpairedBrushHairGrouplet) {
        output.WriteRawTag(26);
        output.WriteMessage(UnpairedBrushHairGrouplet);
      }
      if (brushHairBodyCase_ == BrushHairBodyOneofCase.PairedBrushHairGrouplet) {
        output.WriteRawTag(34);
        output.WriteMessage(PairedBrushHairGrouplet);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sizes mirror WriteTo field by field: one tag byte plus the length-prefixed payload for
      // each present field. For example, Id "ab" adds 1 + 1 + 2 = 4 bytes; the two methods must
      // stay in step.
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (brushHairBodyCase_ == BrushHairBodyOneofCase.UnpairedBrushHairGrouplet) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UnpairedBrushHairGrouplet);
      }
      if (brushHairBodyCase_ == BrushHairBodyOneofCase.PairedBrushHairGrouplet) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PairedBrushHairGrouplet);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BrushHairGrouplet other) {
      if (other == null) {
        return;
      }
      // An empty Id in other leaves the local Id unchanged, since empty means unset.
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.transferElementInfo_ != null) {
        if (transferElementInfo_ == null) {
          transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
      // When other's active body is the same kind as the local one, it is merged into it. When it
      // is the other kind, the getter returns null, so a fresh instance is assigned; the setter
      // then switches the case, which drops the local body of the other kind.
      switch (other.BrushHairBodyCase) {
        case BrushHairBodyOneofCase.UnpairedBrushHairGrouplet:
          if (UnpairedBrushHairGrouplet == null) {
            UnpairedBrushHairGrouplet = new global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet();
          }
          UnpairedBrushHairGrouplet.MergeFrom(other.UnpairedBrushHairGrouplet);
          break;
        case BrushHairBodyOneofCase.PairedBrushHairGrouplet:
          if (PairedBrushHairGrouplet == null) {
            PairedBrushHairGrouplet = new global::CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet();
          }
          PairedBrushHairGrouplet.MergeFrom(other.PairedBrushHairGrouplet);
          break;
      }

      // Unknown fields from both sides are combined into the local set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unmatched tags, including known field numbers with another wire type, are kept
            // rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Later tag-10 occurrences overwrite earlier ones.
            Id = input.ReadString();
            break;
          }
          case 18: {
            if (transferElementInfo_ == null) {
              transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
            }
            // A repeated tag 18 merges into the same instance instead of replacing it.
            input.ReadMessage(transferElementInfo_);
            break;
          }
          case 26: {
            // A fresh builder is used, so a stored paired body is discarded once this one is
            // assigned. When the current body is already unpaired, its contents are copied in
            // first, so repeated tag-26 occurrences merge rather than replace.
            global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet subBuilder = new global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet();
            if (brushHairBodyCase_ == BrushHairBodyOneofCase.UnpairedBrushHairGrouplet) {
              subBuilder.MergeFrom(UnpairedBrushHairGrouplet);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter switches brushHairBodyCase_ to
            // UnpairedBrushHairGrouplet.
            UnpairedBrushHairGrouplet = subBuilder;
            break;
          }
          case 34: {
            // Tag 34 follows the same steps: the last body kind read wins, and repeated paired
            // bodies are merged.
            global::CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet subBuilder = new global::CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet();
            if (brushHairBodyCase_ == BrushHairBodyOneofCase.PairedBrushHairGrouplet) {
              subBuilder.MergeFrom(PairedBrushHairGrouplet);
            }
            input.ReadMessage(subBuilder);
            PairedBrushHairGrouplet = subBuilder;
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
