/*
 * Defines a protobuf message for a procedural hair group, plus a static holder that builds the
 * file descriptor for a related parameter-set message. The holder decodes its embedded base64
 * descriptor once, on first access, and links it to six dependency descriptors.
 * ProceduralHairGroup holds eleven fields. MergeFrom(CodedInputStream) fills them from wire tags,
 * and CalculateSize and WriteTo turn them back into bytes. Fields still at their proto3 defaults
 * (empty string, false, null message, empty list) are skipped when writing and hashing. Tags the
 * parser does not recognise are kept in _unknownFields, so they survive a read/write round trip
 * and count in equality.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/procedural/procedural_hair_group_parameter_set.proto</summary>
  public static class ProceduralHairGroupParameterSetReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/procedural/procedural_hair_group_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor assigned by the static constructor, so the first read triggers that
      // constructor.
      get { return descriptor; }
    }
    /// <summary>
    /// Set exactly once, in the static constructor, and read only through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this static constructor once, before the first member access. Each
    /// dependency's Descriptor is read here, so their own static constructors run first.
    /// </summary>
    static ProceduralHairGroupParameterSetReflection() {
      // The chunks are joined into one base64 string and decoded into the serialized descriptor
      // bytes that FromGeneratedCode parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkxzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9wcm9jZWR1cmFsL3Byb2NlZHVy",
            "YWxfaGFpcl9ncm91cF9wYXJhbWV0ZXJfc2V0LnByb3RvEhR2cm9pZF9jb3Jl",
            "LnNwZWNpZmljcxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvGjVz",
            "cGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX21hdGVyaWFsX3JlZmVyZW5j",
            "ZS5wcm90bxpUc3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvdGV4dHVyZV9wYXJh",
            "bWV0ZXJfc2V0L2hhaXJfZ3JvdXBfdGV4dHVyZV9wYXJhbWV0ZXJfc2V0LnBy",
            "b3RvGllzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX3BhcmFtZXRlcl9z",
            "ZXQvcHJvY2VkdXJhbF9oYWlyX2dyb3VwX2hhaXJfcGFyYW1ldGVyX3NldC5w",
            "cm90bxpFc3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvZ3VpZGVfcGFyYW1ldGVy",
            "X3NldC9ndWlkZV9wYXJhbWV0ZXJfc2V0LnByb3RvGkZzcGVjaWZpY3MvYWRk",
            "aXRpb24vaGFpci9wcm9jZWR1cmFsL3Byb2NlZHVyYWxfZm9ybV9wYXJhbWV0",
            "ZXJfc2V0LnByb3RvIusDCh9Qcm9jZWR1cmFsSGFpckdyb3VwUGFyYW1ldGVy",
            "U2V0EhkKC21hdGVyaWFsX2lkGAEgASgJQgIYAUgAElEKFXRleHR1cmVfcGFy",
            "YW1ldGVyX3NldBgCIAEoCzIyLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkhhaXJH",
            "cm91cFRleHR1cmVQYXJhbWV0ZXJTZXQSVQoSaGFpcl9wYXJhbWV0ZXJfc2V0",
            "GAMgASgLMjkudnJvaWRfY29yZS5zcGVjaWZpY3MuUHJvY2VkdXJhbEhhaXJH",
            "cm91cEhhaXJQYXJhbWV0ZXJTZXQSRAoTZ3VpZGVfcGFyYW1ldGVyX3NldBgE",
            "IAEoCzInLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkd1aWRlUGFyYW1ldGVyU2V0",
            "ElcKHXByb2NlZHVyYWxfZm9ybV9wYXJhbWV0ZXJfc2V0GAUgASgLMjAudnJv",
            "aWRfY29yZS5zcGVjaWZpY3MuUHJvY2VkdXJhbEZvcm1QYXJhbWV0ZXJTZXQS",
            "TAoXaGFpcl9tYXRlcmlhbF9yZWZlcmVuY2UYBiABKAsyKy52cm9pZF9jb3Jl",
            "LnNwZWNpZmljcy5IYWlyTWF0ZXJpYWxSZWZlcmVuY2VCFgoUb3B0aW9uYWxf",
            "bWF0ZXJpYWxfaWRCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZpY3Ni",
            "BnByb3RvMw=="));
      // Builds the descriptor against its six dependency descriptors. The type info binds
      // ProceduralHairGroupParameterSet and its Parser to six property names and one oneof name,
      // "OptionalMaterialId", which reflection uses to find accessors.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairMaterialReferenceReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.GuideParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSetReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSet), global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSet.Parser, new[]{ "MaterialId", "TextureParameterSet", "HairParameterSet", "GuideParameterSet", "ProceduralFormParameterSet", "HairMaterialReference" }, new[]{ "OptionalMaterialId" }, null, null)
          }));
    }
    #endregion
  }

  /// <summary>
  /// Each field has a numeric constant, a backing field and a property. The message-typed backing
  /// fields stay null until they are set or read from input.
  /// </summary>
  public sealed class ProceduralHairGroup : pb::IMessage<ProceduralHairGroup> {
    /// <summary>
    /// Shared, stateless parser. Its factory makes an empty instance, and MergeFrom then fills it
    /// from input.
    /// </summary>
    private static readonly pb::MessageParser<ProceduralHairGroup> _parser = new pb::MessageParser<ProceduralHairGroup>(() => new ProceduralHairGroup());
    /// <summary>
    /// Null until an unrecognised tag is read or merged. WriteTo, CalculateSize, Equals and
    /// GetHashCode all check it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProceduralHairGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the first message type of ProceduralHairGroupReflection's file descriptor, not of
      // the holder class defined above.
      get { return global::CyveZo.Protobuf.Specifics.ProceduralHairGroupReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroup() {
    }

    /// <summary>
    /// Deep copy: nested messages are cloned, and nulls stay null. Strings and bools are copied by
    /// value, and since strings are immutable, sharing them is harmless.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroup(ProceduralHairGroup other) : this() {
      id_ = other.id_;
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      transformId_ = other.transformId_;
      parameterSet_ = other.parameterSet_ != null ? other.parameterSet_.Clone() : null;
      // No null check is needed because children_ is readonly and always initialised.
      children_ = other.children_.Clone();
      guide_ = other.guide_ != null ? other.guide_.Clone() : null;
      name_ = other.name_;
      isVisible_ = other.isVisible_;
      isInGuideSpace_ = other.isInGuideSpace_;
      localizedName_ = other.localizedName_ != null ? other.localizedName_.Clone() : null;
      isEditable_ = other.isEditable_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroup Clone() {
      return new ProceduralHairGroup(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// "" is the proto3 default. An empty Id is neither written nor hashed. The setter throws
    /// ArgumentNullException on null, so the field is never null.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "transfer_element_info" field.</summary>
    public const int TransferElementInfoFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent. The setter takes null to clear it, with no check.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
      get { return transferElementInfo_; }
      set {
        transferElementInfo_ = value;
      }
    }

    /// <summary>Field number for the "transform_id" field.</summary>
    public const int TransformIdFieldNumber = 3;
    private string transformId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransformId {
      get { return transformId_; }
      set {
        transformId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "parameter_set" field.</summary>
    public const int ParameterSetFieldNumber = 4;
    private global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSet parameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSet ParameterSet {
      get { return parameterSet_; }
      set {
        parameterSet_ = value;
      }
    }

    /// <summary>Field number for the "children" field.</summary>
    public const int ChildrenFieldNumber = 5;
    /// <summary>
    /// Tag 42 is (5 &lt;&lt; 3) | 2: field 5 with the length-delimited wire type. Each child is
    /// written and read as its own tagged entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.ProceduralHair> _repeated_children_codec
        = pb::FieldCodec.ForMessage(42, global::CyveZo.Protobuf.Specifics.ProceduralHair.Parser);
    /// <summary>
    /// There is no setter. Callers add or remove items on this list, which keeps it non-null.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ProceduralHair> children_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ProceduralHair>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ProceduralHair> Children {
      get { return children_; }
    }

    /// <summary>Field number for the "guide" field.</summary>
    public const int GuideFieldNumber = 6;
    private global::CyveZo.Protobuf.Specifics.Guide guide_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Guide Guide {
      get { return guide_; }
      set {
        guide_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 7;
    /// <summary>
    /// Although Name is marked obsolete, it is still copied, compared, hashed, written and parsed
    /// like the other fields.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.ObsoleteAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_visible" field.</summary>
    public const int IsVisibleFieldNumber = 8;
    /// <summary>
    /// false is the default, so a false flag adds no bytes to the output.
    /// </summary>
    private bool isVisible_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsVisible {
      get { return isVisible_; }
      set {
        isVisible_ = value;
      }
    }

    /// <summary>Field number for the "is_in_guide_space" field.</summary>
    public const int IsInGuideSpaceFieldNumber = 9;
    private bool isInGuideSpace_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsInGuideSpace {
      get { return isInGuideSpace_; }
      set {
        isInGuideSpace_ = value;
      }
    }

    /// <summary>Field number for the "localized_name" field.</summary>
    public const int LocalizedNameFieldNumber = 10;
    private global::CyveZo.Protobuf.LocalizedString localizedName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.LocalizedString LocalizedName {
      get { return localizedName_; }
      set {
        localizedName_ = value;
      }
    }

    /// <summary>Field number for the "is_editable" field.</summary>
    public const int IsEditableFieldNumber = 11;
    private bool isEditable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsEditable {
      get { return isEditable_; }
      set {
        isEditable_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast turns any object that is not a ProceduralHairGroup into null, which the
      // typed overload reports as unequal.
      return Equals(other as ProceduralHairGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProceduralHairGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one by one in field-number order, returning at the first difference.
      // Nested messages go through object.Equals, so two nulls count as equal.
      if (Id != other.Id) return false;
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      if (TransformId != other.TransformId) return false;
      if (!object.Equals(ParameterSet, other.ParameterSet)) return false;
      // RepeatedField equality compares count and elements in order, so the same children in a
      // different order are unequal.
      if(!children_.Equals(other.children_)) return false;
      if (!object.Equals(Guide, other.Guide)) return false;
      if (Name != other.Name) return false;
      if (IsVisible != other.IsVisible) return false;
      if (IsInGuideSpace != other.IsInGuideSpace) return false;
      if (!object.Equals(LocalizedName, other.LocalizedName)) return false;
      if (IsEditable != other.IsEditable) return false;
      // Unknown fields count as well, so two messages that differ only in unrecognised data are
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their defaults, so unset fields
      // do not change the hash. With bools, true.GetHashCode() is 1, so IsVisible and IsEditable
      // both true cancel out and leave the hash as if both were false.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
      if (TransformId.Length != 0) hash ^= TransformId.GetHashCode();
      if (parameterSet_ != null) hash ^= ParameterSet.GetHashCode();
      hash ^= children_.GetHashCode();
      if (guide_ != null) hash ^= Guide.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (IsVisible != false) hash ^= IsVisible.GetHashCode();
      if (IsInGuideSpace != false) hash ^= IsInGuideSpace.GetHashCode();
      if (localizedName_ != null) hash ^= LocalizedName.GetHashCode();
      if (IsEditable != false) hash ^= IsEditable.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON through the library's diagnostic formatter, for debugging
      // output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in field-number order, each preceded by its tag byte, and skips defaults.
    /// Every branch here must match CalculateSize, or length prefixes computed by callers will be
    /// wrong.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id.Length != 0) {
        // 10 is (1 << 3) | 2: field 1, length-delimited string.
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (transferElementInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(TransferElementInfo);
      }
      if (TransformId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(TransformId);
      }
      if (parameterSet_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ParameterSet);
      }
      // Writes each child with tag 42. An empty list writes nothing.
      children_.WriteTo(output, _repeated_children_codec);
      if (guide_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Guide);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Name);
      }
      if (IsVisible != false) {
        // 64 is (8 << 3) | 0: field 8 as a varint. A true bool is the single byte 1.
        output.WriteRawTag(64);
        output.WriteBool(IsVisible);
      }
      if (IsInGuideSpace != false) {
        output.WriteRawTag(72);
        output.WriteBool(IsInGuideSpace);
      }
      if (localizedName_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(LocalizedName);
      }
      if (IsEditable != false) {
        output.WriteRawTag(88);
        output.WriteBool(IsEditable);
      }
      // Unknown fields are written last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo branch for branch. Every tag here is below 128, so each takes one varint
      // byte, which is the leading 1 in each term.
      int size = 0;
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (TransformId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransformId);
      }
      if (parameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ParameterSet);
      }
      size += children_.CalculateSize(_repeated_children_codec);
      if (guide_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Guide);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (IsVisible != false) {
        // One tag byte plus one byte for the varint encoding of true.
        size += 1 + 1;
      }
      if (IsInGuideSpace != false) {
        size += 1 + 1;
      }
      if (localizedName_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LocalizedName);
      }
      if (IsEditable != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Proto3 merge. A null other does nothing. Scalars are copied only when other's value is not
    /// the default. Nested messages are merged recursively into an existing or newly created
    /// target. Children are appended.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProceduralHairGroup other) {
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        // Goes through the setter. other.Id is non-empty here, so the null check cannot fail.
        Id = other.Id;
      }
      if (other.transferElementInfo_ != null) {
        // Creates an empty target only when one is missing, so an existing value is merged into
        // rather than replaced.
        if (transferElementInfo_ == null) {
          transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
      if (other.TransformId.Length != 0) {
        TransformId = other.TransformId;
      }
      if (other.parameterSet_ != null) {
        if (parameterSet_ == null) {
          parameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSet();
        }
        ParameterSet.MergeFrom(other.ParameterSet);
      }
      // Appends other's children after the current ones. For example, lists of 2 and 3 items give
      // 5.
      children_.Add(other.children_);
      if (other.guide_ != null) {
        if (guide_ == null) {
          guide_ = new global::CyveZo.Protobuf.Specifics.Guide();
        }
        Guide.MergeFrom(other.Guide);
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // A false value in other never clears this flag. If this.IsVisible is true and
      // other.IsVisible is false, the result stays true.
      if (other.IsVisible != false) {
        IsVisible = other.IsVisible;
      }
      if (other.IsInGuideSpace != false) {
        IsInGuideSpace = other.IsInGuideSpace;
      }
      if (other.localizedName_ != null) {
        if (localizedName_ == null) {
          localizedName_ = new global::CyveZo.Protobuf.LocalizedString();
        }
        LocalizedName.MergeFrom(other.LocalizedName);
      }
      if (other.IsEditable != false) {
        IsEditable = other.IsEditable;
      }
      // Combines both unknown-field sets. The result stays null when both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. A repeated scalar tag overwrites the
    /// earlier value, a repeated message tag merges into the existing instance, and each tag 42
    /// appends one child.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number with an unexpected wire
            // type, is stored in _unknownFields rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Goes through the setter. If tag 10 appears twice, the last string wins.
            Id = input.ReadString();
            break;
          }
          case 18: {
            // The instance is reused across repeated occurrences of tag 18, so their contents
            // merge instead of the last one replacing the others.
            if (transferElementInfo_ == null) {
              transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
            }
            input.ReadMessage(transferElementInfo_);
            break;
          }
          case 26: {
            TransformId = input.ReadString();
            break;
          }
          case 34: {
            if (parameterSet_ == null) {
              parameterSet_ = new global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSet();
            }
            input.ReadMessage(parameterSet_);
            break;
          }
          case 42: {
            // Reads the one length-delimited child at the current position and appends it to
            // children_.
            children_.AddEntriesFrom(input, _repeated_children_codec);
            break;
          }
          case 50: {
            if (guide_ == null) {
              guide_ = new global::CyveZo.Protobuf.Specifics.Guide();
            }
            input.ReadMessage(guide_);
            break;
          }
          case 58: {
            Name = input.ReadString();
            break;
          }
          case 64: {
            // 64 is field 8 as a varint. ReadBool treats any non-zero varint as true.
            IsVisible = input.ReadBool();
            break;
          }
          case 72: {
            IsInGuideSpace = input.ReadBool();
            break;
          }
          case 82: {
            // Same lazy creation as the other message fields, so a second tag 82 merges into the
            // first LocalizedName.
            if (localizedName_ == null) {
              localizedName_ = new global::CyveZo.Protobuf.LocalizedString();
            }
            input.ReadMessage(localizedName_);
            break;
          }
          case 88: {
            // 88 is (11 << 3) | 0, the varint tag for field 11.
            IsEditable = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
