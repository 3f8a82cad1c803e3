/*
 * Defines PartOverride, a protobuf message whose single oneof, override_status, holds either a
 * replacement Part or one of two Empty markers, Removed and DontCare, and defines the static
 * holder of its file descriptor. PartOverrideReflection's static constructor builds that
 * descriptor against the Empty and Part descriptors and registers PartOverride with its three
 * field properties and the OverrideStatus oneof. The object field overrideStatus_ and the enum
 * overrideStatusCase_ together store the oneof. Every getter, writer, size step and merge step
 * checks the enum before touching the object.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/base/part_group/part_override.proto</summary>
  public static partial class PartOverrideReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/base/part_group/part_override.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor, which the runtime runs before this getter
      // is first used.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Decodes the embedded base64 descriptor and resolves its message references against the Empty
    /// and Part file descriptors.
    /// </summary>
    static PartOverrideReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci1zcGVjaWZpY3MvYmFzZS9wYXJ0X2dyb3VwL3BhcnRfb3ZlcnJpZGUucHJv",
            "dG8SFHZyb2lkX2NvcmUuc3BlY2lmaWNzGhtnb29nbGUvcHJvdG9idWYvZW1w",
            "dHkucHJvdG8aHnNwZWNpZmljcy9iYXNlL3BhcnQvcGFydC5wcm90byKuAQoM",
            "UGFydE92ZXJyaWRlEjMKDW92ZXJyaWRlX3BhcnQYASABKAsyGi52cm9pZF9j",
            "b3JlLnNwZWNpZmljcy5QYXJ0SAASKQoHcmVtb3ZlZBgCIAEoCzIWLmdvb2ds",
            "ZS5wcm90b2J1Zi5FbXB0eUgAEisKCWRvbnRfY2FyZRgDIAEoCzIWLmdvb2ds",
            "ZS5wcm90b2J1Zi5FbXB0eUgAQhEKD292ZXJyaWRlX3N0YXR1c0IcqgIZQ3l2",
            "ZVpvLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // The property names are listed in field-number order, and "OverrideStatus" names the oneof
      // so reflection can reach its case and clear members.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::CyveZo.Protobuf.Specifics.PartReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.PartOverride), global::CyveZo.Protobuf.Specifics.PartOverride.Parser, new[]{ "OverridePart", "Removed", "DontCare" }, new[]{ "OverrideStatus" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartOverride : pb::IMessage<PartOverride>
  {
    /// <summary>
    /// Shared parser. Each parse starts from a fresh PartOverride with no case set.
    /// </summary>
    private static readonly pb::MessageParser<PartOverride> _parser = new pb::MessageParser<PartOverride>(() => new PartOverride());
    /// <summary>
    /// Holds fields read under unrecognized tags, and stays null until one is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PartOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The type info above registers a single message, so PartOverride sits at index 0.
      get { return global::CyveZo.Protobuf.Specifics.PartOverrideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartOverride() {
      OnConstruction();
    }

    /// <summary>
    /// Partial hook run at the end of the parameterless constructor, so it also runs before the
    /// copy constructor copies fields.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartOverride(PartOverride other) : this() {
      // Only the active case is cloned. With None nothing is copied, and the copy starts with no
      // case set.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.OverridePart:
          // Assigning through the setter also sets the copy's case.
          OverridePart = other.OverridePart.Clone();
          break;
        case OverrideStatusOneofCase.Removed:
          Removed = other.Removed.Clone();
          break;
        case OverrideStatusOneofCase.DontCare:
          DontCare = other.DontCare.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartOverride Clone() {
      return new PartOverride(this);
    }

    /// <summary>Field number for the "override_part" field.</summary>
    public const int OverridePartFieldNumber = 1;
    /// <summary>
    /// The getter returns null unless this case is active, even when another case holds an object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Part OverridePart {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.OverridePart ? (global::CyveZo.Protobuf.Specifics.Part) overrideStatus_ : null; }
      set {
        // A non-null value replaces whatever case was active. Null clears the oneof whichever case
        // was set, not just this one.
        overrideStatus_ = value;
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.OverridePart;
      }
    }

    /// <summary>Field number for the "removed" field.</summary>
    public const int RemovedFieldNumber = 2;
    /// <summary>
    /// Empty has no fields, so this case is told apart from DontCare only by overrideStatusCase_.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Empty Removed {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.Removed ? (global::Google.Protobuf.WellKnownTypes.Empty) overrideStatus_ : null; }
      set {
        overrideStatus_ = value;
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.Removed;
      }
    }

    /// <summary>Field number for the "dont_care" field.</summary>
    public const int DontCareFieldNumber = 3;
    /// <summary>
    /// Same storage rules as Removed, told apart only by the DontCare case.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Empty DontCare {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.DontCare ? (global::Google.Protobuf.WellKnownTypes.Empty) overrideStatus_ : null; }
      set {
        overrideStatus_ = value;
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.DontCare;
      }
    }

    /// <summary>
    /// Holds the active case's message, or null when the case is None. It is read only through the
    /// typed getters after a case check.
    /// </summary>
    private object overrideStatus_;
    /// <summary>Enum of possible cases for the "override_status" oneof.</summary>
    public enum OverrideStatusOneofCase {
      /// <summary>
      /// The enum values equal the field numbers, with None = 0 meaning no field is set.
      /// </summary>
      None = 0,
      OverridePart = 1,
      Removed = 2,
      DontCare = 3,
    }
    private OverrideStatusOneofCase overrideStatusCase_ = OverrideStatusOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideStatusOneofCase OverrideStatusCase {
      get { return overrideStatusCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOverrideStatus() {
      // Both fields are reset together, so the case and the stored object never disagree.
      overrideStatusCase_ = OverrideStatusOneofCase.None;
      overrideStatus_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PartOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PartOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive cases read as null on both sides, so these three checks compare only the active
      // value.
      if (!object.Equals(OverridePart, other.OverridePart)) return false;
      if (!object.Equals(Removed, other.Removed)) return false;
      if (!object.Equals(DontCare, other.DontCare)) return false;
      if (OverrideStatusCase != other.OverrideStatusCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverridePart) hash ^= OverridePart.GetHashCode();
      if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) hash ^= Removed.GetHashCode();
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) hash ^= DontCare.GetHashCode();
      // Mixing in the case number separates Removed from DontCare, which both hold an Empty. Only
      // the XOR with 2 or 3 tells their hashes apart.
      hash ^= (int) overrideStatusCase_;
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
      // At most one of these three blocks runs, because only one case can be active.
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverridePart) {
        // Tag 10 = (1 << 3) | 2. Removed uses 18 and DontCare uses 26.
        output.WriteRawTag(10);
        output.WriteMessage(OverridePart);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) {
        output.WriteRawTag(18);
        // An Empty still writes its tag and a zero length byte, so the chosen case survives a
        // round trip.
        output.WriteMessage(Removed);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
        output.WriteRawTag(26);
        output.WriteMessage(DontCare);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverridePart) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OverridePart);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) {
        // For an Empty this adds 1 tag byte plus 1 length byte, 2 in all.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Removed);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DontCare);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PartOverride other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // A source whose case is None leaves this instance's case and value as they were.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.OverridePart:
          // The getter returns null when a different case is active, so a new Part replaces that
          // other case rather than merging into it.
          if (OverridePart == null) {
            OverridePart = new global::CyveZo.Protobuf.Specifics.Part();
          }
          OverridePart.MergeFrom(other.OverridePart);
          break;
        case OverrideStatusOneofCase.Removed:
          if (Removed == null) {
            Removed = new global::Google.Protobuf.WellKnownTypes.Empty();
          }
          // The Empty carries no field data, so the main effect is the case switch made above.
          Removed.MergeFrom(other.Removed);
          break;
        case OverrideStatusOneofCase.DontCare:
          if (DontCare == null) {
            DontCare = new global::Google.Protobuf.WellKnownTypes.Empty();
          }
          DontCare.MergeFrom(other.DontCare);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type, and 4 marks an end-group tag.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unknown tags are kept, so WriteTo emits them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A fresh Part is built and, when this case is already active, first filled with the
            // current value. Repeated field-1 records therefore merge, while a record for another
            // case replaces the old one.
            global::CyveZo.Protobuf.Specifics.Part subBuilder = new global::CyveZo.Protobuf.Specifics.Part();
            if (overrideStatusCase_ == OverrideStatusOneofCase.OverridePart) {
              subBuilder.MergeFrom(OverridePart);
            }
            input.ReadMessage(subBuilder);
            // The setter switches the case to OverridePart and drops any other case's value.
            OverridePart = subBuilder;
            break;
          }
          case 18: {
            // Same build-and-replace steps as case 10, for field 2.
            global::Google.Protobuf.WellKnownTypes.Empty subBuilder = new global::Google.Protobuf.WellKnownTypes.Empty();
            if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) {
              subBuilder.MergeFrom(Removed);
            }
            input.ReadMessage(subBuilder);
            Removed = subBuilder;
            break;
          }
          case 26: {
            // Same build-and-replace steps as case 10, for field 3.
            global::Google.Protobuf.WellKnownTypes.Empty subBuilder = new global::Google.Protobuf.WellKnownTypes.Empty();
            if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
              subBuilder.MergeFrom(DontCare);
            }
            input.ReadMessage(subBuilder);
            DontCare = subBuilder;
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
