/*
 * Common is a protobuf message made of nine repeated sub-message lists, with the CommonReflection
 * class that builds its schema descriptor. CommonReflection decodes the embedded schema once, in
 * its static constructor, and links it to the descriptors of the other schema files and to the
 * Common CLR type. Common then reads, writes, sizes, compares, clones and merges its lists through
 * per-field codecs, in a fixed order of ascending field number. Wire data whose tag matches no
 * field is kept in a lazily created unknown-field set, so it survives a parse and rewrite.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/common.proto</summary>
  public static partial class CommonReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/common.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this runs the static constructor first if needed, so callers never see it before
      // it is built.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once in the static constructor and not changed afterward.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static CommonReflection() {
      // The base64 text is the serialized schema and must stay exactly as produced; any change in
      // it alters the field layout that the code below relies on.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1zcGVjaWZpY3MvY29tbW9uL2NvbW1vbi5wcm90bxIUdnJvaWRfY29yZS5z",
            "cGVjaWZpY3MaKHNwZWNpZmljcy9jb21tb24vbWF0ZXJpYWwvbWF0ZXJpYWwu",
            "cHJvdG8aInNwZWNpZmljcy9jb21tb24vaW1hZ2UvaW1hZ2UucHJvdG8aJnNw",
            "ZWNpZmljcy9jb21tb24vdGV4dHVyZS90ZXh0dXJlLnByb3RvGiNzcGVjaWZp",
            "Y3MvY29tbW9uL3ZhbHVlL3ZhbHVlcy5wcm90byKqAwoGQ29tbW9uEjEKCW1h",
            "dGVyaWFscxgBIAMoCzIeLnZyb2lkX2NvcmUuc3BlY2lmaWNzLk1hdGVyaWFs",
            "EisKBmNvbG9ycxgCIAMoCzIbLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkNvbG9y",
            "EisKBmZsb2F0cxgDIAMoCzIbLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkZsb2F0",
            "Ei4KCG1hdHJpY2VzGAQgAygLMhwudnJvaWRfY29yZS5zcGVjaWZpY3MuTWF0",
            "cml4EisKBmltYWdlcxgFIAMoCzIbLnZyb2lkX2NvcmUuc3BlY2lmaWNzLklt",
            "YWdlEi8KCHRleHR1cmVzGAYgAygLMh0udnJvaWRfY29yZS5zcGVjaWZpY3Mu",
            "VGV4dHVyZRItCgd2ZWN0b3JzGAcgAygLMhwudnJvaWRfY29yZS5zcGVjaWZp",
            "Y3MuVmVjdG9yEisKBmN1cnZlcxgIIAMoCzIbLnZyb2lkX2NvcmUuc3BlY2lm",
            "aWNzLkN1cnZlEikKBWJvb2xzGAkgAygLMhoudnJvaWRfY29yZS5zcGVjaWZp",
            "Y3MuQm9vbEIcqgIZQ3l2ZVpvLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Reading each dependency's Descriptor here runs that class's static constructor, so every
      // imported schema is built before this one. The array must follow the import order stored in
      // the bytes above. The three-argument GeneratedClrTypeInfo passes null for enums and
      // extensions and lists one message type. Its property names are matched to the schema fields
      // by position, so their order must follow the field numbers 1 to 9.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.MaterialReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ImageReflection.Descriptor, global::CyveZo.Protobuf.Specifics.TextureReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ValuesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Common), global::CyveZo.Protobuf.Specifics.Common.Parser, new[]{ "Materials", "Colors", "Floats", "Matrices", "Images", "Textures", "Vectors", "Curves", "Bools" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Common : pb::IMessage<Common>
  {
    /// <summary>
    /// The factory lambda gives each parse a fresh empty Common to fill.
    /// </summary>
    private static readonly pb::MessageParser<Common> _parser = new pb::MessageParser<Common>(() => new Common());
    /// <summary>
    /// Stays null until a field with an unrecognized tag is read or merged in; every user of it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Common> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is correct because Common is the only message type registered for this schema
      // file.
      get { return global::CyveZo.Protobuf.Specifics.CommonReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Common() {
      // A partial method; if no other part of the class implements it, the call is removed and
      // costs nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Common(Common other) : this() {
      // The readonly lists made by the field initializers during this() are replaced here, which
      // only a constructor may do. Each one becomes the other message's Clone() result, so the new
      // message does not share list instances with other.
      materials_ = other.materials_.Clone();
      colors_ = other.colors_.Clone();
      floats_ = other.floats_.Clone();
      matrices_ = other.matrices_.Clone();
      images_ = other.images_.Clone();
      textures_ = other.textures_.Clone();
      vectors_ = other.vectors_.Clone();
      curves_ = other.curves_.Clone();
      bools_ = other.bools_.Clone();
      // Unknown fields are cloned too, so a copy writes the same extra bytes as the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Common Clone() {
      // Clone goes through the copy constructor above, so both stay in step when fields are added.
      return new Common(this);
    }

    /// <summary>Field number for the "materials" field.</summary>
    public const int MaterialsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left three bits (8) plus wire type 2 (length-delimited),
    /// the encoding every message field here uses. The later tags follow the same rule: field 2
    /// gives 18, field 9 gives 74.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Material> _repeated_materials_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Specifics.Material.Parser);
    /// <summary>
    /// Readonly and never null, so callers change the contents through the property but cannot
    /// replace the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Material> materials_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Material>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Material> Materials {
      get { return materials_; }
    }

    /// <summary>Field number for the "colors" field.</summary>
    public const int ColorsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Color> _repeated_colors_codec
        = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.Color.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Color> colors_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Color>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Color> Colors {
      get { return colors_; }
    }

    /// <summary>Field number for the "floats" field.</summary>
    public const int FloatsFieldNumber = 3;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Float> _repeated_floats_codec
        = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.Specifics.Float.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Float> floats_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Float> Floats {
      get { return floats_; }
    }

    /// <summary>Field number for the "matrices" field.</summary>
    public const int MatricesFieldNumber = 4;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Matrix> _repeated_matrices_codec
        = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.Specifics.Matrix.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Matrix> matrices_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Matrix>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Matrix> Matrices {
      get { return matrices_; }
    }

    /// <summary>Field number for the "images" field.</summary>
    public const int ImagesFieldNumber = 5;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Image> _repeated_images_codec
        = pb::FieldCodec.ForMessage(42, global::CyveZo.Protobuf.Specifics.Image.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Image> images_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Image>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Image> Images {
      get { return images_; }
    }

    /// <summary>Field number for the "textures" field.</summary>
    public const int TexturesFieldNumber = 6;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Texture> _repeated_textures_codec
        = pb::FieldCodec.ForMessage(50, global::CyveZo.Protobuf.Specifics.Texture.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Texture> textures_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Texture>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Texture> Textures {
      get { return textures_; }
    }

    /// <summary>Field number for the "vectors" field.</summary>
    public const int VectorsFieldNumber = 7;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Vector> _repeated_vectors_codec
        = pb::FieldCodec.ForMessage(58, global::CyveZo.Protobuf.Specifics.Vector.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Vector> vectors_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Vector>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Vector> Vectors {
      get { return vectors_; }
    }

    /// <summary>Field number for the "curves" field.</summary>
    public const int CurvesFieldNumber = 8;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Curve> _repeated_curves_codec
        = pb::FieldCodec.ForMessage(66, global::CyveZo.Protobuf.Specifics.Curve.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Curve> curves_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Curve>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Curve> Curves {
      get { return curves_; }
    }

    /// <summary>Field number for the "bools" field.</summary>
    public const int BoolsFieldNumber = 9;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.Bool> _repeated_bools_codec
        = pb::FieldCodec.ForMessage(74, global::CyveZo.Protobuf.Specifics.Bool.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Bool> bools_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Bool>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.Bool> Bools {
      get { return bools_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any object that is not a Common into null, which the typed overload
      // treats as unequal.
      return Equals(other as Common);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Common other) {
      // A null argument is never equal. The following reference check skips the comparisons when
      // both sides are the same instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists are compared in field order, and the first mismatch ends the check. Each comparison
      // covers both element count and the order of the elements.
      if(!materials_.Equals(other.materials_)) return false;
      if(!colors_.Equals(other.colors_)) return false;
      if(!floats_.Equals(other.floats_)) return false;
      if(!matrices_.Equals(other.matrices_)) return false;
      if(!images_.Equals(other.images_)) return false;
      if(!textures_.Equals(other.textures_)) return false;
      if(!vectors_.Equals(other.vectors_)) return false;
      if(!curves_.Equals(other.curves_)) return false;
      if(!bools_.Equals(other.bools_)) return false;
      // The static object.Equals handles both sides being null, so two messages with no unknown
      // fields are still equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each list's hash is XORed into a start value of 1. A message with all lists empty and no
      // unknown fields gets the same hash as any other such message, which agrees with Equals.
      int hash = 1;
      hash ^= materials_.GetHashCode();
      hash ^= colors_.GetHashCode();
      hash ^= floats_.GetHashCode();
      hash ^= matrices_.GetHashCode();
      hash ^= images_.GetHashCode();
      hash ^= textures_.GetHashCode();
      hash ^= vectors_.GetHashCode();
      hash ^= curves_.GetHashCode();
      hash ^= bools_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON-style text that the DebuggerDisplay attribute on the class shows in the
      // debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, each element framed by its codec's
      // tag. Unknown fields go last, after the known ones.
      materials_.WriteTo(output, _repeated_materials_codec);
      colors_.WriteTo(output, _repeated_colors_codec);
      floats_.WriteTo(output, _repeated_floats_codec);
      matrices_.WriteTo(output, _repeated_matrices_codec);
      images_.WriteTo(output, _repeated_images_codec);
      textures_.WriteTo(output, _repeated_textures_codec);
      vectors_.WriteTo(output, _repeated_vectors_codec);
      curves_.WriteTo(output, _repeated_curves_codec);
      bools_.WriteTo(output, _repeated_bools_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // This must add up the same parts that WriteTo writes, since an enclosing message uses this
      // value as the length prefix for these bytes.
      int size = 0;
      size += materials_.CalculateSize(_repeated_materials_codec);
      size += colors_.CalculateSize(_repeated_colors_codec);
      size += floats_.CalculateSize(_repeated_floats_codec);
      size += matrices_.CalculateSize(_repeated_matrices_codec);
      size += images_.CalculateSize(_repeated_images_codec);
      size += textures_.CalculateSize(_repeated_textures_codec);
      size += vectors_.CalculateSize(_repeated_vectors_codec);
      size += curves_.CalculateSize(_repeated_curves_codec);
      size += bools_.CalculateSize(_repeated_bools_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Common other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Repeated fields merge by appending other's elements after the existing ones, so merging
      // the same message twice doubles each list.
      materials_.Add(other.materials_);
      colors_.Add(other.colors_);
      floats_.Add(other.floats_);
      matrices_.Add(other.matrices_);
      images_.Add(other.images_);
      textures_.Add(other.textures_);
      vectors_.Add(other.vectors_);
      curves_.Add(other.curves_);
      bools_.Add(other.bools_);
      // Combines other's unknown fields into this message's set, creating the set if this message
      // had none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 in the low three bits marks the end of a group. Returning here hands control
      // back to the reader of the enclosing group, which expects that tag.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags with no matching field are stored rather than skipped, so re-serializing keeps
            // data from newer schema versions.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each matching tag adds one entry decoded by the codec. Several occurrences of tag 10
            // therefore build up the list in wire order.
            materials_.AddEntriesFrom(input, _repeated_materials_codec);
            break;
          }
          case 18: {
            colors_.AddEntriesFrom(input, _repeated_colors_codec);
            break;
          }
          case 26: {
            floats_.AddEntriesFrom(input, _repeated_floats_codec);
            break;
          }
          case 34: {
            matrices_.AddEntriesFrom(input, _repeated_matrices_codec);
            break;
          }
          case 42: {
            images_.AddEntriesFrom(input, _repeated_images_codec);
            break;
          }
          case 50: {
            textures_.AddEntriesFrom(input, _repeated_textures_codec);
            break;
          }
          case 58: {
            vectors_.AddEntriesFrom(input, _repeated_vectors_codec);
            break;
          }
          case 66: {
            curves_.AddEntriesFrom(input, _repeated_curves_codec);
            break;
          }
          case 74: {
            bools_.AddEntriesFrom(input, _repeated_bools_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
