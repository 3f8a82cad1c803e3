/*
 * Defines two protobuf messages: a hair material record, and the template reference it may carry.
 * Their shared file descriptor is registered once, when the reflection holder type initializes.
 * HairMaterial holds plain string identifiers, two optional StringValue wrappers where null means
 * absent, and a oneof that holds either a HairMaterialTemplate or nothing. Output goes through
 * CalculateSize and WriteTo, which emit fields in field-number order and skip defaults. Input goes
 * through Parser or MergeFrom(CodedInputStream), which dispatch on wire tags and keep unrecognized
 * fields so they are written back unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/global/hair_material.proto</summary>
  public static partial class HairMaterialReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/global/hair_material.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor below. Every Descriptor property of both message
    /// types reads through it, so touching any of them runs that initialization first.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static HairMaterialReflection() {
      // The pieces are concatenated in order and Base64-decoded into the serialized file
      // descriptor. Altering any piece breaks decoding or descriptor parsing, and the type
      // initializer then fails.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRzcGVjaWZpY3MvZ2xvYmFsL2hhaXJfbWF0ZXJpYWwucHJvdG8SFHZyb2lk",
            "X2NvcmUuc3BlY2lmaWNzGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJv",
            "dG8iKwoUSGFpck1hdGVyaWFsVGVtcGxhdGUSEwoLdGVtcGxhdGVfaWQYASAB",
            "KAki7AIKDEhhaXJNYXRlcmlhbBIfChdzaGFyZWRfaGFpcl9tYXRlcmlhbF9p",
            "ZBgBIAEoCRI+Cgh0ZW1wbGF0ZRgCIAEoCzIqLnZyb2lkX2NvcmUuc3BlY2lm",
            "aWNzLkhhaXJNYXRlcmlhbFRlbXBsYXRlSAASGAoQYm9keV9tYXRlcmlhbF9p",
            "ZBgDIAEoCRIYChBvdmVybGF5X2NvbG9yX2lkGAQgASgJEkMKHW92ZXJsYXlf",
            "Y29sb3JfZGlzYWJsZV9mbGFnX2lkGAUgASgLMhwuZ29vZ2xlLnByb3RvYnVm",
            "LlN0cmluZ1ZhbHVlEhkKEWVtaXNzaW9uX2NvbG9yX2lkGAYgASgJEkQKHmVt",
            "aXNzaW9uX2NvbG9yX2Rpc2FibGVfZmxhZ19pZBgHIAEoCzIcLmdvb2dsZS5w",
            "cm90b2J1Zi5TdHJpbmdWYWx1ZRIMCgRuYW1lGAggASgJQhMKEW9wdGlvbmFs",
            "X3RlbXBsYXRlQhyqAhlDeXZlWm8uUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90",
            "bzM="));
      // The wrappers descriptor is passed as a dependency because two HairMaterial fields use
      // StringValue. The CLR type entries must follow the message order of the descriptor, each
      // property-name list follows field order, and OptionalTemplate names the oneof.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.HairMaterialTemplate), global::CyveZo.Protobuf.Specifics.HairMaterialTemplate.Parser, new[]{ "TemplateId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.HairMaterial), global::CyveZo.Protobuf.Specifics.HairMaterial.Parser, new[]{ "SharedHairMaterialId", "Template", "BodyMaterialId", "OverlayColorId", "OverlayColorDisableFlagId", "EmissionColorId", "EmissionColorDisableFlagId", "Name" }, new[]{ "OptionalTemplate" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class HairMaterialTemplate : pb::IMessage<HairMaterialTemplate>
  {
    /// <summary>
    /// The factory creates a fresh HairMaterialTemplate for every parse, so parsed messages never
    /// share state.
    /// </summary>
    private static readonly pb::MessageParser<HairMaterialTemplate> _parser = new pb::MessageParser<HairMaterialTemplate>(() => new HairMaterialTemplate());
    /// <summary>
    /// Holds input fields whose tags this type does not recognize. It stays null until one appears,
    /// and WriteTo re-emits it after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HairMaterialTemplate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the first message of the file descriptor; HairMaterial uses index 1, so the two
      // indexes must stay in step with the descriptor.
      get { return global::CyveZo.Protobuf.Specifics.HairMaterialReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterialTemplate() {
      // Calls the partial hook; when no implementing declaration exists, the language removes the
      // call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterialTemplate(HairMaterialTemplate other) : this() {
      // Strings are immutable, so sharing the reference is an independent copy. Unknown fields are
      // cloned so that later merges into one instance leave the other untouched.
      templateId_ = other.templateId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterialTemplate Clone() {
      return new HairMaterialTemplate(this);
    }

    /// <summary>Field number for the "template_id" field.</summary>
    public const int TemplateIdFieldNumber = 1;
    /// <summary>
    /// Defaults to empty, and the setter rejects null, so the empty string is the only unset value,
    /// and WriteTo omits it.
    /// </summary>
    private string templateId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TemplateId {
      get { return templateId_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so a failed assignment leaves the
        // old value in place.
        templateId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HairMaterialTemplate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HairMaterialTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string inequality operator compares ordinally and case-sensitively.
      if (TemplateId != other.TemplateId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-empty fields, so an instance with everything unset hashes
      // to 1, and equal instances hash alike.
      int hash = 1;
      if (TemplateId.Length != 0) hash ^= TemplateId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON meant for diagnostics and debugger display, not a wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is (1 << 3) | 2: field 1 with wire type 2, length-delimited. An empty TemplateId is
      // skipped, so it reads back as empty.
      if (TemplateId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TemplateId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TemplateId.Length != 0) {
        // One byte covers the tag because field numbers below 16 fit in a single varint byte.
        // ComputeStringSize adds the length prefix and the UTF-8 bytes, so "abc" costs 1 + 1 + 3 =
        // 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TemplateId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HairMaterialTemplate other) {
      if (other == null) {
        return;
      }
      // An empty source never overwrites a non-empty target, so merging can fill a field but
      // cannot clear it.
      if (other.TemplateId.Length != 0) {
        TemplateId = other.TemplateId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type, and 4 is end-group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag other than 10 lands here, including field 1 sent with a different wire type,
            // and is stored rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            TemplateId = input.ReadString();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class HairMaterial : pb::IMessage<HairMaterial>
  {
    private static readonly pb::MessageParser<HairMaterial> _parser = new pb::MessageParser<HairMaterial>(() => new HairMaterial());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HairMaterial> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1, because HairMaterial follows HairMaterialTemplate in the descriptor.
      get { return global::CyveZo.Protobuf.Specifics.HairMaterialReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterial() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterial(HairMaterial other) : this() {
      sharedHairMaterialId_ = other.sharedHairMaterialId_;
      bodyMaterialId_ = other.bodyMaterialId_;
      overlayColorId_ = other.overlayColorId_;
      // The wrapper fields are copied through their setters, which accept null, so an absent
      // wrapper stays absent in the copy.
      OverlayColorDisableFlagId = other.OverlayColorDisableFlagId;
      emissionColorId_ = other.emissionColorId_;
      EmissionColorDisableFlagId = other.EmissionColorDisableFlagId;
      name_ = other.name_;
      // The template is deep-cloned through the Template setter, so the copy never shares the
      // nested message, and its case becomes Template. A source case of None assigns nothing, and
      // the copy keeps its default None.
      switch (other.OptionalTemplateCase) {
        case OptionalTemplateOneofCase.Template:
          Template = other.Template.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairMaterial Clone() {
      return new HairMaterial(this);
    }

    /// <summary>Field number for the "shared_hair_material_id" field.</summary>
    public const int SharedHairMaterialIdFieldNumber = 1;
    /// <summary>
    /// Same empty-string default and null rejection as the other plain string fields; WriteTo omits
    /// the empty value.
    /// </summary>
    private string sharedHairMaterialId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SharedHairMaterialId {
      get { return sharedHairMaterialId_; }
      set {
        sharedHairMaterialId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "template" field.</summary>
    public const int TemplateFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairMaterialTemplate Template {
      // Returns the stored object only while the case is Template, and null otherwise.
      get { return optionalTemplateCase_ == OptionalTemplateOneofCase.Template ? (global::CyveZo.Protobuf.Specifics.HairMaterialTemplate) optionalTemplate_ : null; }
      set {
        // Assigning null switches the case to None, and any non-null value makes Template the
        // active case, so the field and the case never disagree.
        optionalTemplate_ = value;
        optionalTemplateCase_ = value == null ? OptionalTemplateOneofCase.None : OptionalTemplateOneofCase.Template;
      }
    }

    /// <summary>Field number for the "body_material_id" field.</summary>
    public const int BodyMaterialIdFieldNumber = 3;
    private string bodyMaterialId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BodyMaterialId {
      get { return bodyMaterialId_; }
      set {
        bodyMaterialId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "overlay_color_id" field.</summary>
    public const int OverlayColorIdFieldNumber = 4;
    private string overlayColorId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverlayColorId {
      get { return overlayColorId_; }
      set {
        overlayColorId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "overlay_color_disable_flag_id" field.</summary>
    public const int OverlayColorDisableFlagIdFieldNumber = 5;
    /// <summary>
    /// Tag 42 is (5 &lt;&lt; 3) | 2. The codec wraps the string in a StringValue message, so unlike
    /// the plain fields, an empty string is still written whenever the field is non-null.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_overlayColorDisableFlagId_codec = pb::FieldCodec.ForClassWrapper<string>(42);
    /// <summary>
    /// Null means the wrapper is absent; the empty string means present but empty. The two
    /// serialize differently.
    /// </summary>
    private string overlayColorDisableFlagId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverlayColorDisableFlagId {
      get { return overlayColorDisableFlagId_; }
      set {
        // There is no null check, unlike the plain string setters, because null is the valid
        // absent state here.
        overlayColorDisableFlagId_ = value;
      }
    }


    /// <summary>Field number for the "emission_color_id" field.</summary>
    public const int EmissionColorIdFieldNumber = 6;
    private string emissionColorId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EmissionColorId {
      get { return emissionColorId_; }
      set {
        emissionColorId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "emission_color_disable_flag_id" field.</summary>
    public const int EmissionColorDisableFlagIdFieldNumber = 7;
    /// <summary>
    /// Tag 58 is (7 &lt;&lt; 3) | 2, with the same StringValue encoding and null-means-absent rule
    /// as field 5.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_emissionColorDisableFlagId_codec = pb::FieldCodec.ForClassWrapper<string>(58);
    private string emissionColorDisableFlagId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EmissionColorDisableFlagId {
      get { return emissionColorDisableFlagId_; }
      set {
        emissionColorDisableFlagId_ = value;
      }
    }


    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 8;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Storage for the oneof. It is read only through Template, which checks optionalTemplateCase_
    /// first.
    /// </summary>
    private object optionalTemplate_;
    /// <summary>Enum of possible cases for the "optional_template" oneof.</summary>
    public enum OptionalTemplateOneofCase {
      None = 0,
      /// <summary>
      /// The case value equals the field number 2, and GetHashCode mixes it in.
      /// </summary>
      Template = 2,
    }
    private OptionalTemplateOneofCase optionalTemplateCase_ = OptionalTemplateOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalTemplateOneofCase OptionalTemplateCase {
      get { return optionalTemplateCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOptionalTemplate() {
      // Both are reset together, so Template reads null and WriteTo skips field 2.
      optionalTemplateCase_ = OptionalTemplateOneofCase.None;
      optionalTemplate_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HairMaterial);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HairMaterial other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SharedHairMaterialId != other.SharedHairMaterialId) return false;
      // object.Equals treats two nulls as equal and otherwise calls HairMaterialTemplate.Equals,
      // so the templates are compared by content.
      if (!object.Equals(Template, other.Template)) return false;
      if (BodyMaterialId != other.BodyMaterialId) return false;
      if (OverlayColorId != other.OverlayColorId) return false;
      if (OverlayColorDisableFlagId != other.OverlayColorDisableFlagId) return false;
      if (EmissionColorId != other.EmissionColorId) return false;
      if (EmissionColorDisableFlagId != other.EmissionColorDisableFlagId) return false;
      if (Name != other.Name) return false;
      if (OptionalTemplateCase != other.OptionalTemplateCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (SharedHairMaterialId.Length != 0) hash ^= SharedHairMaterialId.GetHashCode();
      // Template is non-null whenever the case is Template, because the setter maps null to None,
      // so this GetHashCode call cannot hit null.
      if (optionalTemplateCase_ == OptionalTemplateOneofCase.Template) hash ^= Template.GetHashCode();
      if (BodyMaterialId.Length != 0) hash ^= BodyMaterialId.GetHashCode();
      if (OverlayColorId.Length != 0) hash ^= OverlayColorId.GetHashCode();
      // Tests the backing field for null, so a present but empty wrapper still contributes the
      // hash of the empty string.
      if (overlayColorDisableFlagId_ != null) hash ^= OverlayColorDisableFlagId.GetHashCode();
      if (EmissionColorId.Length != 0) hash ^= EmissionColorId.GetHashCode();
      if (emissionColorDisableFlagId_ != null) hash ^= EmissionColorDisableFlagId.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // Mixes in the case number: 2 when a template is set, 0 otherwise.
      hash ^= (int) optionalTemplateCase_;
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
      // Fields go out in ascending number order. Tags 10, 18, 26, 34, 50 and 66 are fields 1, 2,
      // 3, 4, 6 and 8, each with wire type 2.
      if (SharedHairMaterialId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(SharedHairMaterialId);
      }
      if (optionalTemplateCase_ == OptionalTemplateOneofCase.Template) {
        output.WriteRawTag(18);
        // WriteMessage writes a length prefix and then the template's bytes. An all-empty template
        // still yields tag 18 followed by length 0, so its presence survives a round trip.
        output.WriteMessage(Template);
      }
      if (BodyMaterialId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BodyMaterialId);
      }
      if (OverlayColorId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(OverlayColorId);
      }
      if (overlayColorDisableFlagId_ != null) {
        // WriteTagAndValue emits tag 42 and then the wrapper message. It runs even for an empty
        // string.
        _single_overlayColorDisableFlagId_codec.WriteTagAndValue(output, OverlayColorDisableFlagId);
      }
      if (EmissionColorId.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(EmissionColorId);
      }
      if (emissionColorDisableFlagId_ != null) {
        _single_emissionColorDisableFlagId_codec.WriteTagAndValue(output, EmissionColorDisableFlagId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SharedHairMaterialId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SharedHairMaterialId);
      }
      if (optionalTemplateCase_ == OptionalTemplateOneofCase.Template) {
        // ComputeMessageSize counts the nested length prefix and the template's own size. It has
        // to match what WriteMessage emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Template);
      }
      if (BodyMaterialId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BodyMaterialId);
      }
      if (OverlayColorId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverlayColorId);
      }
      if (overlayColorDisableFlagId_ != null) {
        // CalculateSizeWithTag already includes the tag byte, so no extra 1 is added here.
        size += _single_overlayColorDisableFlagId_codec.CalculateSizeWithTag(OverlayColorDisableFlagId);
      }
      if (EmissionColorId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EmissionColorId);
      }
      if (emissionColorDisableFlagId_ != null) {
        size += _single_emissionColorDisableFlagId_codec.CalculateSizeWithTag(EmissionColorDisableFlagId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HairMaterial other) {
      if (other == null) {
        return;
      }
      if (other.SharedHairMaterialId.Length != 0) {
        SharedHairMaterialId = other.SharedHairMaterialId;
      }
      if (other.BodyMaterialId.Length != 0) {
        BodyMaterialId = other.BodyMaterialId;
      }
      if (other.OverlayColorId.Length != 0) {
        OverlayColorId = other.OverlayColorId;
      }
      // A present source wrapper overwrites a null target, but overwrites a set target only when
      // the source is non-empty. For example, target "a" with source "" keeps "a", while a null
      // target with source "" becomes "".
      if (other.overlayColorDisableFlagId_ != null) {
        if (overlayColorDisableFlagId_ == null || other.OverlayColorDisableFlagId != "") {
          OverlayColorDisableFlagId = other.OverlayColorDisableFlagId;
        }
      }
      if (other.EmissionColorId.Length != 0) {
        EmissionColorId = other.EmissionColorId;
      }
      if (other.emissionColorDisableFlagId_ != null) {
        if (emissionColorDisableFlagId_ == null || other.EmissionColorDisableFlagId != "") {
          EmissionColorDisableFlagId = other.EmissionColorDisableFlagId;
        }
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // Templates are combined field by field instead of replaced. A source case of None leaves
      // this message's template untouched.
      switch (other.OptionalTemplateCase) {
        case OptionalTemplateOneofCase.Template:
          // Template reads null when the case is None, so a new instance is assigned first, which
          // also activates the Template case.
          if (Template == null) {
            Template = new global::CyveZo.Protobuf.Specifics.HairMaterialTemplate();
          }
          Template.MergeFrom(other.Template);
          break;
      }

      // Unknown fields from both sides are combined, so neither side's unrecognized data is lost.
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
            SharedHairMaterialId = input.ReadString();
            break;
          }
          case 18: {
            // When field 2 repeats on the wire, the occurrences merge: the current template is
            // copied into a fresh builder, the new bytes are read on top, and the result is
            // assigned, which also sets the case.
            global::CyveZo.Protobuf.Specifics.HairMaterialTemplate subBuilder = new global::CyveZo.Protobuf.Specifics.HairMaterialTemplate();
            if (optionalTemplateCase_ == OptionalTemplateOneofCase.Template) {
              subBuilder.MergeFrom(Template);
            }
            input.ReadMessage(subBuilder);
            Template = subBuilder;
            break;
          }
          case 26: {
            BodyMaterialId = input.ReadString();
            break;
          }
          case 34: {
            OverlayColorId = input.ReadString();
            break;
          }
          case 42: {
            // Read unwraps the StringValue. The same non-empty-or-unset rule as
            // MergeFrom(HairMaterial) decides whether it replaces the current value.
            string value = _single_overlayColorDisableFlagId_codec.Read(input);
            if (overlayColorDisableFlagId_ == null || value != "") {
              OverlayColorDisableFlagId = value;
            }
            break;
          }
          case 50: {
            EmissionColorId = input.ReadString();
            break;
          }
          case 58: {
            string value = _single_emissionColorDisableFlagId_codec.Read(input);
            if (emissionColorDisableFlagId_ == null || value != "") {
              EmissionColorDisableFlagId = value;
            }
            break;
          }
          case 66: {
            // Tag 66 is (8 << 3) | 2. A later occurrence simply replaces an earlier Name.
            Name = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
