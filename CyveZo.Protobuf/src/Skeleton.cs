/*
 * Defines two messages for a bone hierarchy. Skeleton holds a root Bone and an optional parent
 * bone name; each Bone holds a name, an optional Transform and a list of child Bones, so a tree of
 * any depth is stored by nesting. Both classes serialize, size, merge and parse by protobuf field
 * tags, and SkeletonReflection builds the file descriptor their Descriptor properties read.
 * Merging combines nested messages field by field and appends child lists rather than replacing
 * them. Unrecognized tags are carried in _unknownFields so they survive a read and rewrite.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/skeleton.proto</summary>
  public static partial class SkeletonReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/skeleton.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SkeletonReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlwcmltaXRpdmVzL3NrZWxldG9uLnByb3RvEgp2cm9pZF9jb3JlGh5nb29n",
            "bGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aGnByaW1pdGl2ZXMvdHJhbnNm",
            "b3JtLnByb3RvImcKCFNrZWxldG9uEiMKCXJvb3RfYm9uZRgBIAEoCzIQLnZy",
            "b2lkX2NvcmUuQm9uZRI2ChBwYXJlbnRfYm9uZV9uYW1lGAIgASgLMhwuZ29v",
            "Z2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlImIKBEJvbmUSDAoEbmFtZRgBIAEo",
            "CRIoCgl0cmFuc2Zvcm0YAiABKAsyFS52cm9pZF9jb3JlLlRyYW5zZm9ybRIi",
            "CghjaGlsZHJlbhgDIAMoCzIQLnZyb2lkX2NvcmUuQm9uZUISqgIPQ3l2ZVpv",
            "LlByb3RvYnVmYgZwcm90bzM="));
      // Depends on the well-known wrappers descriptor, used for the wrapped parent bone name, and
      // on the transform descriptor. Skeleton must stay first and Bone second in the type list,
      // because the two Descriptor properties read MessageTypes at indexes 0 and 1.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.TransformReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Skeleton), global::CyveZo.Protobuf.Skeleton.Parser, new[]{ "RootBone", "ParentBoneName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Bone), global::CyveZo.Protobuf.Bone.Parser, new[]{ "Name", "Transform", "Children" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Skeleton : pb::IMessage<Skeleton>
  {
    private static readonly pb::MessageParser<Skeleton> _parser = new pb::MessageParser<Skeleton>(() => new Skeleton());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Skeleton> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.SkeletonReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Skeleton() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Skeleton(Skeleton other) : this() {
      // The root bone is cloned so that edits to the copy's tree never reach the original. The
      // name string is shared, which is harmless because strings are immutable.
      rootBone_ = other.rootBone_ != null ? other.rootBone_.Clone() : null;
      ParentBoneName = other.ParentBoneName;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Skeleton Clone() {
      return new Skeleton(this);
    }

    /// <summary>Field number for the "root_bone" field.</summary>
    public const int RootBoneFieldNumber = 1;
    private global::CyveZo.Protobuf.Bone rootBone_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Bone RootBone {
      get { return rootBone_; }
      set {
        rootBone_ = value;
      }
    }

    /// <summary>Field number for the "parent_bone_name" field.</summary>
    public const int ParentBoneNameFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with the length-delimited wire type. ForClassWrapper writes the string
    /// inside a StringValue wrapper message, so null means absent and an empty string is still
    /// written as present.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_parentBoneName_codec = pb::FieldCodec.ForClassWrapper<string>(18);
    /// <summary>
    /// Starts as null, unlike Bone.Name; null and "" are distinct states that serialization
    /// preserves.
    /// </summary>
    private string parentBoneName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ParentBoneName {
      get { return parentBoneName_; }
      set {
        parentBoneName_ = value;
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Skeleton);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Skeleton other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(RootBone, other.RootBone)) return false;
      // String != compares by value, and null differs from "", so an absent name and an empty name
      // make two Skeletons unequal.
      if (ParentBoneName != other.ParentBoneName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Null members are skipped, so a Skeleton with no root bone, no name and no unknown fields
      // hashes to 1.
      if (rootBone_ != null) hash ^= RootBone.GetHashCode();
      if (parentBoneName_ != null) hash ^= ParentBoneName.GetHashCode();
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
      if (rootBone_ != null) {
        // Tag 10 is field 1, length-delimited: the root bone is written as its byte length
        // followed by its own encoding, which recurses into every child Bone.
        output.WriteRawTag(10);
        output.WriteMessage(RootBone);
      }
      if (parentBoneName_ != null) {
        _single_parentBoneName_codec.WriteTagAndValue(output, ParentBoneName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (rootBone_ != null) {
        // The 1 is the single tag byte; ComputeMessageSize adds the length prefix to the nested
        // size, walking the whole bone tree.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RootBone);
      }
      if (parentBoneName_ != null) {
        size += _single_parentBoneName_codec.CalculateSizeWithTag(ParentBoneName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Skeleton other) {
      if (other == null) {
        return;
      }
      // A root bone in other is merged into this one field by field, and created first if this one
      // has none, instead of replacing it. As a result, the two roots' child lists are appended.
      if (other.rootBone_ != null) {
        if (rootBone_ == null) {
          RootBone = new global::CyveZo.Protobuf.Bone();
        }
        RootBone.MergeFrom(other.RootBone);
      }
      if (other.parentBoneName_ != null) {
        // An empty name from other only fills a missing name: "hip" merged with "" stays "hip",
        // while null merged with "" becomes "".
        if (parentBoneName_ == null || other.ParentBoneName != "") {
          ParentBoneName = other.ParentBoneName;
        }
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
            // If a root bone appears twice in the input, the second is merged into the first
            // rather than replacing it.
            if (rootBone_ == null) {
              RootBone = new global::CyveZo.Protobuf.Bone();
            }
            input.ReadMessage(RootBone);
            break;
          }
          case 18: {
            string value = _single_parentBoneName_codec.Read(input);
            // Same rule as in MergeFrom(Skeleton): a later empty value does not overwrite an
            // earlier non-empty one.
            if (parentBoneName_ == null || value != "") {
              ParentBoneName = value;
            }
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Bone : pb::IMessage<Bone>
  {
    private static readonly pb::MessageParser<Bone> _parser = new pb::MessageParser<Bone>(() => new Bone());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Bone> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.SkeletonReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Bone() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Bone(Bone other) : this() {
      // children_ is replaced by the result of the list's Clone, so the copy does not share the
      // original's list object; the transform is cloned when present.
      name_ = other.name_;
      transform_ = other.transform_ != null ? other.transform_.Clone() : null;
      children_ = other.children_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Bone Clone() {
      return new Bone(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Never null: it starts as "", and the setter rejects null with an exception, so the
    /// Name.Length checks below cannot fail.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "transform" field.</summary>
    public const int TransformFieldNumber = 2;
    private global::CyveZo.Protobuf.Transform transform_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transform Transform {
      get { return transform_; }
      set {
        transform_ = value;
      }
    }

    /// <summary>Field number for the "children" field.</summary>
    public const int ChildrenFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3, length-delimited. Each child is its own tag-26 record, and Bone.Parser is
    /// used recursively to read nested children.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Bone> _repeated_children_codec
        = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.Bone.Parser);
    /// <summary>
    /// Read-only and always allocated, so Children is never null; callers change the list in place
    /// rather than assigning a new one.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Bone> children_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Bone>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Bone> Children {
      get { return children_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Bone);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Bone other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (!object.Equals(Transform, other.Transform)) return false;
      // Compares the children in order, so the same bones in a different order make two Bones
      // unequal.
      if(!children_.Equals(other.children_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing to the hash, matching WriteTo, which omits it.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (transform_ != null) hash ^= Transform.GetHashCode();
      hash ^= children_.GetHashCode();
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
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (transform_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Transform);
      }
      // Writes one tag-26 record per child, in list order; an empty list writes nothing.
      children_.WriteTo(output, _repeated_children_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (transform_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Transform);
      }
      size += children_.CalculateSize(_repeated_children_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Bone other) {
      if (other == null) {
        return;
      }
      // A non-empty name overwrites the current one; an empty name leaves it unchanged.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.transform_ != null) {
        if (transform_ == null) {
          Transform = new global::CyveZo.Protobuf.Transform();
        }
        Transform.MergeFrom(other.Transform);
      }
      // Appends other's children after the existing ones instead of replacing them: two children
      // merged with three gives five.
      children_.Add(other.children_);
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
            Name = input.ReadString();
            break;
          }
          case 18: {
            if (transform_ == null) {
              Transform = new global::CyveZo.Protobuf.Transform();
            }
            input.ReadMessage(Transform);
            break;
          }
          case 26: {
            // Each tag-26 record adds one child, so children spread across the input are collected
            // in the order they appear.
            children_.AddEntriesFrom(input, _repeated_children_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
