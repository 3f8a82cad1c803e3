/*
 * Holds one brush hair element as a proto3 message: a string id, an optional transfer-info
 * message, a parameter set, an ordered list of control points, a legacy name, a localized name and
 * two flags. WriteTo and CalculateSize walk the fields in field-number order and skip any field at
 * its default (empty string, false, null, no entries), so the two must stay in step.
 * MergeFrom(CodedInputStream) reverses that encoding tag by tag. Tags it does not know are kept in
 * _unknownFields and written back out with the known fields.
 */
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using System;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>
  ///*
  ///ヘアの基本要素。BrushHairのrootの要素。
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class BrushHair : pb::IMessage<BrushHair> {
    /// <summary>
    /// One shared parser; its factory hands out a fresh empty BrushHair for each message it parses.
    /// </summary>
    private static readonly pb::MessageParser<BrushHair> _parser = new pb::MessageParser<BrushHair>(() => new BrushHair());
    /// <summary>
    /// Holds fields read from input whose tag matches none of the known cases. It stays null until
    /// one appears, and is then copied, compared, hashed, merged and re-emitted along with the
    /// known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<BrushHair> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 assumes BrushHair is the first message type in the file descriptor built by
      // BrushHairReflection.
      get { return global::CyveZo.Protobuf.Specifics.BrushHairReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// 編集でのlink時に使ってる。
    /// </summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, matching the proto3 default. The setter rejects
    /// null, so the Length checks in WriteTo, CalculateSize and GetHashCode never meet a null.
    /// </summary>
    private string id_ = "";

    public const int TransferElementInfoFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent: WriteTo omits it, and the parser creates an instance only
    /// when tag 18 arrives.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;

    public const int ParameterSetFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.BrushHairParameterSet parameterSet_;

    public const int ControlPointsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 shifted left three bits with wire type 2 (length-delimited): 4 &lt;&lt; 3
    /// | 2 = 34. Each control point is written and read as its own tagged entry through this codec.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.ControlPoint> _repeated_controlPoints_codec
        = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.Specifics.ControlPoint.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers edit the list in place rather than
    /// replace it; the copy constructor is the one place it is assigned.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ControlPoint> controlPoints_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ControlPoint>();

    public const int NameFieldNumber = 5;
    private string name_ = "";

    public const int IsVisibleFieldNumber = 6;
    private bool isVisible_;

    public const int LocalizedNameFieldNumber = 7;
    /// <summary>
    /// Null means absent, as with the other message-typed fields.
    /// </summary>
    private global::CyveZo.Protobuf.LocalizedString localizedName_;

    public const int IsEditableFieldNumber = 8;
    private bool isEditable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BrushHair() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BrushHair(BrushHair other) : this() {
      // Makes a deep copy: nested messages and the control point list are cloned, so edits to the
      // copy do not reach the source. Strings and bools are copied directly because they are
      // immutable.
      id_ = other.id_;
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      parameterSet_ = other.parameterSet_ != null ? other.parameterSet_.Clone() : null;
      controlPoints_ = other.controlPoints_.Clone();
      name_ = other.name_;
      isVisible_ = other.isVisible_;
      localizedName_ = other.localizedName_ != null ? other.localizedName_.Clone() : null;
      isEditable_ = other.isEditable_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BrushHair Clone() {
      return new BrushHair(this);
    }

    /// <summary>編集でのlink時に使ってる。</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Id {
      get { return id_; }
      set {
        // CheckNotNull throws on null, which keeps the empty-string default that the encoding and
        // hashing code relies on.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
      get { return transferElementInfo_; }
      set {
        transferElementInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::CyveZo.Protobuf.Specifics.BrushHairParameterSet ParameterSet {
      get { return parameterSet_; }
      set {
        parameterSet_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ControlPoint> ControlPoints {
      get { return controlPoints_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ObsoleteAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsVisible {
      get { return isVisible_; }
      set {
        isVisible_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::CyveZo.Protobuf.LocalizedString LocalizedName {
      get { return localizedName_; }
      set {
        localizedName_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsEditable {
      get { return isEditable_; }
      set {
        isEditable_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The as-cast turns any other type into null, so the typed overload returns false for it.
      return Equals(other as BrushHair);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(BrushHair other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Nested messages are compared through object.Equals, so two nulls count as equal and a null
      // never equals a non-null.
      if (Id != other.Id) return false;
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      if (!object.Equals(ParameterSet, other.ParameterSet)) return false;
      // RepeatedField equality is element-wise and order-sensitive.
      if(!controlPoints_.Equals(other.controlPoints_)) return false;
      if (Name != other.Name) return false;
      if (IsVisible != other.IsVisible) return false;
      if (!object.Equals(LocalizedName, other.LocalizedName)) return false;
      if (IsEditable != other.IsEditable) return false;
      // Unknown fields take part in equality, so two messages parsed from inputs carrying
      // different extra fields are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Each non-default field is XORed in. Defaults are skipped, matching how WriteTo omits them.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is field 1 with wire type 2 (1 << 3 | 2); the string follows as length-prefixed
      // UTF-8.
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
      // Writes nothing for an empty list; otherwise each point gets its own tag 34 followed by its
      // length and bytes.
      controlPoints_.WriteTo(output, _repeated_controlPoints_codec);
      if (Name.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Name);
      }
      if (IsVisible != false) {
        // 48 is field 6 with wire type 0 (varint): 6 << 3 | 0. Only true is ever written, because
        // false is the default.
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
      // Preserved unknown bytes are appended after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Must count exactly what WriteTo emits. Every field number here is below 16, so each tag
      // costs one byte, which is the leading 1 in each sum.
      int size = 0;
      if (Id.Length != 0) {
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
        // One tag byte plus one varint byte for true.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(BrushHair other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Scalars are copied only when the source holds a non-default value, so a merge cannot reset
      // a field. For example, merging an instance with IsVisible false into one with IsVisible
      // true leaves it true.
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      // Nested messages merge recursively into the existing instance, which is created first if
      // this side has none.
      if (other.transferElementInfo_ != null) {
        if (transferElementInfo_ == null) {
          transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
      if (other.parameterSet_ != null) {
        if (parameterSet_ == null) {
          parameterSet_ = new global::CyveZo.Protobuf.Specifics.BrushHairParameterSet();
        }
        ParameterSet.MergeFrom(other.ParameterSet);
      }
      // Source control points are appended after the existing ones rather than replacing them:
      // merging 3 points into a message with 2 gives 5.
      controlPoints_.Add(other.controlPoints_);
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.IsVisible != false) {
        IsVisible = other.IsVisible;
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
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Each tag packs the field number
      // and wire type as in WriteTo.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are stored rather than dropped, including a known field number
            // arriving with another wire type. For example, field 6 with wire type 2 gives tag 50,
            // not 48, and lands here.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // If a singular scalar field occurs more than once, each occurrence overwrites the
          // previous one, so the last value wins.
          case 10: {
            Id = input.ReadString();
            break;
          }
          case 18: {
            // A repeated occurrence of tag 18 merges into the instance already read instead of
            // replacing it.
            if (transferElementInfo_ == null) {
              transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
            }
            input.ReadMessage(transferElementInfo_);
            break;
          }
          case 26: {
            if (parameterSet_ == null) {
              parameterSet_ = new global::CyveZo.Protobuf.Specifics.BrushHairParameterSet();
            }
            input.ReadMessage(parameterSet_);
            break;
          }
          case 34: {
            // Each occurrence adds one control point, appended in input order.
            controlPoints_.AddEntriesFrom(input, _repeated_controlPoints_codec);
            break;
          }
          case 42: {
            Name = input.ReadString();
            break;
          }
          case 48: {
            IsVisible = input.ReadBool();
            break;
          }
          case 58: {
            if (localizedName_ == null) {
              localizedName_ = new global::CyveZo.Protobuf.LocalizedString();
            }
            input.ReadMessage(localizedName_);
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

}

#endregion Designer generated code
