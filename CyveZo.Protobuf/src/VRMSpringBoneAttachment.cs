/*
 * Defines three protobuf message types for spring-bone settings: a sphere collider, a named group
 * of colliders, and an attachment that holds physics scalars, an optional gravity vector, an
 * optional wrapped center id, root bone ids and collider groups. The reflection class builds one
 * shared file descriptor, and each message finds its own entry in it by index. Each message
 * follows the same cycle. CalculateSize and WriteTo skip default values,
 * MergeFrom(CodedInputStream) dispatches on raw wire tags, and MergeFrom(message) overwrites set
 * scalars, merges sub-messages and appends repeated fields. Unrecognised fields are kept in
 * _unknownFields, so they survive a parse and re-serialise round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/attachment/vrm_spring_bone_attachment.proto</summary>
  public static partial class VrmSpringBoneAttachmentReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/attachment/vrm_spring_bone_attachment.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static VrmSpringBoneAttachmentReflection() {
      // Joins the base64 chunks of the serialized descriptor and decodes them into raw bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjJhc3NldHMvYXR0YWNobWVudC92cm1fc3ByaW5nX2JvbmVfYXR0YWNobWVu",
            "dC5wcm90bxIKdnJvaWRfY29yZRoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJz",
            "LnByb3RvGhhwcmltaXRpdmVzL3ZlY3RvcjMucHJvdG8iUgobVlJNU3ByaW5n",
            "Qm9uZVNwaGVyZUNvbGxpZGVyEiMKBm9mZnNldBgBIAEoCzITLnZyb2lkX2Nv",
            "cmUuVmVjdG9yMxIOCgZyYWRpdXMYAiABKAIidAoaVlJNU3ByaW5nQm9uZUNv",
            "bGxpZGVyR3JvdXASGgoSYXR0YWNoZWRfYm9uZV9uYW1lGAEgASgJEjoKCWNv",
            "bGxpZGVycxgCIAMoCzInLnZyb2lkX2NvcmUuVlJNU3ByaW5nQm9uZVNwaGVy",
            "ZUNvbGxpZGVyIrUCChdWUk1TcHJpbmdCb25lQXR0YWNobWVudBIPCgdjb21t",
            "ZW50GAEgASgJEhcKD3N0aWZmbmVzc19mb3JjZRgCIAEoAhIVCg1ncmF2aXR5",
            "X3Bvd2VyGAMgASgCEigKC2dyYXZpdHlfZGlyGAQgASgLMhMudnJvaWRfY29y",
            "ZS5WZWN0b3IzEhIKCmRyYWdfZm9yY2UYBSABKAISLwoJY2VudGVyX2lkGAYg",
            "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEhUKDXJvb3RfYm9u",
            "ZXNfaWQYByADKAkSEgoKaGl0X3JhZGl1cxgIIAEoAhI/Cg9jb2xsaWRlcl9n",
            "cm91cHMYCSADKAsyJi52cm9pZF9jb3JlLlZSTVNwcmluZ0JvbmVDb2xsaWRl",
            "ckdyb3VwQhKqAg9DeXZlWm8uUHJvdG9idWZiBnByb3RvMw=="));
      // The dependency list pulls in the well-known wrapper types, needed for the StringValue
      // center id, and the Vector3 descriptor. The three type-info entries must stay in this
      // order, because each message's Descriptor property picks MessageTypes[0], [1] or [2] by
      // position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.Vector3Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.VRMSpringBoneSphereCollider), global::CyveZo.Protobuf.VRMSpringBoneSphereCollider.Parser, new[]{ "Offset", "Radius" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.VRMSpringBoneColliderGroup), global::CyveZo.Protobuf.VRMSpringBoneColliderGroup.Parser, new[]{ "AttachedBoneName", "Colliders" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.VRMSpringBoneAttachment), global::CyveZo.Protobuf.VRMSpringBoneAttachment.Parser, new[]{ "Comment", "StiffnessForce", "GravityPower", "GravityDir", "DragForce", "CenterId", "RootBonesId", "HitRadius", "ColliderGroups" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class VRMSpringBoneSphereCollider : pb::IMessage<VRMSpringBoneSphereCollider>
  {
    /// <summary>
    /// One shared parser for all threads, which builds each parsed instance through the
    /// parameterless constructor.
    /// </summary>
    private static readonly pb::MessageParser<VRMSpringBoneSphereCollider> _parser = new pb::MessageParser<VRMSpringBoneSphereCollider>(() => new VRMSpringBoneSphereCollider());
    /// <summary>
    /// Holds fields whose tags this type does not recognise. It stays null until one is met, and
    /// every size, write, equality and hash step checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<VRMSpringBoneSphereCollider> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first entry in the reflection class's type-info array.
      get { return global::CyveZo.Protobuf.VrmSpringBoneAttachmentReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneSphereCollider() {
      OnConstruction();
    }

    /// <summary>
    /// Partial hook with no body here. If another part of the partial class supplies one, every
    /// constructor runs it, including the copy constructor through this().
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneSphereCollider(VRMSpringBoneSphereCollider other) : this() {
      // Deep copy: the nested Vector3 is cloned so the copy and the source never share a mutable
      // offset. A null offset stays null, meaning not set.
      offset_ = other.offset_ != null ? other.offset_.Clone() : null;
      radius_ = other.radius_;
      // Unknown fields are cloned too, so changing them on one instance does not affect the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneSphereCollider Clone() {
      return new VRMSpringBoneSphereCollider(this);
    }

    /// <summary>Field number for the "offset" field.</summary>
    public const int OffsetFieldNumber = 1;
    private global::CyveZo.Protobuf.Vector3 offset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Offset {
      get { return offset_; }
      set {
        offset_ = value;
      }
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 2;
    private float radius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as VRMSpringBoneSphereCollider);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(VRMSpringBoneSphereCollider other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null offsets as equal and a null offset as different from a set
      // one, even a set one with all-default values.
      if (!object.Equals(Offset, other.Offset)) return false;
      // The bitwise comparer compares the float's bit pattern. So NaN equals NaN, and values that
      // differ only in sign bit or NaN payload count as different, which keeps Equals consistent
      // with GetHashCode.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Radius, other.Radius)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields are XORed into a seed of 1 only when they are set or non-default, matching the
      // fields that Equals and WriteTo treat as present.
      int hash = 1;
      if (offset_ != null) hash ^= Offset.GetHashCode();
      if (Radius != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Radius);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON, which is also what the debugger display attribute
      // shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // A null offset is not written at all, so when parsed back the offset is null again, not an
      // empty Vector3.
      if (offset_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteMessage(Offset);
      }
      if (Radius != 0F) {
        // Tag 21 is field 2 with wire type 5 (fixed32): (2 << 3) | 5 = 21.
        output.WriteRawTag(21);
        output.WriteFloat(Radius);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (offset_ != null) {
        // The sub-message costs a one-byte tag plus its varint length prefix and body, which
        // ComputeMessageSize covers.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Offset);
      }
      if (Radius != 0F) {
        // A one-byte tag plus four fixed bytes for the float. This must match what WriteTo emits
        // for the same field.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(VRMSpringBoneSphereCollider other) {
      // Merging from null does nothing and does not throw.
      if (other == null) {
        return;
      }
      // An existing offset is merged into field by field rather than replaced. A new Vector3 is
      // created only when this side had none.
      if (other.offset_ != null) {
        if (offset_ == null) {
          Offset = new global::CyveZo.Protobuf.Vector3();
        }
        Offset.MergeFrom(other.Offset);
      }
      // Zero counts as not set, so merging can never reset a non-zero radius back to 0.
      if (other.Radius != 0F) {
        Radius = other.Radius;
      }
      // Unknown fields from both sides are combined, and the result is reassigned because the
      // helper may return a new set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the end of the current length limit, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group. Returning here hands control back to whichever caller opened the
      // group or the message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // An unrecognised tag, or a known field with an unexpected wire type, is read and
            // stored, not dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If the offset appears more than once in the input, later copies merge into the same
            // Vector3 instead of replacing it.
            if (offset_ == null) {
              Offset = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Offset);
            break;
          }
          // A repeated radius simply overwrites the earlier one, so the last value read wins.
          case 21: {
            Radius = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class VRMSpringBoneColliderGroup : pb::IMessage<VRMSpringBoneColliderGroup>
  {
    private static readonly pb::MessageParser<VRMSpringBoneColliderGroup> _parser = new pb::MessageParser<VRMSpringBoneColliderGroup>(() => new VRMSpringBoneColliderGroup());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<VRMSpringBoneColliderGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches the second type-info entry in the reflection class.
      get { return global::CyveZo.Protobuf.VrmSpringBoneAttachmentReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneColliderGroup() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneColliderGroup(VRMSpringBoneColliderGroup other) : this() {
      attachedBoneName_ = other.attachedBoneName_;
      // The colliders list is cloned rather than shared, so adding to or removing from the copy
      // leaves the source list alone.
      colliders_ = other.colliders_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneColliderGroup Clone() {
      return new VRMSpringBoneColliderGroup(this);
    }

    /// <summary>Field number for the "attached_bone_name" field.</summary>
    public const int AttachedBoneNameFieldNumber = 1;
    /// <summary>
    /// Strings default to empty, never null. The setter rejects null, so Length can always be read
    /// without a null check.
    /// </summary>
    private string attachedBoneName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AttachedBoneName {
      get { return attachedBoneName_; }
      set {
        // Assigning null throws here instead of leaving a null that the later Length checks would
        // fail on.
        attachedBoneName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "colliders" field.</summary>
    public const int CollidersFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2, length-delimited: (2 &lt;&lt; 3) | 2 = 18. Each collider is written as
    /// its own tagged sub-message using this codec.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.VRMSpringBoneSphereCollider> _repeated_colliders_codec
        = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.VRMSpringBoneSphereCollider.Parser);
    /// <summary>
    /// Read-only reference with no setter, so callers change the list in place. It is never null,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.VRMSpringBoneSphereCollider> colliders_ = new pbc::RepeatedField<global::CyveZo.Protobuf.VRMSpringBoneSphereCollider>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.VRMSpringBoneSphereCollider> Colliders {
      get { return colliders_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as VRMSpringBoneColliderGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(VRMSpringBoneColliderGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (AttachedBoneName != other.AttachedBoneName) return false;
      // RepeatedField equality compares count and then each element in order, using the elements'
      // own Equals.
      if(!colliders_.Equals(other.colliders_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The empty name is skipped, matching WriteTo, so a message with no name hashes the same
      // however it was built.
      if (AttachedBoneName.Length != 0) hash ^= AttachedBoneName.GetHashCode();
      hash ^= colliders_.GetHashCode();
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
      if (AttachedBoneName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(AttachedBoneName);
      }
      // Writes one tag-18 entry per collider. With an empty list, nothing is written.
      colliders_.WriteTo(output, _repeated_colliders_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (AttachedBoneName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AttachedBoneName);
      }
      // The repeated size adds, for each element, its tag, length prefix and body, so it agrees
      // byte for byte with the WriteTo above.
      size += colliders_.CalculateSize(_repeated_colliders_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(VRMSpringBoneColliderGroup other) {
      if (other == null) {
        return;
      }
      // An empty name on the other message never replaces a name that is already set.
      if (other.AttachedBoneName.Length != 0) {
        AttachedBoneName = other.AttachedBoneName;
      }
      // Repeated fields append: merging a group with two colliders into one with three leaves
      // five, in that order.
      colliders_.Add(other.colliders_);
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
            AttachedBoneName = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 occurrence adds one parsed collider, so entries spread across the input
            // are collected in order.
            colliders_.AddEntriesFrom(input, _repeated_colliders_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class VRMSpringBoneAttachment : pb::IMessage<VRMSpringBoneAttachment>
  {
    private static readonly pb::MessageParser<VRMSpringBoneAttachment> _parser = new pb::MessageParser<VRMSpringBoneAttachment>(() => new VRMSpringBoneAttachment());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<VRMSpringBoneAttachment> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 matches the third type-info entry in the reflection class.
      get { return global::CyveZo.Protobuf.VrmSpringBoneAttachmentReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneAttachment() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneAttachment(VRMSpringBoneAttachment other) : this() {
      comment_ = other.comment_;
      stiffnessForce_ = other.stiffnessForce_;
      gravityPower_ = other.gravityPower_;
      // The gravity direction is deep-copied like the collider offset, and null stays null.
      gravityDir_ = other.gravityDir_ != null ? other.gravityDir_.Clone() : null;
      dragForce_ = other.dragForce_;
      // Copies through the property. The center id is an immutable string, or null when not set,
      // so sharing it is enough.
      CenterId = other.CenterId;
      // Both repeated fields are cloned so the copy owns its own lists.
      rootBonesId_ = other.rootBonesId_.Clone();
      hitRadius_ = other.hitRadius_;
      colliderGroups_ = other.colliderGroups_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VRMSpringBoneAttachment Clone() {
      return new VRMSpringBoneAttachment(this);
    }

    /// <summary>Field number for the "comment" field.</summary>
    public const int CommentFieldNumber = 1;
    /// <summary>
    /// Defaults to empty and never becomes null, because the setter below checks for it.
    /// </summary>
    private string comment_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Comment {
      get { return comment_; }
      set {
        comment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "stiffness_force" field.</summary>
    public const int StiffnessForceFieldNumber = 2;
    private float stiffnessForce_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float StiffnessForce {
      get { return stiffnessForce_; }
      set {
        stiffnessForce_ = value;
      }
    }

    /// <summary>Field number for the "gravity_power" field.</summary>
    public const int GravityPowerFieldNumber = 3;
    private float gravityPower_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float GravityPower {
      get { return gravityPower_; }
      set {
        gravityPower_ = value;
      }
    }

    /// <summary>Field number for the "gravity_dir" field.</summary>
    public const int GravityDirFieldNumber = 4;
    private global::CyveZo.Protobuf.Vector3 gravityDir_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 GravityDir {
      get { return gravityDir_; }
      set {
        gravityDir_ = value;
      }
    }

    /// <summary>Field number for the "drag_force" field.</summary>
    public const int DragForceFieldNumber = 5;
    private float dragForce_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float DragForce {
      get { return dragForce_; }
      set {
        dragForce_ = value;
      }
    }

    /// <summary>Field number for the "center_id" field.</summary>
    public const int CenterIdFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6, length-delimited. The class-wrapper codec encodes the string as a
    /// StringValue wrapper message, so presence can be told apart from the empty string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_centerId_codec = pb::FieldCodec.ForClassWrapper<string>(50);
    /// <summary>
    /// Null means the wrapper is absent. The empty string means present but empty, and that value
    /// is still written.
    /// </summary>
    private string centerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CenterId {
      get { return centerId_; }
      set {
        centerId_ = value;
      }
    }


    /// <summary>Field number for the "root_bones_id" field.</summary>
    public const int RootBonesIdFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7, length-delimited. Each id is written as its own tagged string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_rootBonesId_codec
        = pb::FieldCodec.ForString(58);
    private readonly pbc::RepeatedField<string> rootBonesId_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> RootBonesId {
      get { return rootBonesId_; }
    }

    /// <summary>Field number for the "hit_radius" field.</summary>
    public const int HitRadiusFieldNumber = 8;
    private float hitRadius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float HitRadius {
      get { return hitRadius_; }
      set {
        hitRadius_ = value;
      }
    }

    /// <summary>Field number for the "collider_groups" field.</summary>
    public const int ColliderGroupsFieldNumber = 9;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.VRMSpringBoneColliderGroup> _repeated_colliderGroups_codec
        = pb::FieldCodec.ForMessage(74, global::CyveZo.Protobuf.VRMSpringBoneColliderGroup.Parser);
    /// <summary>
    /// Read-only list that callers edit in place. Each element is a full collider group
    /// sub-message.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.VRMSpringBoneColliderGroup> colliderGroups_ = new pbc::RepeatedField<global::CyveZo.Protobuf.VRMSpringBoneColliderGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.VRMSpringBoneColliderGroup> ColliderGroups {
      get { return colliderGroups_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as VRMSpringBoneAttachment);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(VRMSpringBoneAttachment other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Comment != other.Comment) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(StiffnessForce, other.StiffnessForce)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(GravityPower, other.GravityPower)) return false;
      if (!object.Equals(GravityDir, other.GravityDir)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(DragForce, other.DragForce)) return false;
      // String comparison with operators, so a null center id and an empty one are treated as
      // different.
      if (CenterId != other.CenterId) return false;
      if(!rootBonesId_.Equals(other.rootBonesId_)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(HitRadius, other.HitRadius)) return false;
      if(!colliderGroups_.Equals(other.colliderGroups_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Comment.Length != 0) hash ^= Comment.GetHashCode();
      if (StiffnessForce != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(StiffnessForce);
      if (GravityPower != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(GravityPower);
      if (gravityDir_ != null) hash ^= GravityDir.GetHashCode();
      if (DragForce != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(DragForce);
      // Only the null check decides whether the id is hashed, so an empty but present id still
      // adds to the hash.
      if (centerId_ != null) hash ^= CenterId.GetHashCode();
      hash ^= rootBonesId_.GetHashCode();
      if (HitRadius != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(HitRadius);
      hash ^= colliderGroups_.GetHashCode();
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
      if (Comment.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Comment);
      }
      if (StiffnessForce != 0F) {
        // Tag 21 is field 2 with the fixed32 wire type, matching the float.
        output.WriteRawTag(21);
        output.WriteFloat(StiffnessForce);
      }
      if (GravityPower != 0F) {
        // Tag 29 = (3 << 3) | 5: field 3, fixed32.
        output.WriteRawTag(29);
        output.WriteFloat(GravityPower);
      }
      if (gravityDir_ != null) {
        // Tag 34 = (4 << 3) | 2: field 4, length-delimited sub-message.
        output.WriteRawTag(34);
        output.WriteMessage(GravityDir);
      }
      if (DragForce != 0F) {
        // Tag 45 = (5 << 3) | 5: field 5, fixed32.
        output.WriteRawTag(45);
        output.WriteFloat(DragForce);
      }
      // Unlike the other strings, this is written whenever it is non-null, even when empty,
      // because the wrapper records presence.
      if (centerId_ != null) {
        _single_centerId_codec.WriteTagAndValue(output, CenterId);
      }
      // Root bone ids are written in list order. With an empty list, nothing is written.
      rootBonesId_.WriteTo(output, _repeated_rootBonesId_codec);
      if (HitRadius != 0F) {
        // Tag 69 = (8 << 3) | 5: field 8, fixed32.
        output.WriteRawTag(69);
        output.WriteFloat(HitRadius);
      }
      // Tag 74 = (9 << 3) | 2: field 9. Each group is written as a separate length-delimited
      // sub-message.
      colliderGroups_.WriteTo(output, _repeated_colliderGroups_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Comment.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Comment);
      }
      if (StiffnessForce != 0F) {
        // Each set float field costs five bytes: a one-byte tag plus four fixed bytes.
        size += 1 + 4;
      }
      if (GravityPower != 0F) {
        size += 1 + 4;
      }
      if (gravityDir_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GravityDir);
      }
      if (DragForce != 0F) {
        size += 1 + 4;
      }
      if (centerId_ != null) {
        // The codec's size includes the tag, the wrapper's length prefix and the nested string
        // field, so it matches what WriteTo emits.
        size += _single_centerId_codec.CalculateSizeWithTag(CenterId);
      }
      size += rootBonesId_.CalculateSize(_repeated_rootBonesId_codec);
      if (HitRadius != 0F) {
        size += 1 + 4;
      }
      size += colliderGroups_.CalculateSize(_repeated_colliderGroups_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(VRMSpringBoneAttachment other) {
      if (other == null) {
        return;
      }
      if (other.Comment.Length != 0) {
        Comment = other.Comment;
      }
      if (other.StiffnessForce != 0F) {
        StiffnessForce = other.StiffnessForce;
      }
      if (other.GravityPower != 0F) {
        GravityPower = other.GravityPower;
      }
      // The gravity direction is merged field by field into the existing vector. A new one is
      // created only when this side had none.
      if (other.gravityDir_ != null) {
        if (gravityDir_ == null) {
          GravityDir = new global::CyveZo.Protobuf.Vector3();
        }
        GravityDir.MergeFrom(other.GravityDir);
      }
      if (other.DragForce != 0F) {
        DragForce = other.DragForce;
      }
      if (other.centerId_ != null) {
        // The other side's id is taken when this side has none, or when the incoming one is
        // non-empty. An empty incoming id therefore never overwrites an id already set here.
        if (centerId_ == null || other.CenterId != "") {
          CenterId = other.CenterId;
        }
      }
      // Both repeated fields append the other message's entries after the existing ones, with no
      // deduplication.
      rootBonesId_.Add(other.rootBonesId_);
      if (other.HitRadius != 0F) {
        HitRadius = other.HitRadius;
      }
      colliderGroups_.Add(other.colliderGroups_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until the input or the current message's length limit runs out. Fields can arrive in
      // any order and are dispatched by their full tag.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Fields this version does not know are stored and written back out unchanged by
            // WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Comment = input.ReadString();
            break;
          }
          case 21: {
            StiffnessForce = input.ReadFloat();
            break;
          }
          case 29: {
            GravityPower = input.ReadFloat();
            break;
          }
          case 34: {
            // Repeated occurrences of the gravity direction merge into one vector, as with the
            // collider offset.
            if (gravityDir_ == null) {
              GravityDir = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(GravityDir);
            break;
          }
          case 45: {
            DragForce = input.ReadFloat();
            break;
          }
          case 50: {
            string value = _single_centerId_codec.Read(input);
            // Uses the same rule as merging messages: a first value is always stored, but an empty
            // value later in the stream does not replace one already read.
            if (centerId_ == null || value != "") {
              CenterId = value;
            }
            break;
          }
          case 58: {
            // Each tag-58 occurrence appends one id.
            rootBonesId_.AddEntriesFrom(input, _repeated_rootBonesId_codec);
            break;
          }
          case 69: {
            HitRadius = input.ReadFloat();
            break;
          }
          case 74: {
            // Each tag-74 occurrence parses one whole collider group with the group parser and
            // appends it.
            colliderGroups_.AddEntriesFrom(input, _repeated_colliderGroups_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
