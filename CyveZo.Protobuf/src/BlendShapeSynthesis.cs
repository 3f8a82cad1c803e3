/*
 * Models synthesized blend-shape keys as four protobuf messages and reads and writes them in the
 * protobuf binary wire format. A static reflection holder decodes an embedded schema descriptor
 * once and binds each class to a message descriptor by position; each class's Descriptor property
 * looks up its entry by that index. BlendShapeSynthesis holds a list of BlendShapeSynthesizedKey.
 * Each key holds a list of base sources, each a key plus a float weight, and a list of synthesized
 * sources, each a key only. Every class runs the same cycle: CalculateSize and WriteTo emit only
 * fields that differ from their defaults, the stream MergeFrom reads tags back, and unrecognized
 * tags are kept in an unknown-field set so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/blend_shape_synthesis.proto</summary>
  public static partial class BlendShapeSynthesisReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/blend_shape_synthesis.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor built by the static constructor, which the runtime always runs
      // before this getter executes, so callers never see null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, in the static constructor, and only read afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on first use of this class, which also happens when any message class below first
    /// asks for its Descriptor.
    /// </summary>
    static BlendShapeSynthesisReflection() {
      // The concatenated pieces form one base64 text holding the serialized schema; the message
      // names, field numbers and order given below must agree with it.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZwcmltaXRpdmVzL2JsZW5kX3NoYXBlX3N5bnRoZXNpcy5wcm90bxIKdnJv",
            "aWRfY29yZSJNCiJCbGVuZFNoYXBlU3ludGhlc2l6ZWRLZXlCYXNlU291cmNl",
            "EhcKD2Jhc2VfY29tcGF0X2tleRgBIAEoCRIOCgZ3ZWlnaHQYAiABKAIiSwop",
            "QmxlbmRTaGFwZVN5bnRoZXNpemVkS2V5U3ludGhlc2l6ZWRTb3VyY2USHgoW",
            "c3ludGhlc2l6ZWRfY29tcGF0X2tleRgBIAEoCSLzAQoYQmxlbmRTaGFwZVN5",
            "bnRoZXNpemVkS2V5EhIKCmNvbXBhdF9rZXkYASABKAkSFAoMcGh5c2ljYWxf",
            "a2V5GAIgASgJEhMKC2lzX2V4cG9ydGVkGAMgASgIEkQKDGJhc2Vfc291cmNl",
            "cxgEIAMoCzIuLnZyb2lkX2NvcmUuQmxlbmRTaGFwZVN5bnRoZXNpemVkS2V5",
            "QmFzZVNvdXJjZRJSChNzeW50aGVzaXplZF9zb3VyY2VzGAUgAygLMjUudnJv",
            "aWRfY29yZS5CbGVuZFNoYXBlU3ludGhlc2l6ZWRLZXlTeW50aGVzaXplZFNv",
            "dXJjZSJVChNCbGVuZFNoYXBlU3ludGhlc2lzEj4KEHN5bnRoZXNpemVkX2tl",
            "eXMYASADKAsyJC52cm9pZF9jb3JlLkJsZW5kU2hhcGVTeW50aGVzaXplZEtl",
            "eUISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90bzM="));
      // The empty dependency array means this schema imports no other descriptor. The four type
      // entries must stay in the schema's message order, because the Descriptor properties below
      // use MessageTypes[0] to [3]. Each name array lists C# property names in field order for
      // reflection.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShapeSynthesizedKeyBaseSource), global::CyveZo.Protobuf.BlendShapeSynthesizedKeyBaseSource.Parser, new[]{ "BaseCompatKey", "Weight" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShapeSynthesizedKeySynthesizedSource), global::CyveZo.Protobuf.BlendShapeSynthesizedKeySynthesizedSource.Parser, new[]{ "SynthesizedCompatKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShapeSynthesizedKey), global::CyveZo.Protobuf.BlendShapeSynthesizedKey.Parser, new[]{ "CompatKey", "PhysicalKey", "IsExported", "BaseSources", "SynthesizedSources" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShapeSynthesis), global::CyveZo.Protobuf.BlendShapeSynthesis.Parser, new[]{ "SynthesizedKeys" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeSynthesizedKeyBaseSource : pb::IMessage<BlendShapeSynthesizedKeyBaseSource>
  {
    /// <summary>
    /// One shared parser per type; its factory lambda makes a fresh empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<BlendShapeSynthesizedKeyBaseSource> _parser = new pb::MessageParser<BlendShapeSynthesizedKeyBaseSource>(() => new BlendShapeSynthesizedKeyBaseSource());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeSynthesizedKeyBaseSource> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 binds this class to the first message type registered in the reflection holder.
      get { return global::CyveZo.Protobuf.BlendShapeSynthesisReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKeyBaseSource() {
      // Partial hook; if no other part of this partial class gives it a body, the call does
      // nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKeyBaseSource(BlendShapeSynthesizedKeyBaseSource other) : this() {
      baseCompatKey_ = other.baseCompatKey_;
      weight_ = other.weight_;
      // The unknown fields are cloned so that later merges into the copy do not change the set
      // held by the source message.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKeyBaseSource Clone() {
      return new BlendShapeSynthesizedKeyBaseSource(this);
    }

    /// <summary>Field number for the "base_compat_key" field.</summary>
    public const int BaseCompatKeyFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, the proto3 default. An empty value is treated as unset and is
    /// never written to the wire.
    /// </summary>
    private string baseCompatKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BaseCompatKey {
      get { return baseCompatKey_; }
      set {
        // CheckNotNull throws on null, so this field is never null and the Length checks in
        // WriteTo, CalculateSize and GetHashCode need no null guard.
        baseCompatKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "weight" field.</summary>
    public const int WeightFieldNumber = 2;
    /// <summary>
    /// Zero is the default and marks the field as absent on the wire.
    /// </summary>
    private float weight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Weight {
      get { return weight_; }
      set {
        weight_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any other type into null, and the typed overload returns false for null.
      return Equals(other as BlendShapeSynthesizedKeyBaseSource);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeSynthesizedKeyBaseSource other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BaseCompatKey != other.BaseCompatKey) return false;
      // Compares the raw float bits, so a NaN equals a NaN with the same bits, while 0.0 and -0.0
      // compare unequal.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields that differ from their defaults, so two messages that
      // Equals treats as equal produce the same hash.
      int hash = 1;
      if (BaseCompatKey.Length != 0) hash ^= BaseCompatKey.GetHashCode();
      if (Weight != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Gives the JSON text that the DebuggerDisplay attribute shows in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (BaseCompatKey.Length != 0) {
        // 10 = (1 << 3) | 2, which is field 1 with length-delimited wire type; WriteString then
        // writes the UTF-8 byte count and the bytes.
        output.WriteRawTag(10);
        output.WriteString(BaseCompatKey);
      }
      // -0.0 also compares equal to 0F, so it is skipped like zero and reads back as the absent
      // value.
      if (Weight != 0F) {
        // 21 = (2 << 3) | 5, which is field 2 as a fixed 32-bit value.
        output.WriteRawTag(21);
        output.WriteFloat(Weight);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known fields, in the order they were collected.
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match exactly what WriteTo emits, because callers size buffers and length prefixes
      // from it. Example: key "ab" and weight 0.5 give (1 tag + 1 length + 2 bytes) + (1 tag + 4
      // bytes) = 9.
      int size = 0;
      if (BaseCompatKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BaseCompatKey);
      }
      if (Weight != 0F) {
        // One tag byte plus four bytes for the fixed-width float.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeSynthesizedKeyBaseSource other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a message whose key is empty keeps this
      // message's current key.
      if (other.BaseCompatKey.Length != 0) {
        BaseCompatKey = other.BaseCompatKey;
      }
      if (other.Weight != 0F) {
        Weight = other.Weight;
      }
      // Combines both unknown sets; the result stays null when neither side has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // sub-message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 closes a group. Returning here hands the end-group tag back to the caller that
      // opened the group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below is stored rather than dropped. This includes a known field
            // number sent with another wire type, for example field 2 as a varint, which arrives
            // as tag 16.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears several times in the stream, each read overwrites the previous
            // one, so the last value wins.
            BaseCompatKey = input.ReadString();
            break;
          }
          case 21: {
            // Reads four little-endian bytes, matching the fixed 32-bit wire type in tag 21.
            Weight = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeSynthesizedKeySynthesizedSource : pb::IMessage<BlendShapeSynthesizedKeySynthesizedSource>
  {
    /// <summary>
    /// Shared parser whose factory makes empty BlendShapeSynthesizedKeySynthesizedSource instances.
    /// </summary>
    private static readonly pb::MessageParser<BlendShapeSynthesizedKeySynthesizedSource> _parser = new pb::MessageParser<BlendShapeSynthesizedKeySynthesizedSource>(() => new BlendShapeSynthesizedKeySynthesizedSource());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeSynthesizedKeySynthesizedSource> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is the second message type registered in the reflection holder.
      get { return global::CyveZo.Protobuf.BlendShapeSynthesisReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKeySynthesizedSource() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKeySynthesizedSource(BlendShapeSynthesizedKeySynthesizedSource other) : this() {
      // Copies the single key by reference, which is enough for an immutable string, and clones
      // the unknown fields so the two messages stay independent.
      synthesizedCompatKey_ = other.synthesizedCompatKey_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKeySynthesizedSource Clone() {
      return new BlendShapeSynthesizedKeySynthesizedSource(this);
    }

    /// <summary>Field number for the "synthesized_compat_key" field.</summary>
    public const int SynthesizedCompatKeyFieldNumber = 1;
    private string synthesizedCompatKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SynthesizedCompatKey {
      get { return synthesizedCompatKey_; }
      set {
        // Rejects null, which keeps the Length checks in the methods below valid.
        synthesizedCompatKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeSynthesizedKeySynthesizedSource);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeSynthesizedKeySynthesizedSource other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // An ordinal string comparison; the key is the only known field, so this and the unknown
      // fields decide equality.
      if (SynthesizedCompatKey != other.SynthesizedCompatKey) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty key adds nothing to the hash, matching the hash of a freshly constructed
      // instance.
      if (SynthesizedCompatKey.Length != 0) hash ^= SynthesizedCompatKey.GetHashCode();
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
      if (SynthesizedCompatKey.Length != 0) {
        // Tag 10 is field 1 with length-delimited wire type.
        output.WriteRawTag(10);
        output.WriteString(SynthesizedCompatKey);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SynthesizedCompatKey.Length != 0) {
        // Example: key "abc" gives 1 tag byte + 1 length byte + 3 bytes = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SynthesizedCompatKey);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeSynthesizedKeySynthesizedSource other) {
      if (other == null) {
        return;
      }
      // An empty key in the other message never clears this one.
      if (other.SynthesizedCompatKey.Length != 0) {
        SynthesizedCompatKey = other.SynthesizedCompatKey;
      }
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
            // Unrecognized tags, including field 1 sent with a non-length-delimited wire type, are
            // kept for re-serialization.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Repeated occurrences overwrite each other, so the last value wins.
            SynthesizedCompatKey = input.ReadString();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeSynthesizedKey : pb::IMessage<BlendShapeSynthesizedKey>
  {
    /// <summary>
    /// Shared parser whose factory makes empty BlendShapeSynthesizedKey instances.
    /// </summary>
    private static readonly pb::MessageParser<BlendShapeSynthesizedKey> _parser = new pb::MessageParser<BlendShapeSynthesizedKey>(() => new BlendShapeSynthesizedKey());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeSynthesizedKey> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 is the third message type registered in the reflection holder.
      get { return global::CyveZo.Protobuf.BlendShapeSynthesisReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKey() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKey(BlendShapeSynthesizedKey other) : this() {
      compatKey_ = other.compatKey_;
      physicalKey_ = other.physicalKey_;
      isExported_ = other.isExported_;
      // The two lists are cloned rather than shared, so adding to or removing from a copy's list
      // leaves the source's list untouched.
      baseSources_ = other.baseSources_.Clone();
      synthesizedSources_ = other.synthesizedSources_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesizedKey Clone() {
      return new BlendShapeSynthesizedKey(this);
    }

    /// <summary>Field number for the "compat_key" field.</summary>
    public const int CompatKeyFieldNumber = 1;
    private string compatKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CompatKey {
      get { return compatKey_; }
      set {
        compatKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "physical_key" field.</summary>
    public const int PhysicalKeyFieldNumber = 2;
    /// <summary>
    /// Like CompatKey, it defaults to empty, rejects null, and is written only when non-empty.
    /// </summary>
    private string physicalKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PhysicalKey {
      get { return physicalKey_; }
      set {
        physicalKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_exported" field.</summary>
    public const int IsExportedFieldNumber = 3;
    /// <summary>
    /// false is the default, so only true is ever written.
    /// </summary>
    private bool isExported_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsExported {
      get { return isExported_; }
      set {
        isExported_ = value;
      }
    }

    /// <summary>Field number for the "base_sources" field.</summary>
    public const int BaseSourcesFieldNumber = 4;
    /// <summary>
    /// 34 = (4 &lt;&lt; 3) | 2. Each list element is written with its own field-4 tag and length
    /// prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.BlendShapeSynthesizedKeyBaseSource> _repeated_baseSources_codec
        = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.BlendShapeSynthesizedKeyBaseSource.Parser);
    /// <summary>
    /// Read-only and exposed without a setter, so callers change the list in place and cannot
    /// replace it; Clone and MergeFrom rely on it never being null.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKeyBaseSource> baseSources_ = new pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKeyBaseSource>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKeyBaseSource> BaseSources {
      get { return baseSources_; }
    }

    /// <summary>Field number for the "synthesized_sources" field.</summary>
    public const int SynthesizedSourcesFieldNumber = 5;
    /// <summary>
    /// 42 = (5 &lt;&lt; 3) | 2, which is field 5 with length-delimited wire type.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.BlendShapeSynthesizedKeySynthesizedSource> _repeated_synthesizedSources_codec
        = pb::FieldCodec.ForMessage(42, global::CyveZo.Protobuf.BlendShapeSynthesizedKeySynthesizedSource.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKeySynthesizedSource> synthesizedSources_ = new pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKeySynthesizedSource>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKeySynthesizedSource> SynthesizedSources {
      get { return synthesizedSources_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeSynthesizedKey);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeSynthesizedKey other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CompatKey != other.CompatKey) return false;
      if (PhysicalKey != other.PhysicalKey) return false;
      if (IsExported != other.IsExported) return false;
      // List equality compares the counts and then the elements pairwise in order, so the same
      // sources in a different order are unequal.
      if(!baseSources_.Equals(other.baseSources_)) return false;
      if(!synthesizedSources_.Equals(other.synthesizedSources_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (CompatKey.Length != 0) hash ^= CompatKey.GetHashCode();
      if (PhysicalKey.Length != 0) hash ^= PhysicalKey.GetHashCode();
      // Only true contributes, matching the rule that false is the unset default.
      if (IsExported != false) hash ^= IsExported.GetHashCode();
      // The list hashes are always mixed in; an empty list gives a fixed value, which keeps equal
      // messages hashing the same.
      hash ^= baseSources_.GetHashCode();
      hash ^= synthesizedSources_.GetHashCode();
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
      if (CompatKey.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CompatKey);
      }
      if (PhysicalKey.Length != 0) {
        // 18 = (2 << 3) | 2, which is field 2 as a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(PhysicalKey);
      }
      if (IsExported != false) {
        // 24 = (3 << 3) | 0, which is field 3 as a varint holding 0 or 1.
        output.WriteRawTag(24);
        output.WriteBool(IsExported);
      }
      // Lists are written after the scalar fields; empty lists write nothing.
      baseSources_.WriteTo(output, _repeated_baseSources_codec);
      synthesizedSources_.WriteTo(output, _repeated_synthesizedSources_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CompatKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CompatKey);
      }
      if (PhysicalKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PhysicalKey);
      }
      if (IsExported != false) {
        // One tag byte plus one varint byte for the bool.
        size += 1 + 1;
      }
      // Each element costs one tag byte, its length prefix and its body, summed by the list using
      // the codec's tag.
      size += baseSources_.CalculateSize(_repeated_baseSources_codec);
      size += synthesizedSources_.CalculateSize(_repeated_synthesizedSources_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeSynthesizedKey other) {
      if (other == null) {
        return;
      }
      if (other.CompatKey.Length != 0) {
        CompatKey = other.CompatKey;
      }
      if (other.PhysicalKey.Length != 0) {
        PhysicalKey = other.PhysicalKey;
      }
      // Only true overwrites, so merging a message with false never clears this key's true.
      if (other.IsExported != false) {
        IsExported = other.IsExported;
      }
      // Lists are appended, not replaced. Merging a key with 3 base sources into one with 2 leaves
      // 5, in that order.
      baseSources_.Add(other.baseSources_);
      synthesizedSources_.Add(other.synthesizedSources_);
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
            CompatKey = input.ReadString();
            break;
          }
          case 18: {
            PhysicalKey = input.ReadString();
            break;
          }
          case 24: {
            // Any non-zero varint reads as true.
            IsExported = input.ReadBool();
            break;
          }
          case 34: {
            // Reads one element per occurrence of tag 34. List elements may be interleaved with
            // other fields and still keep their relative order.
            baseSources_.AddEntriesFrom(input, _repeated_baseSources_codec);
            break;
          }
          case 42: {
            synthesizedSources_.AddEntriesFrom(input, _repeated_synthesizedSources_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeSynthesis : pb::IMessage<BlendShapeSynthesis>
  {
    /// <summary>
    /// Shared parser whose factory makes empty BlendShapeSynthesis instances.
    /// </summary>
    private static readonly pb::MessageParser<BlendShapeSynthesis> _parser = new pb::MessageParser<BlendShapeSynthesis>(() => new BlendShapeSynthesis());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeSynthesis> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3, the last message type registered in the reflection holder.
      get { return global::CyveZo.Protobuf.BlendShapeSynthesisReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesis() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesis(BlendShapeSynthesis other) : this() {
      // Clones the key list so the copy can be edited without touching the source message's list.
      synthesizedKeys_ = other.synthesizedKeys_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesis Clone() {
      return new BlendShapeSynthesis(this);
    }

    /// <summary>Field number for the "synthesized_keys" field.</summary>
    public const int SynthesizedKeysFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with length-delimited wire type; each synthesized key is written as a
    /// length-prefixed sub-message.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.BlendShapeSynthesizedKey> _repeated_synthesizedKeys_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.BlendShapeSynthesizedKey.Parser);
    /// <summary>
    /// Read-only with no setter; callers fill it in place, and it is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKey> synthesizedKeys_ = new pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKey>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeSynthesizedKey> SynthesizedKeys {
      get { return synthesizedKeys_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeSynthesis);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeSynthesis other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Pairwise and order-sensitive, so the same keys in a different order make the messages
      // unequal.
      if(!synthesizedKeys_.Equals(other.synthesizedKeys_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Always mixed in, even when empty, to stay consistent with the list comparison in Equals.
      hash ^= synthesizedKeys_.GetHashCode();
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
      // Each key is written as tag 10 followed by its length and its own WriteTo output.
      synthesizedKeys_.WriteTo(output, _repeated_synthesizedKeys_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sums, for each key, the tag byte, the length prefix and that key's CalculateSize.
      size += synthesizedKeys_.CalculateSize(_repeated_synthesizedKeys_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeSynthesis other) {
      if (other == null) {
        return;
      }
      // Appends the other message's keys after the existing ones, so merging one message with 1
      // key into one with 2 gives 3.
      synthesizedKeys_.Add(other.synthesizedKeys_);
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
            // Each tag-10 occurrence adds one key. Keys split across several occurrences are
            // concatenated in stream order.
            synthesizedKeys_.AddEntriesFrom(input, _repeated_synthesizedKeys_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
