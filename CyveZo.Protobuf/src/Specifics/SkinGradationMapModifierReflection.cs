/*
 * Builds, once per process, the protobuf file descriptor for two messages and defines both. One is
 * a pair that holds a single color id string. The other is a modifier that holds three optional
 * pairs named shadow, main and highlight. The static constructor of the reflection holder decodes
 * the Base64 descriptor and links it to the CLR types, and each message's Descriptor property then
 * indexes into that file's message list. A message is filled from another instance through
 * MergeFrom(other) or from the wire through MergeFrom(CodedInputStream), and written back through
 * CalculateSize and WriteTo, which follow the same presence rules. Tags the parser does not handle
 * are kept in an unknown-field set and written out again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information.</summary>
  public static class SkinGradationMapModifierReflection {

    #region Descriptor
    /// <summary>File descriptor.</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before the first access to this class, so callers
      // read the descriptor only after it has been built.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Decodes the descriptor bytes and hands them to FromGeneratedCode with the dependency list
    /// and the CLR type table; each type entry names the message class, its parser and its property
    /// names in field-number order.
    /// </summary>
    static SkinGradationMapModifierReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjpzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvc2tpbl9ncmFkYXRpb25fbWFw",
            "X21vZGlmaWVyLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxoWcHJpbWl0",
            "aXZlcy9jb2xvci5wcm90byI9CilTa2luR3JhZGF0aW9uTWFwTW9kaWZpZXJT",
            "dHJlbmd0aENvbG9yUGFpchIQCghjb2xvcl9pZBgBIAEoCSKOAgoYU2tpbkdy",
            "YWRhdGlvbk1hcE1vZGlmaWVyEk8KBnNoYWRvdxgBIAEoCzI/LnZyb2lkX2Nv",
            "cmUuc3BlY2lmaWNzLlNraW5HcmFkYXRpb25NYXBNb2RpZmllclN0cmVuZ3Ro",
            "Q29sb3JQYWlyEk0KBG1haW4YAiABKAsyPy52cm9pZF9jb3JlLnNwZWNpZmlj",
            "cy5Ta2luR3JhZGF0aW9uTWFwTW9kaWZpZXJTdHJlbmd0aENvbG9yUGFpchJS",
            "CgloaWdobGlnaHQYAyABKAsyPy52cm9pZF9jb3JlLnNwZWNpZmljcy5Ta2lu",
            "R3JhZGF0aW9uTWFwTW9kaWZpZXJTdHJlbmd0aENvbG9yUGFpckIfqgIcVlJv",
            "aWRDb3JlLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Reading ColorReflection.Descriptor runs that class's own initialisation first, so the
      // dependency exists before this descriptor is linked; the two type entries below must stay
      // in the order that MessageTypes[0] and [1] rely on.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.ColorReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair), global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair.Parser, new[]{ "ColorId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SkinGradationMapModifier), global::CyveZo.Protobuf.Specifics.SkinGradationMapModifier.Parser, new[]{ "Shadow", "Main", "Highlight" }, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
public sealed class SkinGradationMapModifierStrengthColorPair : pb::IMessage<SkinGradationMapModifierStrengthColorPair> {
  /// <summary>
  /// One shared parser per type; its factory makes an empty instance, which the parser then fills
  /// through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<SkinGradationMapModifierStrengthColorPair> _parser = new pb::MessageParser<SkinGradationMapModifierStrengthColorPair>(() => new SkinGradationMapModifierStrengthColorPair());
  /// <summary>
  /// Holds fields read with tags this type does not handle; it stays null until one appears, and
  /// every method here treats null as empty.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "color_id" field.</summary>
  public const int ColorIdFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SkinGradationMapModifierStrengthColorPair> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 matches the first entry of the type table built in the reflection holder's static
    // constructor.
    get { return global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Starts as the empty string, which counts as the field being absent; the setter rejects null,
  /// so this field is never null.
  /// </summary>
  private string colorId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapModifierStrengthColorPair() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapModifierStrengthColorPair(SkinGradationMapModifierStrengthColorPair other) : this() {
    // Strings are immutable, so sharing the reference is enough; the unknown fields are cloned
    // rather than shared with the source.
    colorId_ = other.colorId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapModifierStrengthColorPair Clone() {
    return new SkinGradationMapModifierStrengthColorPair(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ColorId {
    get { return colorId_; }
    set {
      // CheckNotNull throws on null, so the field is cleared by assigning the empty string.
      colorId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, and the typed overload reports null as unequal.
    return Equals(other as SkinGradationMapModifierStrengthColorPair);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SkinGradationMapModifierStrengthColorPair other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Ordinal string comparison; two empty ids compare equal.
    if (ColorId != other.ColorId) return false;
    // Unknown fields take part in equality, so two pairs with the same id but different
    // unrecognised data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default part, so a pair with an empty id and no unknown
    // fields hashes to exactly 1, consistent with Equals treating such pairs as equal.
    int hash = 1;
    if (ColorId.Length != 0) hash ^= ColorId.GetHashCode();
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
    // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10. An empty id is
    // skipped, so a default pair writes zero bytes.
    if (ColorId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ColorId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ColorId.Length != 0) {
      // One byte for the tag, because tags for field numbers up to 15 fit in one varint byte, plus
      // the length prefix and UTF-8 bytes counted by ComputeStringSize; for the id "ab" this gives
      // 1 + (1 + 2) = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ColorId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SkinGradationMapModifierStrengthColorPair other) {
    if (other == null) {
      return;
    }
    // Only a non-empty id overwrites, so merging a pair whose id is empty leaves the current id
    // unchanged and can never clear it.
    if (other.ColorId.Length != 0) {
      ColorId = other.ColorId;
    }
    // Unknown fields from both sides are combined, not replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 when the input, or the limit set for a nested message, is used up, which
    // ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any other tag, including field 1 sent with an unexpected wire type, is stored as an
          // unknown field instead of failing the parse.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // A repeated tag 10 replaces the earlier value, so the last id read wins.
          ColorId = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 肌影テクスチャユーザー編集情報[original属性]
/// </summary>
public sealed class SkinGradationMapModifier : pb::IMessage<SkinGradationMapModifier> {
  /// <summary>
  /// Shared parser for the modifier; like the pair's parser, it starts from an empty instance.
  /// </summary>
  private static readonly pb::MessageParser<SkinGradationMapModifier> _parser = new pb::MessageParser<SkinGradationMapModifier>(() => new SkinGradationMapModifier());
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "shadow" field.</summary>
  public const int ShadowFieldNumber = 1;
  /// <summary>
  /// Null means the shadow pair is absent; the setters accept null, so any of the three pairs may
  /// be missing.
  /// </summary>
  private global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair shadow_;

  /// <summary>Field number for the "main" field.</summary>
  public const int MainFieldNumber = 2;
  private global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair main_;

  /// <summary>Field number for the "highlight" field.</summary>
  public const int HighlightFieldNumber = 3;
  private global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair highlight_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SkinGradationMapModifier> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 matches the second entry of the type table in the reflection holder.
    get { return global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapModifier() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapModifier(SkinGradationMapModifier other) : this() {
    // Each present pair is cloned, so the copy owns its own pairs and changing one message's pair
    // does not change the other's.
    shadow_ = other.shadow_ != null ? other.shadow_.Clone() : null;
    main_ = other.main_ != null ? other.main_.Clone() : null;
    highlight_ = other.highlight_ != null ? other.highlight_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapModifier Clone() {
    return new SkinGradationMapModifier(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair Shadow {
    get { return shadow_; }
    set {
      // Stores the given instance by reference, so the caller and this message share it
      // afterwards.
      shadow_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair Main {
    get { return main_; }
    set {
      main_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair Highlight {
    get { return highlight_; }
    set {
      highlight_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SkinGradationMapModifier);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SkinGradationMapModifier other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals handles null on either side and otherwise defers to the pair's Equals, so a
    // null pair never equals an empty one.
    if (!object.Equals(Shadow, other.Shadow)) return false;
    if (!object.Equals(Main, other.Main)) return false;
    if (!object.Equals(Highlight, other.Highlight)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Absent pairs add nothing, while a present pair with an empty id hashes to 1 and still flips
    // the result, in line with Equals telling null apart from empty.
    if (shadow_ != null) hash ^= Shadow.GetHashCode();
    if (main_ != null) hash ^= Main.GetHashCode();
    if (highlight_ != null) hash ^= Highlight.GetHashCode();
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
    if (shadow_ != null) {
      // Tags 10, 18 and 26 are fields 1, 2 and 3 with wire type 2; WriteMessage writes the pair's
      // length and then its bytes, so a present but empty pair still goes out as a tag and a zero
      // length.
      output.WriteRawTag(10);
      output.WriteMessage(Shadow);
    }
    if (main_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Main);
    }
    if (highlight_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(Highlight);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (shadow_ != null) {
      // One tag byte plus the length prefix and nested size from ComputeMessageSize; an empty pair
      // costs 1 + 1 = 2 bytes.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Shadow);
    }
    if (main_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Main);
    }
    if (highlight_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Highlight);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SkinGradationMapModifier other) {
    if (other == null) {
      return;
    }
    // A present pair in other is merged into this side's pair, which is created empty first if
    // needed, so the two messages never share one instance. A non-empty id then replaces the
    // current one and an empty id leaves it; pairs absent in other leave this side untouched.
    if (other.shadow_ != null) {
      if (shadow_ == null) {
        Shadow = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair();
      }
      Shadow.MergeFrom(other.Shadow);
    }
    if (other.main_ != null) {
      if (main_ == null) {
        Main = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair();
      }
      Main.MergeFrom(other.Main);
    }
    if (other.highlight_ != null) {
      if (highlight_ == null) {
        Highlight = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair();
      }
      Highlight.MergeFrom(other.Highlight);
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
          // A repeated tag merges into the pair read earlier instead of replacing it, so of two
          // shadow entries the later non-empty id wins.
          if (shadow_ == null) {
            Shadow = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair();
          }
          input.ReadMessage(Shadow);
          break;
        }
        case 18: {
          if (main_ == null) {
            Main = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair();
          }
          input.ReadMessage(Main);
          break;
        }
        case 26: {
          if (highlight_ == null) {
            Highlight = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair();
          }
          input.ReadMessage(Highlight);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
