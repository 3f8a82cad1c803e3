/*
 * Defines two protobuf messages: MeshOverrideEntry, which pairs an optional MeshOverrideCondition
 * with a mesh id string, and MeshOverrideCondition, which holds two repeated string lists of
 * positive and negative flags. The static reflection class builds the file descriptor from its
 * embedded serialized bytes and registers both CLR types with their parsers and property names.
 * Each message's Descriptor property looks its type up by position in that descriptor. Parsing
 * runs through MergeFrom(CodedInputStream), which dispatches on the tag. Writing runs through
 * WriteTo, and CalculateSize returns the same byte count. Unknown tags are kept during parsing and
 * written back.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/part_group/mesh_override_entry.proto</summary>
  public static partial class MeshOverrideEntryReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/part_group/mesh_override_entry.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The static constructor runs once, before the first use of Descriptor; the dependency array
    /// is empty because this schema relies on no other descriptor.
    /// </summary>
    static MeshOverrideEntryReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cithc3NldHMvcGFydF9ncm91cC9tZXNoX292ZXJyaWRlX2VudHJ5LnByb3Rv",
            "Egp2cm9pZF9jb3JlIloKEU1lc2hPdmVycmlkZUVudHJ5EjQKCWNvbmRpdGlv",
            "bhgBIAEoCzIhLnZyb2lkX2NvcmUuTWVzaE92ZXJyaWRlQ29uZGl0aW9uEg8K",
            "B21lc2hfaWQYAiABKAkiRwoVTWVzaE92ZXJyaWRlQ29uZGl0aW9uEhYKDnBv",
            "c2l0aXZlX2ZsYWdzGAEgAygJEhYKDm5lZ2F0aXZlX2ZsYWdzGAIgAygJQhKq",
            "Ag9DeXZlWm8uUHJvdG9idWZiBnByb3RvMw=="));
      // The type entries must follow the message order in the descriptor, because
      // MeshOverrideEntry reads MessageTypes[0] and MeshOverrideCondition reads MessageTypes[1].
      // The property names in each entry follow that message's field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.MeshOverrideEntry), global::CyveZo.Protobuf.MeshOverrideEntry.Parser, new[]{ "Condition", "MeshId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.MeshOverrideCondition), global::CyveZo.Protobuf.MeshOverrideCondition.Parser, new[]{ "PositiveFlags", "NegativeFlags" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MeshOverrideEntry : pb::IMessage<MeshOverrideEntry>
  {
    /// <summary>
    /// The shared parser creates a new empty instance for each parse, so parsed messages never
    /// share state with earlier ones.
    /// </summary>
    private static readonly pb::MessageParser<MeshOverrideEntry> _parser = new pb::MessageParser<MeshOverrideEntry>(() => new MeshOverrideEntry());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MeshOverrideEntry> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.MeshOverrideEntryReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverrideEntry() {
      // OnConstruction is a partial method, so if no implementing declaration exists, the language
      // removes this call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverrideEntry(MeshOverrideEntry other) : this() {
      // Deep copy: the condition is cloned so that editing the copy's flag lists never changes the
      // source. The string is shared, because strings are immutable.
      condition_ = other.condition_ != null ? other.condition_.Clone() : null;
      meshId_ = other.meshId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverrideEntry Clone() {
      return new MeshOverrideEntry(this);
    }

    /// <summary>Field number for the "condition" field.</summary>
    public const int ConditionFieldNumber = 1;
    private global::CyveZo.Protobuf.MeshOverrideCondition condition_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.MeshOverrideCondition Condition {
      get { return condition_; }
      set {
        // Null is accepted and means the condition is absent, so WriteTo leaves field 1 out. An
        // empty condition object, by contrast, is still written as a zero-length message.
        condition_ = value;
      }
    }

    /// <summary>Field number for the "mesh_id" field.</summary>
    public const int MeshIdFieldNumber = 2;
    private string meshId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MeshId {
      get { return meshId_; }
      set {
        // Null is rejected here. An empty string stands for "not set" and is never written to the
        // wire.
        meshId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MeshOverrideEntry);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MeshOverrideEntry other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // A null condition and an empty condition compare unequal here, which matches the wire form:
      // the empty one still writes tag 10 with length 0.
      if (!object.Equals(Condition, other.Condition)) return false;
      if (MeshId != other.MeshId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields at their default are skipped, so an unset MeshId hashes the same way it compares in
      // Equals.
      int hash = 1;
      if (condition_ != null) hash ^= Condition.GetHashCode();
      if (MeshId.Length != 0) hash ^= MeshId.GetHashCode();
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
      if (condition_ != null) {
        // Tag 10 is field 1 with wire type 2 (1 * 8 + 2), and tag 18 below is field 2 (2 * 8 + 2);
        // both are length-delimited.
        output.WriteRawTag(10);
        output.WriteMessage(Condition);
      }
      if (MeshId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(MeshId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (condition_ != null) {
        // Each field costs one tag byte plus a length prefix plus the payload. For example, MeshId
        // "abc" takes 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Condition);
      }
      if (MeshId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MeshId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MeshOverrideEntry other) {
      if (other == null) {
        return;
      }
      if (other.condition_ != null) {
        // The local condition is created only when missing. Merging then appends the other
        // condition's flag lists to the ones already held, so nothing is replaced.
        if (condition_ == null) {
          Condition = new global::CyveZo.Protobuf.MeshOverrideCondition();
        }
        Condition.MergeFrom(other.Condition);
      }
      // An empty MeshId in other cannot be told apart from "not set", so it never clears a
      // non-empty value here.
      if (other.MeshId.Length != 0) {
        MeshId = other.MeshId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group. Returning here leaves the end tag for the caller that opened the
      // group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags this schema does not know are stored, not dropped, so WriteTo can write them
            // back after the known fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (condition_ == null) {
              // Reusing the existing condition means that if field 1 appears several times, each
              // occurrence merges into one condition instead of replacing it.
              Condition = new global::CyveZo.Protobuf.MeshOverrideCondition();
            }
            input.ReadMessage(Condition);
            break;
          }
          case 18: {
            // If field 2 appears more than once, the last value read wins.
            MeshId = input.ReadString();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MeshOverrideCondition : pb::IMessage<MeshOverrideCondition>
  {
    private static readonly pb::MessageParser<MeshOverrideCondition> _parser = new pb::MessageParser<MeshOverrideCondition>(() => new MeshOverrideCondition());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MeshOverrideCondition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1: MeshOverrideCondition is the second message registered in the reflection class.
      get { return global::CyveZo.Protobuf.MeshOverrideEntryReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverrideCondition() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverrideCondition(MeshOverrideCondition other) : this() {
      // Both flag lists are cloned, so adding to the copy's lists leaves the source unchanged.
      positiveFlags_ = other.positiveFlags_.Clone();
      negativeFlags_ = other.negativeFlags_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverrideCondition Clone() {
      return new MeshOverrideCondition(this);
    }

    /// <summary>Field number for the "positive_flags" field.</summary>
    public const int PositiveFlagsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1, length-delimited. Every flag string is written with its own tag, in list
    /// order.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_positiveFlags_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> positiveFlags_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> PositiveFlags {
      get { return positiveFlags_; }
    }

    /// <summary>Field number for the "negative_flags" field.</summary>
    public const int NegativeFlagsFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_negativeFlags_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> negativeFlags_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> NegativeFlags {
      get { return negativeFlags_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MeshOverrideCondition);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MeshOverrideCondition other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists compare element by element in order, so the same flags in a different order make
      // two conditions unequal.
      if(!positiveFlags_.Equals(other.positiveFlags_)) return false;
      if(!negativeFlags_.Equals(other.negativeFlags_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= positiveFlags_.GetHashCode();
      hash ^= negativeFlags_.GetHashCode();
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
      // Positive flags are written before negative ones, following ascending field numbers. An
      // empty list writes nothing.
      positiveFlags_.WriteTo(output, _repeated_positiveFlags_codec);
      negativeFlags_.WriteTo(output, _repeated_negativeFlags_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each list entry costs one tag byte, one length byte for short strings, and the UTF-8
      // bytes. For example, flags "x" and "yz" take (1 + 1 + 1) + (1 + 1 + 2) = 7 bytes.
      size += positiveFlags_.CalculateSize(_repeated_positiveFlags_codec);
      size += negativeFlags_.CalculateSize(_repeated_negativeFlags_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MeshOverrideCondition other) {
      if (other == null) {
        return;
      }
      // Add appends without removing duplicates. Merging ["a"] into ["a"] gives ["a", "a"], so
      // merging the same condition twice doubles its entries.
      positiveFlags_.Add(other.positiveFlags_);
      negativeFlags_.Add(other.negativeFlags_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each occurrence of tag 10 on the wire appends one string, so repeated tags build the
            // list in the order read.
            positiveFlags_.AddEntriesFrom(input, _repeated_positiveFlags_codec);
            break;
          }
          case 18: {
            negativeFlags_.AddEntriesFrom(input, _repeated_negativeFlags_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
