/*
 * Defines a message whose five string fields form one oneof, "body", so at most one of them is set
 * at a time, together with the holder that builds its descriptor. All five fields share one object
 * slot, body_, and a case tag, bodyCase_. Every setter stores its value and switches the tag, so
 * setting one field silently drops the one set before, and every getter returns "" unless the tag
 * names it. Whether a field is set, not whether it is empty, decides what is written, hashed and
 * merged. Parsing, copying and merging all go through the public setters, which keeps body_ and
 * bodyCase_ in step.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_entry.proto</summary>
  public static partial class TransferableGroupEntryReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_entry.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Written once by the static constructor and read only through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs before the first read of Descriptor, so the property never returns null to callers.
    /// </summary>
    static TransferableGroupEntryReflection() {
      // The joined base64 fragments decode to the serialized descriptor bytes; they must stay
      // intact for FromGeneratedCode to accept them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cj90cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZW50cnkucHJvdG8SGHZyb2lkX2NvcmUudHJhbnNmZXJhYmxl",
            "cyLeAQoWVHJhbnNmZXJhYmxlR3JvdXBFbnRyeRIfChV0cmFuc2ZlcmFibGVf",
            "Z3JvdXBfaWQYASABKAlIABIZCg90cmFuc2ZlcmFibGVfaWQYAiABKAlIABIk",
            "ChpjbGVhcmluZ190cmFuc2ZlcmFibGVfdHlwZRgDIAEoCUgAEi0KI2NsZWFy",
            "aW5nX3RyYW5zZmVyYWJsZV9yZXNvdXJjZV9uYW1lGAQgASgJSAASKwohcmVj",
            "b21tZW5kZWRfdHJhbnNmZXJhYmxlX2dyb3VwX2lkGAUgASgJSABCBgoEYm9k",
            "eUIgqgIdQ3l2ZVpvLlByb3RvYnVmLlRyYW5zZmVyYWJsZXNiBnByb3RvMw=="));
      // The property names are listed in field order, 1 to 5. The second array declares the single
      // oneof, "Body", whose members are those five fields. The remaining nulls mean there are no
      // nested enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEntry), global::CyveZo.Protobuf.Transferables.TransferableGroupEntry.Parser, new[]{ "TransferableGroupId", "TransferableId", "ClearingTransferableType", "ClearingTransferableResourceName", "RecommendedTransferableGroupId" }, new[]{ "Body" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableGroupEntry : pb::IMessage<TransferableGroupEntry>
  {
    /// <summary>
    /// Shared parser; its factory gives each parse a fresh instance whose case is None.
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEntry> _parser = new pb::MessageParser<TransferableGroupEntry>(() => new TransferableGroupEntry());
    /// <summary>
    /// Null until an unrecognized field arrives; the uses below check for null before touching it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEntry> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type in this file's descriptor.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEntryReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEntry() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEntry(TransferableGroupEntry other) : this() {
      // Only the active case is copied, through its setter, which also sets bodyCase_. When the
      // case is None nothing is assigned, so the copy keeps its own initial None.
      switch (other.BodyCase) {
        case BodyOneofCase.TransferableGroupId:
          TransferableGroupId = other.TransferableGroupId;
          break;
        case BodyOneofCase.TransferableId:
          TransferableId = other.TransferableId;
          break;
        case BodyOneofCase.ClearingTransferableType:
          ClearingTransferableType = other.ClearingTransferableType;
          break;
        case BodyOneofCase.ClearingTransferableResourceName:
          ClearingTransferableResourceName = other.ClearingTransferableResourceName;
          break;
        case BodyOneofCase.RecommendedTransferableGroupId:
          RecommendedTransferableGroupId = other.RecommendedTransferableGroupId;
          break;
      }

      // Copied after the switch so unknown fields carry over whatever the body case is.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEntry Clone() {
      return new TransferableGroupEntry(this);
    }

    /// <summary>Field number for the "transferable_group_id" field.</summary>
    public const int TransferableGroupIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransferableGroupId {
      // The cast is valid because bodyCase_ equals TransferableGroupId only after this setter
      // stored a non-null string. In any other case the getter gives "" instead of the other
      // field's value.
      get { return HasTransferableGroupId ? (string) body_ : ""; }
      set {
        // Storing here overwrites whatever another oneof field had put in body_.
        body_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        // Switching the case is what makes this field the one that is set. For example, setting
        // TransferableId and then this field leaves HasTransferableId false.
        bodyCase_ = BodyOneofCase.TransferableGroupId;
      }
    }
    /// <summary>Gets whether the "transferable_group_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasTransferableGroupId {
      get { return bodyCase_ == BodyOneofCase.TransferableGroupId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "transferable_group_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearTransferableGroupId() {
      // Only clears when this field is the active one, so calling it while another field is set
      // leaves that field alone.
      if (HasTransferableGroupId) {
        ClearBody();
      }
    }

    /// <summary>Field number for the "transferable_id" field.</summary>
    public const int TransferableIdFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransferableId {
      // Returns "" whenever another field, or none, is active, even though body_ may hold a
      // string.
      get { return HasTransferableId ? (string) body_ : ""; }
      set {
        // Like every setter here, this replaces the current body value and the active case
        // together.
        body_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        bodyCase_ = BodyOneofCase.TransferableId;
      }
    }
    /// <summary>Gets whether the "transferable_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasTransferableId {
      get { return bodyCase_ == BodyOneofCase.TransferableId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "transferable_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearTransferableId() {
      if (HasTransferableId) {
        ClearBody();
      }
    }

    /// <summary>Field number for the "clearing_transferable_type" field.</summary>
    public const int ClearingTransferableTypeFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClearingTransferableType {
      // The same rule as the other getters: the value is shown only while this field is the active
      // case.
      get { return HasClearingTransferableType ? (string) body_ : ""; }
      set {
        body_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        bodyCase_ = BodyOneofCase.ClearingTransferableType;
      }
    }
    /// <summary>Gets whether the "clearing_transferable_type" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasClearingTransferableType {
      get { return bodyCase_ == BodyOneofCase.ClearingTransferableType; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "clearing_transferable_type" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearClearingTransferableType() {
      if (HasClearingTransferableType) {
        ClearBody();
      }
    }

    /// <summary>Field number for the "clearing_transferable_resource_name" field.</summary>
    public const int ClearingTransferableResourceNameFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClearingTransferableResourceName {
      // Returns "" unless field 4 is the active case; the cast relies on the setter having stored
      // a string.
      get { return HasClearingTransferableResourceName ? (string) body_ : ""; }
      set {
        body_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        bodyCase_ = BodyOneofCase.ClearingTransferableResourceName;
      }
    }
    /// <summary>Gets whether the "clearing_transferable_resource_name" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasClearingTransferableResourceName {
      get { return bodyCase_ == BodyOneofCase.ClearingTransferableResourceName; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "clearing_transferable_resource_name" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearClearingTransferableResourceName() {
      if (HasClearingTransferableResourceName) {
        ClearBody();
      }
    }

    /// <summary>Field number for the "recommended_transferable_group_id" field.</summary>
    public const int RecommendedTransferableGroupIdFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RecommendedTransferableGroupId {
      // Returns "" unless field 5 is the active case.
      get { return HasRecommendedTransferableGroupId ? (string) body_ : ""; }
      set {
        body_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        bodyCase_ = BodyOneofCase.RecommendedTransferableGroupId;
      }
    }
    /// <summary>Gets whether the "recommended_transferable_group_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasRecommendedTransferableGroupId {
      get { return bodyCase_ == BodyOneofCase.RecommendedTransferableGroupId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "recommended_transferable_group_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearRecommendedTransferableGroupId() {
      if (HasRecommendedTransferableGroupId) {
        ClearBody();
      }
    }

    /// <summary>
    /// Holds the single value of whichever oneof field is active, always a string set through a
    /// setter, or null when the case is None.
    /// </summary>
    private object body_;
    /// <summary>Enum of possible cases for the "body" oneof.</summary>
    public enum BodyOneofCase {
      /// <summary>
      /// The non-None values equal the field numbers 1 to 5, and GetHashCode mixes these ints into
      /// the hash.
      /// </summary>
      None = 0,
      TransferableGroupId = 1,
      TransferableId = 2,
      ClearingTransferableType = 3,
      ClearingTransferableResourceName = 4,
      RecommendedTransferableGroupId = 5,
    }
    /// <summary>
    /// Starts as None, so a new message has no body field set and all five getters return "".
    /// </summary>
    private BodyOneofCase bodyCase_ = BodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BodyOneofCase BodyCase {
      get { return bodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBody() {
      // Resets the case and the slot together, so no stale value stays behind a None case.
      bodyCase_ = BodyOneofCase.None;
      body_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEntry);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEntry other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each getter returns "" unless its field is active, so these five checks compare the active
      // values.
      if (TransferableGroupId != other.TransferableGroupId) return false;
      if (TransferableId != other.TransferableId) return false;
      if (ClearingTransferableType != other.ClearingTransferableType) return false;
      if (ClearingTransferableResourceName != other.ClearingTransferableResourceName) return false;
      if (RecommendedTransferableGroupId != other.RecommendedTransferableGroupId) return false;
      // This check is needed because an entry with no field set and one with a field set to ""
      // give identical getter results; only the case tells them apart.
      if (BodyCase != other.BodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active field can pass its Has check, so at most one string hash is mixed in.
      if (HasTransferableGroupId) hash ^= TransferableGroupId.GetHashCode();
      if (HasTransferableId) hash ^= TransferableId.GetHashCode();
      if (HasClearingTransferableType) hash ^= ClearingTransferableType.GetHashCode();
      if (HasClearingTransferableResourceName) hash ^= ClearingTransferableResourceName.GetHashCode();
      if (HasRecommendedTransferableGroupId) hash ^= RecommendedTransferableGroupId.GetHashCode();
      // Mixing in the case keeps an unset body and an empty-but-set field from always hashing
      // alike, in line with Equals.
      hash ^= (int) bodyCase_;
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
      // Unlike the plain string field in the float element, the test is whether the field is set,
      // not its length, so a set "" is still written, as tag plus a zero length.
      if (HasTransferableGroupId) {
        // 10 is (field 1 << 3) | wire type 2, which is length-delimited.
        output.WriteRawTag(10);
        output.WriteString(TransferableGroupId);
      }
      if (HasTransferableId) {
        // 18 is (field 2 << 3) | wire type 2.
        output.WriteRawTag(18);
        output.WriteString(TransferableId);
      }
      if (HasClearingTransferableType) {
        // 26 is (field 3 << 3) | wire type 2.
        output.WriteRawTag(26);
        output.WriteString(ClearingTransferableType);
      }
      if (HasClearingTransferableResourceName) {
        // 34 is (field 4 << 3) | wire type 2.
        output.WriteRawTag(34);
        output.WriteString(ClearingTransferableResourceName);
      }
      if (HasRecommendedTransferableGroupId) {
        // 42 is (field 5 << 3) | wire type 2.
        output.WriteRawTag(42);
        output.WriteString(RecommendedTransferableGroupId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasTransferableGroupId) {
        // The same Has checks as WriteTo. A set "" still counts 1 tag byte + 1 length byte = 2
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransferableGroupId);
      }
      if (HasTransferableId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransferableId);
      }
      if (HasClearingTransferableType) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClearingTransferableType);
      }
      if (HasClearingTransferableResourceName) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClearingTransferableResourceName);
      }
      if (HasRecommendedTransferableGroupId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RecommendedTransferableGroupId);
      }
      // Unknown fields add their own encoded size, since WriteTo writes them after the body.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEntry other) {
      if (other == null) {
        return;
      }
      // The case of other decides what is copied. A None case in other leaves this body untouched,
      // and any set case, even "", replaces this entry's current body field.
      switch (other.BodyCase) {
        case BodyOneofCase.TransferableGroupId:
          TransferableGroupId = other.TransferableGroupId;
          break;
        case BodyOneofCase.TransferableId:
          TransferableId = other.TransferableId;
          break;
        case BodyOneofCase.ClearingTransferableType:
          ClearingTransferableType = other.ClearingTransferableType;
          break;
        case BodyOneofCase.ClearingTransferableResourceName:
          ClearingTransferableResourceName = other.ClearingTransferableResourceName;
          break;
        case BodyOneofCase.RecommendedTransferableGroupId:
          RecommendedTransferableGroupId = other.RecommendedTransferableGroupId;
          break;
      }

      // Unknown fields are merged whatever the body case is, after the body has been handled.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is end-group; returning leaves that tag for the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags not listed below, including fields 1 to 5 with a wire type other than 2, go to
            // the unknown set.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Reading through the setter switches the active case. If the input holds several body
            // fields, each one replaces the last, and the final one read wins.
            TransferableGroupId = input.ReadString();
            break;
          }
          case 18: {
            TransferableId = input.ReadString();
            break;
          }
          case 26: {
            ClearingTransferableType = input.ReadString();
            break;
          }
          case 34: {
            ClearingTransferableResourceName = input.ReadString();
            break;
          }
          case 42: {
            // Like the other cases, this replaces any body field read earlier in the same input.
            RecommendedTransferableGroupId = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
