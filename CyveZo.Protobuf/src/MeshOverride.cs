/*
 * Defines a message with a string Key, a list of string Flags, an int Priority and a list of
 * MeshOverrideEntry messages. It provides the serialization, parsing, merging, equality and
 * cloning members that the Google.Protobuf runtime expects of a message, and its descriptor is the
 * first message type of MeshOverrideReflection.Descriptor. Singular fields follow proto3 rules:
 * empty or zero values are neither written nor merged. The two lists are exposed only through
 * getters, so callers change them in place, and merging always appends to them rather than
 * replacing them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MeshOverride : pb::IMessage<MeshOverride>
  {
    private static readonly pb::MessageParser<MeshOverride> _parser = new pb::MessageParser<MeshOverride>(() => new MeshOverride());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MeshOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.MeshOverrideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverride() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverride(MeshOverride other) : this() {
      key_ = other.key_;
      // Both lists are copied into new RepeatedField instances, so adding to or removing from the
      // clone's lists leaves the source untouched.
      flags_ = other.flags_.Clone();
      priority_ = other.priority_;
      entries_ = other.entries_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshOverride Clone() {
      return new MeshOverride(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    /// <summary>
    /// The empty string is the unset value, and the setter below rejects null, so Key.Length is
    /// always safe to read.
    /// </summary>
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "flags" field.</summary>
    public const int FlagsFieldNumber = 2;
    /// <summary>
    /// Tag 18 = (2 &lt;&lt; 3) | 2, so each flag string is written as its own length-delimited
    /// record under field 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_flags_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// This list is readonly and never null. An empty list means no flags and is written as
    /// nothing.
    /// </summary>
    private readonly pbc::RepeatedField<string> flags_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> Flags {
      get { return flags_; }
    }

    /// <summary>Field number for the "priority" field.</summary>
    public const int PriorityFieldNumber = 3;
    private int priority_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Priority {
      get { return priority_; }
      set {
        priority_ = value;
      }
    }

    /// <summary>Field number for the "entries" field.</summary>
    public const int EntriesFieldNumber = 4;
    /// <summary>
    /// Tag 34 = (4 &lt;&lt; 3) | 2. While reading, the codec uses MeshOverrideEntry.Parser to build
    /// each element.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MeshOverrideEntry> _repeated_entries_codec
        = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.MeshOverrideEntry.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MeshOverrideEntry> entries_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MeshOverrideEntry>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.MeshOverrideEntry> Entries {
      get { return entries_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MeshOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MeshOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Key != other.Key) return false;
      // RepeatedField equality compares counts and then elements in order. The same flags in a
      // different order therefore make the messages unequal.
      if(!flags_.Equals(other.flags_)) return false;
      if (Priority != other.Priority) return false;
      if(!entries_.Equals(other.entries_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      hash ^= flags_.GetHashCode();
      // A Priority of 0 is skipped, as the other defaults are, which matches WriteTo, where 0 is
      // not emitted.
      if (Priority != 0) hash ^= Priority.GetHashCode();
      hash ^= entries_.GetHashCode();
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
      if (Key.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      // The codec writes one tag-plus-value record per element, in list order, and an empty list
      // writes nothing.
      flags_.WriteTo(output, _repeated_flags_codec);
      if (Priority != 0) {
        // Tag 24 = (3 << 3) | 0, which is the varint wire type.
        output.WriteRawTag(24);
        output.WriteInt32(Priority);
      }
      entries_.WriteTo(output, _repeated_entries_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Key.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      size += flags_.CalculateSize(_repeated_flags_codec);
      if (Priority != 0) {
        // A varint Int32 takes 1 to 5 bytes for non-negative values and 10 bytes for negative
        // ones. For example, Priority 5 adds 1 + 1 = 2 bytes and Priority -1 adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Priority);
      }
      size += entries_.CalculateSize(_repeated_entries_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MeshOverride other) {
      if (other == null) {
        return;
      }
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      // Lists are concatenated: merging flags [a] into an instance that already has [a] gives [a,
      // a], so duplicates are not removed.
      flags_.Add(other.flags_);
      // A zero Priority in other counts as unset and cannot overwrite a non-zero Priority here.
      if (other.Priority != 0) {
        Priority = other.Priority;
      }
      entries_.Add(other.entries_);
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
            Key = input.ReadString();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 appends to the list, so flags spread through the input are
            // collected in the order they are read.
            flags_.AddEntriesFrom(input, _repeated_flags_codec);
            break;
          }
          case 24: {
            Priority = input.ReadInt32();
            break;
          }
          case 34: {
            // Entries are appended, never replaced, so parsing into a non-empty instance extends
            // its existing list.
            entries_.AddEntriesFrom(input, _repeated_entries_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
