/*
 * Generated Protocol Buffers code. A static reflection holder turns an embedded Base64 blob into a
 * file descriptor that is linked to the descriptors it depends on. A sealed `ProceduralHair`
 * message class holds eight fields and converts them to and from the protobuf wire format. Parsing
 * goes through `Parser` into `MergeFrom(CodedInputStream)`, which dispatches on each tag. Writing
 * uses `CalculateSize` and `WriteTo`, which skip every field still at its proto3 default. Tags the
 * class does not recognise are kept in `_unknownFields`, so they survive a parse-and-write round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

/// <summary>Holder for reflection information generated from specifics/addition/hair/procedural/procedural_hair_group.proto</summary>
public static partial class ProceduralHairGroupReflection {
  #region Descriptor
  /// <summary>File descriptor for specifics/addition/hair/procedural/procedural_hair_group.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // The getter returns the field filled by the static constructor; the first access to this type
    // triggers that constructor, so the value is never observed unset.
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned exactly once, in the static constructor, and read through `Descriptor` afterwards.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, on first use of the class; the dependency descriptors passed below are read here,
  /// which initialises their own holders before this one.
  /// </summary>
  static ProceduralHairGroupReflection() {
    // The string pieces are joined and Base64-decoded into the serialized descriptor bytes; their
    // content is handled only by the library call that follows.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Cj5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci9wcm9jZWR1cmFsL3Byb2NlZHVy",
          "YWxfaGFpcl9ncm91cC5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaIXBy",
          "aW1pdGl2ZXMvbG9jYWxpemVkX3N0cmluZy5wcm90bxopc3BlY2lmaWNzL2Fk",
          "ZGl0aW9uL2hhaXIvZ3VpZGUvZ3VpZGUucHJvdG8aTHNwZWNpZmljcy9hZGRp",
          "dGlvbi9oYWlyL3Byb2NlZHVyYWwvcHJvY2VkdXJhbF9oYWlyX2dyb3VwX3Bh",
          "cmFtZXRlcl9zZXQucHJvdG8aOHNwZWNpZmljcy9hZGRpdGlvbi9oYWlyL3By",
          "b2NlZHVyYWwvcHJvY2VkdXJhbF9oYWlyLnByb3RvGkRzcGVjaWZpY3MvdHJh",
          "bnNmZXJfZWxlbWVudF9pbmZvL29wdGlvbmFsX3RyYW5zZmVyX2VsZW1lbnRf",
          "aW5mby5wcm90byLGAwoTUHJvY2VkdXJhbEhhaXJHcm91cBIKCgJpZBgBIAEo",
          "CRJQChV0cmFuc2Zlcl9lbGVtZW50X2luZm8YAiABKAsyMS52cm9pZF9jb3Jl",
          "LnNwZWNpZmljcy5PcHRpb25hbFRyYW5zZmVyRWxlbWVudEluZm8SFAoMdHJh",
          "bnNmb3JtX2lkGAMgASgJEkwKDXBhcmFtZXRlcl9zZXQYBCABKAsyNS52cm9p",
          "ZF9jb3JlLnNwZWNpZmljcy5Qcm9jZWR1cmFsSGFpckdyb3VwUGFyYW1ldGVy",
          "U2V0EjYKCGNoaWxkcmVuGAUgAygLMiQudnJvaWRfY29yZS5zcGVjaWZpY3Mu",
          "UHJvY2VkdXJhbEhhaXISKgoFZ3VpZGUYBiABKAsyGy52cm9pZF9jb3JlLnNw",
          "ZWNpZmljcy5HdWlkZRIQCgRuYW1lGAcgASgJQgIYARISCgppc192aXNpYmxl",
          "GAggASgIEhkKEWlzX2luX2d1aWRlX3NwYWNlGAkgASgIEjMKDmxvY2FsaXpl",
          "ZF9uYW1lGAogASgLMhsudnJvaWRfY29yZS5Mb2NhbGl6ZWRTdHJpbmcSEwoL",
          "aXNfZWRpdGFibGUYCyABKAhCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVj",
          "aWZpY3NiBnByb3RvMw=="));
    // Builds the descriptor from the bytes, the listed dependency descriptors and a CLR type map;
    // the property-name array is matched to the message's fields in declaration order, so it must
    // stay aligned with them.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.GuideReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralHairReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ProceduralHairGroup), global::CyveZo.Protobuf.Specifics.ProceduralHairGroup.Parser, new[]{ "Id", "TransferElementInfo", "TransformId", "ParameterSet", "Children", "Guide", "Name", "IsVisible", "IsInGuideSpace", "LocalizedName", "IsEditable" }, null, null, null)
        }));
  }
  #endregion
}
#region Messages
/// <summary>
/// Makes the debugger show the JSON text produced by `ToString` instead of the type name.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class ProceduralHair : pb::IMessage<ProceduralHair>
{
  /// <summary>
  /// The factory lambda gives the parser a fresh empty instance for each parse, so parsed messages
  /// never share state.
  /// </summary>
  private static readonly pb::MessageParser<ProceduralHair> _parser = new pb::MessageParser<ProceduralHair>(() => new ProceduralHair());
  /// <summary>
  /// Stays null until a tag not handled in `MergeFrom(CodedInputStream)` is read or merged in; all
  /// users check for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ProceduralHair> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Takes the first message type from the descriptor held by `ProceduralHairReflection`, not
    // from the holder declared in this file.
    get { return global::CyveZo.Protobuf.Specifics.ProceduralHairReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ProceduralHair() {
  }

  /// <summary>
  /// Deep copy: submessages and the control-point list are cloned, while strings and bools are
  /// copied directly because they are immutable values.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ProceduralHair(ProceduralHair other) : this() {
    id_ = other.id_;
    // A null submessage stays null in the copy, keeping the "not set" state, which `WriteTo` and
    // `Equals` treat differently from an empty message.
    transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
    parameterSet_ = other.parameterSet_ != null ? other.parameterSet_.Clone() : null;
    controlPoints_ = other.controlPoints_.Clone();
    name_ = other.name_;
    isVisible_ = other.isVisible_;
    localizedName_ = other.localizedName_ != null ? other.localizedName_.Clone() : null;
    isEditable_ = other.isEditable_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ProceduralHair Clone() {
    return new ProceduralHair(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string rather than null, so the `Length` checks in `WriteTo`,
  /// `CalculateSize` and `GetHashCode` never see null.
  /// </summary>
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      // Assigning null throws `ArgumentNullException`; clear the field by assigning the empty
      // string instead.
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "transfer_element_info" field.</summary>
  public const int TransferElementInfoFieldNumber = 2;
  private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
    get { return transferElementInfo_; }
    set {
      transferElementInfo_ = value;
    }
  }

  /// <summary>Field number for the "parameter_set" field.</summary>
  public const int ParameterSetFieldNumber = 3;
  private global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSet parameterSet_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSet ParameterSet {
    get { return parameterSet_; }
    set {
      parameterSet_ = value;
    }
  }

  /// <summary>Field number for the "control_points" field.</summary>
  public const int ControlPointsFieldNumber = 4;
  /// <summary>
  /// The tag 34 is field 4 shifted left by three bits, ORed with wire type 2 (length-delimited):
  /// 4×8+2 = 34.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.ControlPoint> _repeated_controlPoints_codec
      = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.Specifics.ControlPoint.Parser);
  /// <summary>
  /// Read-only with no setter: callers edit the list in place, and it is never null.
  /// </summary>
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ControlPoint> controlPoints_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ControlPoint>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ControlPoint> ControlPoints {
    get { return controlPoints_; }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 5;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.ObsoleteAttribute]
  public string Name {
    get { return name_; }
    set {
      // Has the same null check as `Id`; the property is marked obsolete but is still serialized
      // under tag 42.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "is_visible" field.</summary>
  public const int IsVisibleFieldNumber = 6;
  private bool isVisible_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsVisible {
    get { return isVisible_; }
    set {
      isVisible_ = value;
    }
  }

  /// <summary>Field number for the "localized_name" field.</summary>
  public const int LocalizedNameFieldNumber = 7;
  private global::CyveZo.Protobuf.LocalizedString localizedName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.LocalizedString LocalizedName {
    get { return localizedName_; }
    set {
      localizedName_ = value;
    }
  }

  /// <summary>Field number for the "is_editable" field.</summary>
  public const int IsEditableFieldNumber = 8;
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
    // A null or non-`ProceduralHair` argument becomes null through `as`, and the typed overload
    // then returns false.
    return Equals(other as ProceduralHair);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ProceduralHair other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
    if (!object.Equals(ParameterSet, other.ParameterSet)) return false;
    // Compares the two lists element by element in order, so equal points in a different order
    // make the messages unequal.
    if(!controlPoints_.Equals(other.controlPoints_)) return false;
    if (Name != other.Name) return false;
    if (IsVisible != other.IsVisible) return false;
    if (!object.Equals(LocalizedName, other.LocalizedName)) return false;
    if (IsEditable != other.IsEditable) return false;
    // The static `object.Equals` treats two null unknown-field sets as equal, so messages with no
    // unknown fields still compare equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // XORs in only the fields that are not at their defaults, so an unset field and an explicitly
    // default one hash the same, matching how `Equals` compares values.
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
    if (parameterSet_ != null) hash ^= ParameterSet.GetHashCode();
    hash ^= controlPoints_.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (IsVisible != false) hash ^= IsVisible.GetHashCode();
    if (localizedName_ != null) hash ^= LocalizedName.GetHashCode();
    if (IsEditable != false) hash ^= IsEditable.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces diagnostic JSON text through the library formatter; this is what the debugger
    // display shows.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each raw tag is the field number times 8 plus the wire type, for example 1×8+2 = 10 for the
    // `Id` string and 6×8+0 = 48 for the `IsVisible` varint.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (transferElementInfo_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(TransferElementInfo);
    }
    if (parameterSet_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(ParameterSet);
    }
    // Writes each control point with tag 34 and a length prefix; an empty list writes nothing.
    controlPoints_.WriteTo(output, _repeated_controlPoints_codec);
    if (Name.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Name);
    }
    if (IsVisible != false) {
      output.WriteRawTag(48);
      output.WriteBool(IsVisible);
    }
    if (localizedName_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(LocalizedName);
    }
    if (IsEditable != false) {
      output.WriteRawTag(64);
      output.WriteBool(IsEditable);
    }
    // Unknown fields are written last, after all known fields, in the form they were read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Id.Length != 0) {
      // One tag byte, because the field number is below 16, plus the length prefix and UTF-8
      // bytes; for example `Id` "abc" gives 1 + (1 + 3) = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (transferElementInfo_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
    }
    if (parameterSet_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ParameterSet);
    }
    size += controlPoints_.CalculateSize(_repeated_controlPoints_codec);
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (IsVisible != false) {
      // One tag byte plus one varint byte for the bool value true.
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ProceduralHair other) {
    // A null source is ignored rather than throwing.
    if (other == null) {
      return;
    }
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.transferElementInfo_ != null) {
      // Creates an empty target first so the source's submessage is merged field by field rather
      // than assigned, which keeps the two instances independent.
      if (transferElementInfo_ == null) {
        TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
      }
      TransferElementInfo.MergeFrom(other.TransferElementInfo);
    }
    if (other.parameterSet_ != null) {
      if (parameterSet_ == null) {
        ParameterSet = new global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSet();
      }
      ParameterSet.MergeFrom(other.ParameterSet);
    }
    // Appends instead of replacing, so merging the same source twice duplicates its control
    // points.
    controlPoints_.Add(other.controlPoints_);
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    // A false value in the source cannot clear a true value here, because false is the default and
    // is skipped.
    if (other.IsVisible != false) {
      IsVisible = other.IsVisible;
    }
    if (other.localizedName_ != null) {
      if (localizedName_ == null) {
        LocalizedName = new global::CyveZo.Protobuf.LocalizedString();
      }
      LocalizedName.MergeFrom(other.LocalizedName);
    }
    if (other.IsEditable != false) {
      IsEditable = other.IsEditable;
    }
    // Combines both unknown-field sets; the result stays null only when both inputs are null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // `ReadTag` returns 0 at the end of the input, which ends the loop; every nonzero tag is
    // handled by exactly one case.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below, including a known field number with a different wire type,
          // is stored rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          Id = input.ReadString();
          break;
        }
        case 18: {
          // If the submessage already exists, the new bytes merge into it, so a field that occurs
          // twice in the input combines both occurrences.
          if (transferElementInfo_ == null) {
            TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
          }
          input.ReadMessage(TransferElementInfo);
          break;
        }
        case 26: {
          if (parameterSet_ == null) {
            ParameterSet = new global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSet();
          }
          input.ReadMessage(ParameterSet);
          break;
        }
        case 34: {
          // Reads one length-delimited control point per occurrence of tag 34 and appends it to
          // the existing list.
          controlPoints_.AddEntriesFrom(input, _repeated_controlPoints_codec);
          break;
        }
        case 42: {
          // A later occurrence of the same string tag overwrites an earlier one, so the last value
          // in the input wins.
          Name = input.ReadString();
          break;
        }
        case 48: {
          IsVisible = input.ReadBool();
          break;
        }
        case 58: {
          if (localizedName_ == null) {
            LocalizedName = new global::CyveZo.Protobuf.LocalizedString();
          }
          input.ReadMessage(LocalizedName);
          break;
        }
        case 64: {
          IsEditable = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
