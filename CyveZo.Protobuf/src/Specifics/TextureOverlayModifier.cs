/*
 * Holds one texture overlay setting as a protobuf message: two id strings, an optional
 * disable-flag id, two pairs of composition mode and clipping flag, and an optional nested Rect
 * area. WriteTo encodes it to the protobuf wire format, CalculateSize predicts the byte count,
 * MergeFrom(CodedInputStream) reads it back, and MergeFrom(TextureOverlayModifier) layers one
 * instance over another. Plain fields count as absent while they hold their default value and are
 * then skipped, whereas the area and the disable-flag id use null for absence. Tags the reader
 * does not recognise are kept in _unknownFields and written back out, so a round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TextureOverlayModifier : pb::IMessage<TextureOverlayModifier>
  {
    /// <summary>
    /// The factory gives the parser a fresh empty instance, and parsing then merges the input bytes
    /// into it through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<TextureOverlayModifier> _parser = new pb::MessageParser<TextureOverlayModifier>(() => new TextureOverlayModifier());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; copying, equality, hashing,
    /// sizing and writing all carry it along.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TextureOverlayModifier> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type of the reflection file descriptor, which the library
      // uses for reflection and JSON formatting.
      get { return global::CyveZo.Protobuf.Specifics.TextureOverlayModifierReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureOverlayModifier() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureOverlayModifier(TextureOverlayModifier other) : this() {
      overlayImageId_ = other.overlayImageId_;
      overlayColorId_ = other.overlayColorId_;
      // Assigned through the property, whose setter accepts null, so an absent disable-flag id
      // stays null in the copy instead of becoming empty.
      OverlayColorDisableFlagId = other.OverlayColorDisableFlagId;
      compositionMode1_ = other.compositionMode1_;
      clipping1_ = other.clipping1_;
      compositionMode2_ = other.compositionMode2_;
      clipping2_ = other.clipping2_;
      // The area is cloned rather than shared, so editing the copy's rectangle cannot change the
      // source; the strings can be shared because .NET strings are immutable.
      area_ = other.area_ != null ? other.area_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureOverlayModifier Clone() {
      return new TextureOverlayModifier(this);
    }

    /// <summary>Field number for the "overlay_image_id" field.</summary>
    public const int OverlayImageIdFieldNumber = 1;
    private string overlayImageId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverlayImageId {
      get { return overlayImageId_; }
      set {
        // CheckNotNull throws ArgumentNullException on null; the empty string, not null, is how
        // this field shows that it is unset.
        overlayImageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "overlay_color_id" field.</summary>
    public const int OverlayColorIdFieldNumber = 2;
    private string overlayColorId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverlayColorId {
      get { return overlayColorId_; }
      set {
        overlayColorId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "overlay_color_disable_flag_id" field.</summary>
    public const int OverlayColorDisableFlagIdFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8 with wire type 2 (8*8+2). The class-wrapper codec carries the string
    /// inside a wrapper message, so null can mean absent while an empty string is still a present
    /// value.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_overlayColorDisableFlagId_codec = pb::FieldCodec.ForClassWrapper<string>(66);
    private string overlayColorDisableFlagId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverlayColorDisableFlagId {
      get { return overlayColorDisableFlagId_; }
      set {
        overlayColorDisableFlagId_ = value;
      }
    }


    /// <summary>Field number for the "composition_mode_1" field.</summary>
    public const int CompositionMode1FieldNumber = 3;
    /// <summary>
    /// CompositionNormal is the value treated as unset: WriteTo, CalculateSize, GetHashCode and
    /// MergeFrom skip this field while it holds it.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.CompositionMode compositionMode1_ = global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.CompositionMode CompositionMode1 {
      get { return compositionMode1_; }
      set {
        compositionMode1_ = value;
      }
    }

    /// <summary>Field number for the "clipping_1" field.</summary>
    public const int Clipping1FieldNumber = 4;
    private bool clipping1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Clipping1 {
      get { return clipping1_; }
      set {
        clipping1_ = value;
      }
    }

    /// <summary>Field number for the "composition_mode_2" field.</summary>
    public const int CompositionMode2FieldNumber = 5;
    private global::CyveZo.Protobuf.Specifics.CompositionMode compositionMode2_ = global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.CompositionMode CompositionMode2 {
      get { return compositionMode2_; }
      set {
        compositionMode2_ = value;
      }
    }

    /// <summary>Field number for the "clipping_2" field.</summary>
    public const int Clipping2FieldNumber = 6;
    private bool clipping2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Clipping2 {
      get { return clipping2_; }
      set {
        clipping2_ = value;
      }
    }

    /// <summary>Field number for the "area" field.</summary>
    public const int AreaFieldNumber = 7;
    /// <summary>
    /// Null means no area was set; a non-null Rect is written even if all its own fields are
    /// default.
    /// </summary>
    private global::CyveZo.Protobuf.Rect area_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Rect Area {
      get { return area_; }
      set {
        area_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TextureOverlayModifier);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TextureOverlayModifier other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one at a time, and strings by ordinal value; on the nullable
      // disable-flag id, != treats two nulls as equal and treats null as different from "".
      if (OverlayImageId != other.OverlayImageId) return false;
      if (OverlayColorId != other.OverlayColorId) return false;
      if (OverlayColorDisableFlagId != other.OverlayColorDisableFlagId) return false;
      if (CompositionMode1 != other.CompositionMode1) return false;
      if (Clipping1 != other.Clipping1) return false;
      if (CompositionMode2 != other.CompositionMode2) return false;
      if (Clipping2 != other.Clipping2) return false;
      if (!object.Equals(Area, other.Area)) return false;
      // Static object.Equals returns true when both sets are null, so two messages without unknown
      // fields compare equal here.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each field is XORed in only when it differs from its unset value, so messages that Equals
      // reports equal also share a hash; an all-default message hashes to the start value 1.
      int hash = 1;
      if (OverlayImageId.Length != 0) hash ^= OverlayImageId.GetHashCode();
      if (OverlayColorId.Length != 0) hash ^= OverlayColorId.GetHashCode();
      // Tests for null rather than length, so a present empty string still changes the hash, in
      // line with Equals telling "" from null.
      if (overlayColorDisableFlagId_ != null) hash ^= OverlayColorDisableFlagId.GetHashCode();
      if (CompositionMode1 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) hash ^= CompositionMode1.GetHashCode();
      if (Clipping1 != false) hash ^= Clipping1.GetHashCode();
      if (CompositionMode2 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) hash ^= CompositionMode2.GetHashCode();
      if (Clipping2 != false) hash ^= Clipping2.GetHashCode();
      if (area_ != null) hash ^= Area.GetHashCode();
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
      // Fields go out in field-number order, which is why field 8 follows the area; a field at its
      // default writes no bytes at all.
      if (OverlayImageId.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (1*8+2): a length-prefixed string.
        output.WriteRawTag(10);
        output.WriteString(OverlayImageId);
      }
      if (OverlayColorId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(OverlayColorId);
      }
      if (CompositionMode1 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        // Tag 24 is field 3 with wire type 0 (3*8+0): the enum's numeric value goes out as a
        // varint.
        output.WriteRawTag(24);
        output.WriteEnum((int) CompositionMode1);
      }
      if (Clipping1 != false) {
        output.WriteRawTag(32);
        output.WriteBool(Clipping1);
      }
      if (CompositionMode2 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        output.WriteRawTag(40);
        output.WriteEnum((int) CompositionMode2);
      }
      if (Clipping2 != false) {
        output.WriteRawTag(48);
        output.WriteBool(Clipping2);
      }
      if (area_ != null) {
        // Tag 58 is field 7 with wire type 2 (7*8+2): the Rect is written as a length-prefixed
        // nested message.
        output.WriteRawTag(58);
        output.WriteMessage(Area);
      }
      if (overlayColorDisableFlagId_ != null) {
        // Emits tag 66 and the wrapped string; an empty string is still written, because only null
        // is skipped.
        _single_overlayColorDisableFlagId_codec.WriteTagAndValue(output, OverlayColorDisableFlagId);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, in the form in which they were read.
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (OverlayImageId.Length != 0) {
        // One byte for the tag plus the length prefix and the UTF-8 bytes; for "abc" that is 1 + 1
        // + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverlayImageId);
      }
      if (OverlayColorId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverlayColorId);
      }
      if (overlayColorDisableFlagId_ != null) {
        // Summed before the enums although WriteTo writes it last, which is harmless for a total,
        // but the skip conditions must match WriteTo's or the size will disagree with the bytes
        // written.
        size += _single_overlayColorDisableFlagId_codec.CalculateSizeWithTag(OverlayColorDisableFlagId);
      }
      if (CompositionMode1 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CompositionMode1);
      }
      if (Clipping1 != false) {
        // One tag byte plus one byte for the varint encoding of true.
        size += 1 + 1;
      }
      if (CompositionMode2 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CompositionMode2);
      }
      if (Clipping2 != false) {
        size += 1 + 1;
      }
      if (area_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Area);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TextureOverlayModifier other) {
      // A null source is ignored. Otherwise only fields that are set in the source overwrite this
      // instance, so default values in the source never clear values already held here.
      if (other == null) {
        return;
      }
      if (other.OverlayImageId.Length != 0) {
        OverlayImageId = other.OverlayImageId;
      }
      if (other.OverlayColorId.Length != 0) {
        OverlayColorId = other.OverlayColorId;
      }
      if (other.overlayColorDisableFlagId_ != null) {
        // An empty source value replaces only a missing one: if this holds "a" and the source
        // holds "", the result stays "a"; if this holds null and the source holds "", it becomes
        // "".
        if (overlayColorDisableFlagId_ == null || other.OverlayColorDisableFlagId != "") {
          OverlayColorDisableFlagId = other.OverlayColorDisableFlagId;
        }
      }
      if (other.CompositionMode1 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        CompositionMode1 = other.CompositionMode1;
      }
      if (other.Clipping1 != false) {
        Clipping1 = other.Clipping1;
      }
      if (other.CompositionMode2 != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        CompositionMode2 = other.CompositionMode2;
      }
      if (other.Clipping2 != false) {
        Clipping2 = other.Clipping2;
      }
      if (other.area_ != null) {
        // The area is merged field by field into the existing Rect rather than replaced, and an
        // empty Rect is created first when none is held.
        if (area_ == null) {
          Area = new global::CyveZo.Protobuf.Rect();
        }
        Area.MergeFrom(other.Area);
      }
      // Combines this instance's unknown fields with the source's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; a repeated scalar tag simply
      // overwrites, so its last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold its wire type, and 4 marks the end of a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored with their data rather than dropped, including a known
            // field number that arrives with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            OverlayImageId = input.ReadString();
            break;
          }
          case 18: {
            OverlayColorId = input.ReadString();
            break;
          }
          case 24: {
            // The cast keeps numbers that the enum does not name, so such values survive being
            // read and written again.
            CompositionMode1 = (global::CyveZo.Protobuf.Specifics.CompositionMode) input.ReadEnum();
            break;
          }
          case 32: {
            Clipping1 = input.ReadBool();
            break;
          }
          case 40: {
            CompositionMode2 = (global::CyveZo.Protobuf.Specifics.CompositionMode) input.ReadEnum();
            break;
          }
          case 48: {
            Clipping2 = input.ReadBool();
            break;
          }
          case 58: {
            if (area_ == null) {
              // A second tag 58 in the same input merges into the Rect read earlier instead of
              // replacing it.
              Area = new global::CyveZo.Protobuf.Rect();
            }
            input.ReadMessage(Area);
            break;
          }
          case 66: {
            string value = _single_overlayColorDisableFlagId_codec.Read(input);
            // Follows the same rule as MergeFrom(TextureOverlayModifier): an empty value replaces
            // only an absent one.
            if (overlayColorDisableFlagId_ == null || value != "") {
              OverlayColorDisableFlagId = value;
            }
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
