/*
 * Describes VRM export settings as a protobuf message of twelve fields, seven strings carried as
 * nullable wrapper messages and five enums with an initial default, plus a static holder that
 * builds the file descriptor the message type points at. Each string field treats null as absent,
 * so WriteTo, CalculateSize, GetHashCode and MergeFrom(Vrm0Export) test its backing field against
 * null, while each enum field is skipped whenever it equals its initial value. WriteTo and
 * CalculateSize apply the same checks in field-number order, so their results agree, and unknown
 * tags are kept in _unknownFields and written after the known fields. Vrm0ExportReflection must
 * build its descriptor, which first requires the wrapper descriptor and three enum descriptors,
 * before Vrm0Export.Descriptor can return anything.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/app_state/vrm0_export/vrm0_export.proto</summary>
  public static class Vrm0ExportReflection {
    #region Descriptor
    /// <summary>
    /// Returns the descriptor built by the static constructor; the runtime runs that constructor
    /// before this getter first executes.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Decodes the embedded base64 text into serialized descriptor bytes and passes them to
    /// FromGeneratedCode together with the descriptors this file depends on and the type info for
    /// Vrm0Export.
    /// </summary>
    static Vrm0ExportReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjFzcGVjaWZpY3MvYXBwX3N0YXRlL3ZybTBfZXhwb3J0L3ZybTBfZXhwb3J0",
            "LnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxoeZ29vZ2xlL3Byb3RvYnVm",
            "L3dyYXBwZXJzLnByb3RvGj5zcGVjaWZpY3MvYXBwX3N0YXRlL3ZybTBfZXhw",
            "b3J0L3ZybTBfZXhwb3J0X2FsbG93ZWRfdXNlci5wcm90bxo+c3BlY2lmaWNz",
            "L2FwcF9zdGF0ZS92cm0wX2V4cG9ydC92cm0wX2V4cG9ydF9saWNlbnNlX3R5",
            "cGUucHJvdG8aQHNwZWNpZmljcy9hcHBfc3RhdGUvdnJtMF9leHBvcnQvdnJt",
            "MF9leHBvcnRfdXNzYWdlX2xpY2Vuc2UucHJvdG8i2gUKClZybTBFeHBvcnQS",
            "KwoFdGl0bGUYASABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUS",
            "LQoHdmVyc2lvbhgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1",
            "ZRIsCgZhdXRob3IYAyABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFs",
            "dWUSOAoSY29udGFjdEluZm9ybWF0aW9uGAQgASgLMhwuZ29vZ2xlLnByb3Rv",
            "YnVmLlN0cmluZ1ZhbHVlEi8KCXJlZmVyZW5jZRgFIAEoCzIcLmdvb2dsZS5w",
            "cm90b2J1Zi5TdHJpbmdWYWx1ZRJECg9hbGxvd2VkVXNlck5hbWUYBiABKA4y",
            "Ky52cm9pZF9jb3JlLnNwZWNpZmljcy5Wcm0wRXhwb3J0QWxsb3dlZFVzZXIS",
            "SAoRdmlvbGVudFVzc2FnZU5hbWUYByABKA4yLS52cm9pZF9jb3JlLnNwZWNp",
            "Zmljcy5Wcm0wRXhwb3J0VXNzYWdlTGljZW5zZRJHChBzZXh1YWxVc3NhZ2VO",
            "YW1lGAggASgOMi0udnJvaWRfY29yZS5zcGVjaWZpY3MuVnJtMEV4cG9ydFVz",
            "c2FnZUxpY2Vuc2USSwoUY29tbWVyY2lhbFVzc2FnZU5hbWUYCSABKA4yLS52",
            "cm9pZF9jb3JlLnNwZWNpZmljcy5Wcm0wRXhwb3J0VXNzYWdlTGljZW5zZRI4",
            "ChJvdGhlclBlcm1pc3Npb25VcmwYCiABKAsyHC5nb29nbGUucHJvdG9idWYu",
            "U3RyaW5nVmFsdWUSQAoLbGljZW5zZU5hbWUYCyABKA4yKy52cm9pZF9jb3Jl",
            "LnNwZWNpZmljcy5Wcm0wRXhwb3J0TGljZW5zZVR5cGUSNQoPb3RoZXJMaWNl",
            "bnNlVXJsGAwgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlQh+q",
            "AhxWUm9pZENvcmUuUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // Reading each dependency's Descriptor here runs that class's static constructor first, so
      // the wrapper types and the three enum files are built before this one. The library matches
      // the property-name array to the message's fields by position, so it must follow the
      // descriptor's field order; Parser supplies new instances for reflection-based parsing.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUserReflection.Descriptor, global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseTypeReflection.Descriptor, global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicenseReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Vrm0Export), global::CyveZo.Protobuf.Specifics.Vrm0Export.Parser, new[]{ "Title", "Version", "Author", "ContactInformation", "Reference", "AllowedUserName", "ViolentUssageName", "SexualUssageName", "CommercialUssageName", "OtherPermissionUrl", "LicenseName", "OtherLicenseUrl" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// VRMエクスポートのアプリ設定
  /// </summary>
  public sealed class Vrm0Export : pb::IMessage<Vrm0Export> {
    /// <summary>
    /// Unrecognized fields from the wire; null until one is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Parser whose factory returns a new empty Vrm0Export, in which every string starts null and
    /// every enum starts at its initial value below.
    /// </summary>
    private static readonly pb::MessageParser<Vrm0Export> _parser = new pb::MessageParser<Vrm0Export>(() => new Vrm0Export());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Vrm0Export> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The first message type in Vrm0ExportReflection's file descriptor, at index 0.
      get { return global::CyveZo.Protobuf.Specifics.Vrm0ExportReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Vrm0Export() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Vrm0Export(Vrm0Export other) : this() {
      // Strings are immutable and enums are copied by value, so plain assignment is enough here;
      // only the unknown-field set needs its own clone.
      Title = other.Title;
      Version = other.Version;
      Author = other.Author;
      ContactInformation = other.ContactInformation;
      Reference = other.Reference;
      allowedUserName_ = other.allowedUserName_;
      violentUssageName_ = other.violentUssageName_;
      sexualUssageName_ = other.sexualUssageName_;
      commercialUssageName_ = other.commercialUssageName_;
      OtherPermissionUrl = other.OtherPermissionUrl;
      licenseName_ = other.licenseName_;
      OtherLicenseUrl = other.OtherLicenseUrl;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Goes through the copy constructor, so the clone can be changed without affecting this
    /// message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Vrm0Export Clone() {
      return new Vrm0Export(this);
    }

    /// <summary>Field number for the "title" field.</summary>
    public const int TitleFieldNumber = 1;
    /// <summary>
    /// Codec for tag 10 (field 1 times 8 plus wire type 2) that writes the string inside a wrapper
    /// message, so null means absent while an empty string is still sent.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_title_codec = pb::FieldCodec.ForClassWrapper<string>(10);
    private string title_;
    /// <summary>
    /// タイトル
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Title {
      get { return title_; }
      set {
        title_ = value;
      }
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 shifted left three bits (16) plus wire type 2; the same rule gives tags
    /// 26, 34 and 42 to fields 3, 4 and 5.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_version_codec = pb::FieldCodec.ForClassWrapper<string>(18);
    private string version_;
    /// <summary>
    /// version
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "author" field.</summary>
    public const int AuthorFieldNumber = 3;
    private static readonly pb::FieldCodec<string> _single_author_codec = pb::FieldCodec.ForClassWrapper<string>(26);
    private string author_;
    /// <summary>
    /// 作者
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Author {
      get { return author_; }
      set {
        author_ = value;
      }
    }

    /// <summary>Field number for the "contactInformation" field.</summary>
    public const int ContactInformationFieldNumber = 4;
    private static readonly pb::FieldCodec<string> _single_contactInformation_codec = pb::FieldCodec.ForClassWrapper<string>(34);
    private string contactInformation_;
    /// <summary>
    /// コンタクト情報
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ContactInformation {
      get { return contactInformation_; }
      set {
        contactInformation_ = value;
      }
    }

    /// <summary>Field number for the "reference" field.</summary>
    public const int ReferenceFieldNumber = 5;
    private static readonly pb::FieldCodec<string> _single_reference_codec = pb::FieldCodec.ForClassWrapper<string>(42);
    private string reference_;
    /// <summary>
    /// 元データ情報
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Reference {
      get { return reference_; }
      set {
        reference_ = value;
      }
    }

    /// <summary>Field number for the "allowedUserName" field.</summary>
    public const int AllowedUserNameFieldNumber = 6;
    /// <summary>
    /// Initial value for a new message; WriteTo, CalculateSize, GetHashCode and
    /// MergeFrom(Vrm0Export) all treat this value as unset and skip it.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser allowedUserName_ = Vrm0ExportAllowedUser.OnlyAuthor;
    /// <summary>
    /// モデル利用を許可するユーザー
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser AllowedUserName {
      get { return allowedUserName_; }
      set {
        allowedUserName_ = value;
      }
    }

    /// <summary>Field number for the "violentUssageName" field.</summary>
    public const int ViolentUssageNameFieldNumber = 7;
    /// <summary>
    /// Disallow is the initial value and counts as unset for serialization, hashing and merging, as
    /// do the matching initial values of the sexual and commercial usage fields.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense violentUssageName_ = Vrm0ExportUssageLicense.Disallow;
    /// <summary>
    /// モデルの暴力的な表現の利用を許可する範囲
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense ViolentUssageName {
      get { return violentUssageName_; }
      set {
        violentUssageName_ = value;
      }
    }

    /// <summary>Field number for the "sexualUssageName" field.</summary>
    public const int SexualUssageNameFieldNumber = 8;
    private global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense sexualUssageName_ = Vrm0ExportUssageLicense.Disallow;
    /// <summary>
    /// モデルの性的な表現の利用の許可
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense SexualUssageName {
      get { return sexualUssageName_; }
      set {
        sexualUssageName_ = value;
      }
    }

    /// <summary>Field number for the "commercialUssageName" field.</summary>
    public const int CommercialUssageNameFieldNumber = 9;
    private global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense commercialUssageName_ = Vrm0ExportUssageLicense.Disallow;
    /// <summary>
    /// モデルの利用に料金（役務提供等の対価としての金銭その他の財産上の利益）の支払いが発生するか
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense CommercialUssageName {
      get { return commercialUssageName_; }
      set {
        commercialUssageName_ = value;
      }
    }

    /// <summary>Field number for the "otherPermissionUrl" field.</summary>
    public const int OtherPermissionUrlFieldNumber = 10;
    /// <summary>
    /// Tag 82 is field 10 times 8 (80) plus wire type 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_otherPermissionUrl_codec = pb::FieldCodec.ForClassWrapper<string>(82);
    private string otherPermissionUrl_;
    /// <summary>
    /// その他の許諾条件URL
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OtherPermissionUrl {
      get { return otherPermissionUrl_; }
      set {
        otherPermissionUrl_ = value;
      }
    }

    /// <summary>Field number for the "licenseName" field.</summary>
    public const int LicenseNameFieldNumber = 11;
    /// <summary>
    /// RedistributionProhibited counts as unset: WriteTo never writes it, so a reader gets it only
    /// as the initial value.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType licenseName_ = Vrm0ExportLicenseType.RedistributionProhibited;
    /// <summary>
    /// ライセンス
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType LicenseName {
      get { return licenseName_; }
      set {
        licenseName_ = value;
      }
    }

    /// <summary>Field number for the "otherLicenseUrl" field.</summary>
    public const int OtherLicenseUrlFieldNumber = 12;
    /// <summary>
    /// Tag 98 is field 12 times 8 (96) plus wire type 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_otherLicenseUrl_codec = pb::FieldCodec.ForClassWrapper<string>(98);
    private string otherLicenseUrl_;
    /// <summary>
    /// その他ライセンスURL
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OtherLicenseUrl {
      get { return otherLicenseUrl_; }
      set {
        otherLicenseUrl_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument, or one that is not a Vrm0Export, becomes null through the cast and so
      // gives false.
      return Equals(other as Vrm0Export);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Vrm0Export other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares by value and null equals only null, so an absent field differs from an
      // empty one.
      if (Title != other.Title) return false;
      if (Version != other.Version) return false;
      if (Author != other.Author) return false;
      if (ContactInformation != other.ContactInformation) return false;
      if (Reference != other.Reference) return false;
      if (AllowedUserName != other.AllowedUserName) return false;
      if (ViolentUssageName != other.ViolentUssageName) return false;
      if (SexualUssageName != other.SexualUssageName) return false;
      if (CommercialUssageName != other.CommercialUssageName) return false;
      if (OtherPermissionUrl != other.OtherPermissionUrl) return false;
      if (LicenseName != other.LicenseName) return false;
      if (OtherLicenseUrl != other.OtherLicenseUrl) return false;
      // Unknown fields count too, so two messages with equal known fields but different unread
      // fields compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-null strings are mixed in; an empty string still adds its hash, following Equals,
      // which separates absent from empty.
      if (title_ != null) hash ^= Title.GetHashCode();
      if (version_ != null) hash ^= Version.GetHashCode();
      if (author_ != null) hash ^= Author.GetHashCode();
      if (contactInformation_ != null) hash ^= ContactInformation.GetHashCode();
      if (reference_ != null) hash ^= Reference.GetHashCode();
      // Initial enum values add nothing, matching how WriteTo omits them.
      if (AllowedUserName != global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser.OnlyAuthor) hash ^= AllowedUserName.GetHashCode();
      if (ViolentUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) hash ^= ViolentUssageName.GetHashCode();
      if (SexualUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) hash ^= SexualUssageName.GetHashCode();
      if (CommercialUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) hash ^= CommercialUssageName.GetHashCode();
      if (otherPermissionUrl_ != null) hash ^= OtherPermissionUrl.GetHashCode();
      if (LicenseName != global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType.RedistributionProhibited) hash ^= LicenseName.GetHashCode();
      if (otherLicenseUrl_ != null) hash ^= OtherLicenseUrl.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Formats the message as JSON text for diagnostics.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order, each only when present; WriteTagAndValue emits
      // tag 10 followed by the wrapped string.
      if (title_ != null) {
        _single_title_codec.WriteTagAndValue(output, Title);
      }
      if (version_ != null) {
        _single_version_codec.WriteTagAndValue(output, Version);
      }
      if (author_ != null) {
        _single_author_codec.WriteTagAndValue(output, Author);
      }
      if (contactInformation_ != null) {
        _single_contactInformation_codec.WriteTagAndValue(output, ContactInformation);
      }
      if (reference_ != null) {
        _single_reference_codec.WriteTagAndValue(output, Reference);
      }
      // Tag 48 is field 6 times 8 plus wire type 0 (varint), and the enum goes out as its int
      // value; the initial value never reaches the wire.
      if (AllowedUserName != global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser.OnlyAuthor) {
        output.WriteRawTag(48);
        output.WriteEnum((int) AllowedUserName);
      }
      if (ViolentUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        output.WriteRawTag(56);
        output.WriteEnum((int) ViolentUssageName);
      }
      if (SexualUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        output.WriteRawTag(64);
        output.WriteEnum((int) SexualUssageName);
      }
      if (CommercialUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        output.WriteRawTag(72);
        output.WriteEnum((int) CommercialUssageName);
      }
      if (otherPermissionUrl_ != null) {
        _single_otherPermissionUrl_codec.WriteTagAndValue(output, OtherPermissionUrl);
      }
      if (LicenseName != global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType.RedistributionProhibited) {
        // Tag 88 is field 11 times 8 plus wire type 0.
        output.WriteRawTag(88);
        output.WriteEnum((int) LicenseName);
      }
      if (otherLicenseUrl_ != null) {
        _single_otherLicenseUrl_codec.WriteTagAndValue(output, OtherLicenseUrl);
      }
      // Unknown fields are written last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (title_ != null) {
        // CalculateSizeWithTag covers the tag byte, the length prefix and the wrapper body,
        // matching what WriteTagAndValue emits.
        size += _single_title_codec.CalculateSizeWithTag(Title);
      }
      if (version_ != null) {
        size += _single_version_codec.CalculateSizeWithTag(Version);
      }
      if (author_ != null) {
        size += _single_author_codec.CalculateSizeWithTag(Author);
      }
      if (contactInformation_ != null) {
        size += _single_contactInformation_codec.CalculateSizeWithTag(ContactInformation);
      }
      if (reference_ != null) {
        size += _single_reference_codec.CalculateSizeWithTag(Reference);
      }
      if (AllowedUserName != global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser.OnlyAuthor) {
        // The leading 1 is the tag, since every tag here is below 128 and fits in one varint byte;
        // ComputeEnumSize adds the varint length of the int value, for example 1 byte for any
        // value from 0 to 127.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) AllowedUserName);
      }
      if (ViolentUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ViolentUssageName);
      }
      if (SexualUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SexualUssageName);
      }
      if (CommercialUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CommercialUssageName);
      }
      if (otherPermissionUrl_ != null) {
        size += _single_otherPermissionUrl_codec.CalculateSizeWithTag(OtherPermissionUrl);
      }
      if (LicenseName != global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType.RedistributionProhibited) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LicenseName);
      }
      if (otherLicenseUrl_ != null) {
        size += _single_otherLicenseUrl_codec.CalculateSizeWithTag(OtherLicenseUrl);
      }
      // Unknown fields are counted because WriteTo writes them too.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Vrm0Export other) {
      if (other == null) {
        return;
      }
      if (other.title_ != null) {
        // An incoming empty string replaces only an absent field: with Title "A" here and "" in
        // other, "A" stays, while with Title null here it becomes "". A non-empty incoming value
        // always replaces.
        if (title_ == null || other.Title != "") {
          Title = other.Title;
        }
      }
      if (other.version_ != null) {
        if (version_ == null || other.Version != "") {
          Version = other.Version;
        }
      }
      if (other.author_ != null) {
        if (author_ == null || other.Author != "") {
          Author = other.Author;
        }
      }
      if (other.contactInformation_ != null) {
        if (contactInformation_ == null || other.ContactInformation != "") {
          ContactInformation = other.ContactInformation;
        }
      }
      if (other.reference_ != null) {
        if (reference_ == null || other.Reference != "") {
          Reference = other.Reference;
        }
      }
      // Only a non-initial enum in other is copied, so merging never resets a value already set
      // here back to its initial value.
      if (other.AllowedUserName != global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser.OnlyAuthor) {
        AllowedUserName = other.AllowedUserName;
      }
      if (other.ViolentUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        ViolentUssageName = other.ViolentUssageName;
      }
      if (other.SexualUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        SexualUssageName = other.SexualUssageName;
      }
      if (other.CommercialUssageName != global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense.Disallow) {
        CommercialUssageName = other.CommercialUssageName;
      }
      if (other.otherPermissionUrl_ != null) {
        if (otherPermissionUrl_ == null || other.OtherPermissionUrl != "") {
          OtherPermissionUrl = other.OtherPermissionUrl;
        }
      }
      if (other.LicenseName != global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType.RedistributionProhibited) {
        LicenseName = other.LicenseName;
      }
      if (other.otherLicenseUrl_ != null) {
        if (otherLicenseUrl_ == null || other.OtherLicenseUrl != "") {
          OtherLicenseUrl = other.OtherLicenseUrl;
        }
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of input; a later occurrence of a tag overwrites
      // an earlier one, except that an empty string never overwrites a non-null one.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags, including a known field number sent with a different wire type,
            // are stored rather than dropped so a round trip keeps them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Read unwraps the string from its wrapper message, then the same empty-string rule as
            // MergeFrom(Vrm0Export) applies.
            string value = _single_title_codec.Read(input);
            if (title_ == null || value != "") {
              Title = value;
            }
            break;
          }
          case 18: {
            string value = _single_version_codec.Read(input);
            if (version_ == null || value != "") {
              Version = value;
            }
            break;
          }
          case 26: {
            string value = _single_author_codec.Read(input);
            if (author_ == null || value != "") {
              Author = value;
            }
            break;
          }
          case 34: {
            string value = _single_contactInformation_codec.Read(input);
            if (contactInformation_ == null || value != "") {
              ContactInformation = value;
            }
            break;
          }
          case 42: {
            string value = _single_reference_codec.Read(input);
            if (reference_ == null || value != "") {
              Reference = value;
            }
            break;
          }
          case 48: {
            // The int is cast without a range check, so a number with no named member is kept as
            // is and written back unchanged by WriteTo.
            allowedUserName_ = (global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser) input.ReadEnum();
            break;
          }
          case 56: {
            violentUssageName_ = (global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense) input.ReadEnum();
            break;
          }
          case 64: {
            sexualUssageName_ = (global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense) input.ReadEnum();
            break;
          }
          case 72: {
            commercialUssageName_ = (global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense) input.ReadEnum();
            break;
          }
          case 82: {
            string value = _single_otherPermissionUrl_codec.Read(input);
            if (otherPermissionUrl_ == null || value != "") {
              OtherPermissionUrl = value;
            }
            break;
          }
          case 88: {
            // Same unchecked cast as the other enum fields; any number read here is stored.
            licenseName_ = (global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType) input.ReadEnum();
            break;
          }
          case 98: {
            string value = _single_otherLicenseUrl_codec.Read(input);
            if (otherLicenseUrl_ == null || value != "") {
              OtherLicenseUrl = value;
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
