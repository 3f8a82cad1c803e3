/*
 * Builds the protobuf file descriptor for one overlay modifier message and defines that message.
 * The message carries the same three optional color pairs as the modifier in the descriptor it
 * depends on, plus a plain image id string and an optional string carried as a
 * google.protobuf.StringValue wrapper. For the wrapped string, null means absent and an empty
 * string is a present value; for the plain string, empty means absent. The copy, equality, hash,
 * size, write and both merge paths all keep that split.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information.</summary>
  public static class SkinGradationMapOverlayModifierReflection {

    #region Descriptor
    /// <summary>File descriptor.</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reads three dependency descriptors (the protobuf wrappers, color, and the sibling modifier
    /// file) before linking, so the pair type used by fields 1 to 3 already exists.
    /// </summary>
    static SkinGradationMapOverlayModifierReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkJzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvc2tpbl9ncmFkYXRpb25fbWFw",
            "X292ZXJsYXlfbW9kaWZpZXIucHJvdG8SFHZyb2lkX2NvcmUuc3BlY2lmaWNz",
            "Gh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aFnByaW1pdGl2ZXMv",
            "Y29sb3IucHJvdG8aOnNwZWNpZmljcy9jb21tb24vdGV4dHVyZS9za2luX2dy",
            "YWRhdGlvbl9tYXBfbW9kaWZpZXIucHJvdG8i8QIKH1NraW5HcmFkYXRpb25N",
            "YXBPdmVybGF5TW9kaWZpZXISTwoGc2hhZG93GAEgASgLMj8udnJvaWRfY29y",
            "ZS5zcGVjaWZpY3MuU2tpbkdyYWRhdGlvbk1hcE1vZGlmaWVyU3RyZW5ndGhD",
            "b2xvclBhaXISTQoEbWFpbhgCIAEoCzI/LnZyb2lkX2NvcmUuc3BlY2lmaWNz",
            "LlNraW5HcmFkYXRpb25NYXBNb2RpZmllclN0cmVuZ3RoQ29sb3JQYWlyElIK",
            "CWhpZ2hsaWdodBgDIAEoCzI/LnZyb2lkX2NvcmUuc3BlY2lmaWNzLlNraW5H",
            "cmFkYXRpb25NYXBNb2RpZmllclN0cmVuZ3RoQ29sb3JQYWlyEhgKEG92ZXJs",
            "YXlfaW1hZ2VfaWQYBCABKAkSQAoac2tpbl9jb2xvcl9kaXNhYmxlX2ZsYWdf",
            "aWQYBSABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVCH6oCHFZS",
            "b2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // The type table has one entry, so MessageTypes[0] is this message; its five property names
      // are listed in field-number order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.ColorReflection.Descriptor, global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifier), global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifier.Parser, new[]{ "Shadow", "Main", "Highlight", "OverlayImageId", "SkinColorDisableFlagId" }, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
/// 肌影テクスチャユーザー編集情報[original属性]
/// </summary>
public sealed class SkinGradationMapOverlayModifier : pb::IMessage<SkinGradationMapOverlayModifier> {
  private static readonly pb::MessageParser<SkinGradationMapOverlayModifier> _parser = new pb::MessageParser<SkinGradationMapOverlayModifier>(() => new SkinGradationMapOverlayModifier());
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "shadow" field.</summary>
  public const int ShadowFieldNumber = 1;
  private global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair shadow_;

  /// <summary>Field number for the "main" field.</summary>
  public const int MainFieldNumber = 2;
  private global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair main_;

  /// <summary>Field number for the "highlight" field.</summary>
  public const int HighlightFieldNumber = 3;
  private global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair highlight_;

  /// <summary>Field number for the "overlay_image_id" field.</summary>
  public const int OverlayImageIdFieldNumber = 4;

  /// <summary>Field number for the "skin_color_disable_flag_id" field.</summary>
  public const int SkinColorDisableFlagIdFieldNumber = 5;
  /// <summary>
  /// Codec for field 5 with tag 42, which is (5 &lt;&lt; 3) | 2; WriteTo, CalculateSize and the
  /// stream MergeFrom all go through it, so they agree on the wrapped encoding.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_skinColorDisableFlagId_codec = pb::FieldCodec.ForClassWrapper<string>(42);
  /// <summary>
  /// Null means absent; an empty string here is a present value that still gets written.
  /// </summary>
  private string skinColorDisableFlagId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SkinGradationMapOverlayModifier> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifierReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// 装飾用テクスチャ
  /// </summary>
  private string overlayImageId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapOverlayModifier() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapOverlayModifier(SkinGradationMapOverlayModifier other) : this() {
    // Present pairs are cloned, so the copy and the source do not share them.
    shadow_ = other.shadow_ != null ? other.shadow_.Clone() : null;
    main_ = other.main_ != null ? other.main_.Clone() : null;
    highlight_ = other.highlight_ != null ? other.highlight_.Clone() : null;
    overlayImageId_ = other.overlayImageId_;
    // Assigned through the property, which does no null check, so an absent value is copied as
    // null.
    SkinColorDisableFlagId = other.SkinColorDisableFlagId;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinGradationMapOverlayModifier Clone() {
    return new SkinGradationMapOverlayModifier(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierStrengthColorPair Shadow {
    get { return shadow_; }
    set {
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

  /// <summary>
  /// 装飾用テクスチャ
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string OverlayImageId {
    get { return overlayImageId_; }
    set {
      // CheckNotNull throws on null; the image id is cleared by assigning the empty string.
      overlayImageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SkinColorDisableFlagId {
    get { return skinColorDisableFlagId_; }
    set {
      // No null check: null clears the field, while the empty string keeps it present.
      skinColorDisableFlagId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SkinGradationMapOverlayModifier);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SkinGradationMapOverlayModifier other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(Shadow, other.Shadow)) return false;
    if (!object.Equals(Main, other.Main)) return false;
    if (!object.Equals(Highlight, other.Highlight)) return false;
    if (OverlayImageId != other.OverlayImageId) return false;
    // Ordinal comparison in which two nulls are equal, so an absent flag id equals only another
    // absent one and not an empty one.
    if (SkinColorDisableFlagId != other.SkinColorDisableFlagId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (shadow_ != null) hash ^= Shadow.GetHashCode();
    if (main_ != null) hash ^= Main.GetHashCode();
    if (highlight_ != null) hash ^= Highlight.GetHashCode();
    if (OverlayImageId.Length != 0) hash ^= OverlayImageId.GetHashCode();
    // Only null is skipped; a present empty value XORs in the empty string's hash.
    if (skinColorDisableFlagId_ != null) hash ^= SkinColorDisableFlagId.GetHashCode();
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
    if (OverlayImageId.Length != 0) {
      // Tag 34 is field 4 with wire type 2; an empty image id is not written.
      output.WriteRawTag(34);
      output.WriteString(OverlayImageId);
    }
    if (skinColorDisableFlagId_ != null) {
      // Written whenever non-null, even when empty, which is how a present empty value reaches the
      // wire.
      _single_skinColorDisableFlagId_codec.WriteTagAndValue(output, SkinColorDisableFlagId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (shadow_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Shadow);
    }
    if (main_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Main);
    }
    if (highlight_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Highlight);
    }
    if (OverlayImageId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(OverlayImageId);
    }
    if (skinColorDisableFlagId_ != null) {
      // The codec's size includes the tag byte and the wrapped value, matching what WriteTo
      // writes.
      size += _single_skinColorDisableFlagId_codec.CalculateSizeWithTag(SkinColorDisableFlagId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SkinGradationMapOverlayModifier other) {
    if (other == null) {
      return;
    }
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
    // A non-empty image id overwrites; an empty one leaves the current id unchanged.
    if (other.OverlayImageId.Length != 0) {
      OverlayImageId = other.OverlayImageId;
    }
    if (other.skinColorDisableFlagId_ != null) {
      // Takes the other value when this side is absent or the other value is non-empty: this "x"
      // and other "" keeps "x", this null and other "" gives "", and this "x" and other "y" gives
      // "y".
      if (skinColorDisableFlagId_ == null || other.SkinColorDisableFlagId != "") {
        SkinColorDisableFlagId = other.SkinColorDisableFlagId;
      }
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are kept as unknown fields and written back by WriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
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
        case 34: {
          // A repeated tag 34 replaces the earlier value, so the last image id wins.
          OverlayImageId = input.ReadString();
          break;
        }
        case 42: {
          // Same rule as the instance merge: an empty value read here replaces only an absent one,
          // so a later empty wrapper does not clear an earlier non-empty value.
          string value = _single_skinColorDisableFlagId_codec.Read(input);
          if (skinColorDisableFlagId_ == null || value != "") {
            SkinColorDisableFlagId = value;
          }
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
