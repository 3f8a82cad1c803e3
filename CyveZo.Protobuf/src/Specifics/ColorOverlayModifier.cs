/*
 * Defines ColorOverlayModifier, a message holding an overlay colour id, a CompositionMode, a
 * clipping flag and an optional Rect area, together with its reflection holder. The holder's
 * descriptor depends on the Rect and CompositionMode descriptors, which are built first. Scalar
 * fields count as unset when they equal their default and are then neither written nor merged.
 * Area instead uses null for absent, and incoming data is merged into it rather than replacing it.
 * WriteTo and CalculateSize walk the fields in the same order so that the sizes agree.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/texture/color_overlay_modifier.proto</summary>
  public static partial class ColorOverlayModifierReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/texture/color_overlay_modifier.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ColorOverlayModifierReflection() {
      // The descriptor bytes are decoded from base64 once, when the class is first used.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjVzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvY29sb3Jfb3ZlcmxheV9tb2Rp",
            "Zmllci5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaFXByaW1pdGl2ZXMv",
            "cmVjdC5wcm90bxovc3BlY2lmaWNzL2NvbW1vbi90ZXh0dXJlL2NvbXBvc2l0",
            "aW9uX21vZGUucHJvdG8iowEKFENvbG9yT3ZlcmxheU1vZGlmaWVyEhgKEG92",
            "ZXJsYXlfY29sb3JfaWQYASABKAkSPwoQY29tcG9zaXRpb25fbW9kZRgCIAEo",
            "DjIlLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkNvbXBvc2l0aW9uTW9kZRIQCghj",
            "bGlwcGluZxgDIAEoCBIeCgRhcmVhGAQgASgLMhAudnJvaWRfY29yZS5SZWN0",
            "QhyqAhlDeXZlWm8uUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // Reading RectReflection.Descriptor and CompositionModeReflection.Descriptor runs their
      // static constructors first, so the Rect and CompositionMode types this descriptor refers to
      // exist before it is built.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.RectReflection.Descriptor, global::CyveZo.Protobuf.Specifics.CompositionModeReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ColorOverlayModifier), global::CyveZo.Protobuf.Specifics.ColorOverlayModifier.Parser, new[]{ "OverlayColorId", "CompositionMode", "Clipping", "Area" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ColorOverlayModifier : pb::IMessage<ColorOverlayModifier>
  {
    private static readonly pb::MessageParser<ColorOverlayModifier> _parser = new pb::MessageParser<ColorOverlayModifier>(() => new ColorOverlayModifier());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ColorOverlayModifier> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0, because ColorOverlayModifier is the only message registered in this file.
      get { return global::CyveZo.Protobuf.Specifics.ColorOverlayModifierReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ColorOverlayModifier() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ColorOverlayModifier(ColorOverlayModifier other) : this() {
      overlayColorId_ = other.overlayColorId_;
      compositionMode_ = other.compositionMode_;
      clipping_ = other.clipping_;
      // Area is a mutable message, so it is cloned. A null source stays null, which keeps the
      // field absent.
      area_ = other.area_ != null ? other.area_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ColorOverlayModifier Clone() {
      return new ColorOverlayModifier(this);
    }

    /// <summary>Field number for the "overlay_color_id" field.</summary>
    public const int OverlayColorIdFieldNumber = 1;
    /// <summary>
    /// Never null, because the setter rejects null. The empty string means unset.
    /// </summary>
    private string overlayColorId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverlayColorId {
      get { return overlayColorId_; }
      set {
        overlayColorId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "composition_mode" field.</summary>
    public const int CompositionModeFieldNumber = 2;
    /// <summary>
    /// CompositionNormal is the default, and that value is treated as unset throughout this class.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.CompositionMode compositionMode_ = global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.CompositionMode CompositionMode {
      get { return compositionMode_; }
      set {
        compositionMode_ = value;
      }
    }

    /// <summary>Field number for the "clipping" field.</summary>
    public const int ClippingFieldNumber = 3;
    private bool clipping_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Clipping {
      get { return clipping_; }
      set {
        clipping_ = value;
      }
    }

    /// <summary>Field number for the "area" field.</summary>
    public const int AreaFieldNumber = 4;
    /// <summary>
    /// Null means the area is absent. A non-null Rect is written even when all its own fields are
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
      return Equals(other as ColorOverlayModifier);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ColorOverlayModifier other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (OverlayColorId != other.OverlayColorId) return false;
      if (CompositionMode != other.CompositionMode) return false;
      if (Clipping != other.Clipping) return false;
      // object.Equals treats two nulls as equal and one null as unequal. Otherwise it defers to
      // Rect.Equals.
      if (!object.Equals(Area, other.Area)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (OverlayColorId.Length != 0) hash ^= OverlayColorId.GetHashCode();
      // Each field joins the hash only when it differs from its default, mirroring the checks in
      // WriteTo.
      if (CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) hash ^= CompositionMode.GetHashCode();
      if (Clipping != false) hash ^= Clipping.GetHashCode();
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
      if (OverlayColorId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(OverlayColorId);
      }
      if (CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        // Tag 16 is field 2 with wire type 0 (varint): (2 << 3) | 0. The enum is written as its
        // integer value.
        output.WriteRawTag(16);
        output.WriteEnum((int) CompositionMode);
      }
      if (Clipping != false) {
        // Tag 24 is field 3 as a varint. Only true is ever written, as a single byte.
        output.WriteRawTag(24);
        output.WriteBool(Clipping);
      }
      if (area_ != null) {
        // Tag 34 is field 4, length-delimited. WriteMessage writes Area's size and then its bytes,
        // so Rect's CalculateSize must match its WriteTo.
        output.WriteRawTag(34);
        output.WriteMessage(Area);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (OverlayColorId.Length != 0) {
        // Example: OverlayColorId "red" costs 1 tag byte, 1 length byte and 3 bytes, 5 in total.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverlayColorId);
      }
      if (CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        // Example: an enum whose integer value is 3 costs 1 + 1 = 2 bytes. A negative integer
        // takes 10 bytes as a varint.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CompositionMode);
      }
      if (Clipping != false) {
        // One tag byte plus one byte for true.
        size += 1 + 1;
      }
      if (area_ != null) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix and the nested
        // body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Area);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ColorOverlayModifier other) {
      if (other == null) {
        return;
      }
      if (other.OverlayColorId.Length != 0) {
        OverlayColorId = other.OverlayColorId;
      }
      // Because a default value in other counts as unset, merging can never reset CompositionMode
      // back to CompositionNormal, and it never clears Clipping either.
      if (other.CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        CompositionMode = other.CompositionMode;
      }
      if (other.Clipping != false) {
        Clipping = other.Clipping;
      }
      if (other.area_ != null) {
        // Creating an empty Rect and then merging means other's non-default fields are combined
        // into the existing area rather than replacing it wholesale.
        if (area_ == null) {
          Area = new global::CyveZo.Protobuf.Rect();
        }
        Area.MergeFrom(other.Area);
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
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            OverlayColorId = input.ReadString();
            break;
          }
          case 16: {
            // Whatever integer was read is cast directly. Values that match no named member are
            // still stored and will be written back unchanged.
            CompositionMode = (global::CyveZo.Protobuf.Specifics.CompositionMode) input.ReadEnum();
            break;
          }
          case 24: {
            Clipping = input.ReadBool();
            break;
          }
          case 34: {
            // If field 4 appears more than once, every occurrence merges into the same Rect
            // instance.
            if (area_ == null) {
              Area = new global::CyveZo.Protobuf.Rect();
            }
            input.ReadMessage(Area);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
