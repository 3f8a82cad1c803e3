/*
 * Defines three linked protobuf messages that describe a recursive layer tree. A LayerTree node
 * carries an id, a name, an opacity, a composition mode and a visibility flag, plus a one-of body.
 * That body is either a LayerGroup, whose Children are further LayerTree nodes, or a RasterLayer,
 * which holds a byte payload and an alpha-lock flag. LayerTreeReflection builds the shared file
 * descriptor once, and each message's Descriptor picks its entry by index. Writing goes through
 * CalculateSize and WriteTo, and reading through Parser and MergeFrom(CodedInputStream). Both
 * sides skip fields that hold their default value and carry unrecognised fields through unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/image/layer_tree.proto</summary>
  public static partial class LayerTreeReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/image/layer_tree.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has always run before this getter returns, so callers never see an
      // unset descriptor.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Decodes the embedded schema bytes and links them to the CompositionMode schema, which
    /// composition_mode refers to. That schema must be passed as a dependency, or the enum type
    /// cannot be resolved.
    /// </summary>
    static LayerTreeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CidzcGVjaWZpY3MvY29tbW9uL2ltYWdlL2xheWVyX3RyZWUucHJvdG8SFHZy",
            "b2lkX2NvcmUuc3BlY2lmaWNzGi9zcGVjaWZpY3MvY29tbW9uL3RleHR1cmUv",
            "Y29tcG9zaXRpb25fbW9kZS5wcm90byKMAgoJTGF5ZXJUcmVlEg8KB25vZGVf",
            "aWQYASABKAkSDAoEbmFtZRgCIAEoCRIPCgdvcGFjaXR5GAMgASgCEj8KEGNv",
            "bXBvc2l0aW9uX21vZGUYBCABKA4yJS52cm9pZF9jb3JlLnNwZWNpZmljcy5D",
            "b21wb3NpdGlvbk1vZGUSEgoKdmlzaWJpbGl0eRgFIAEoCBI3CgtsYXllcl9n",
            "cm91cBgGIAEoCzIgLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkxheWVyR3JvdXBI",
            "ABI5CgxyYXN0ZXJfbGF5ZXIYByABKAsyIS52cm9pZF9jb3JlLnNwZWNpZmlj",
            "cy5SYXN0ZXJMYXllckgAQgYKBGJvZHkiPwoKTGF5ZXJHcm91cBIxCghjaGls",
            "ZHJlbhgBIAMoCzIfLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkxheWVyVHJlZSIx",
            "CgtSYXN0ZXJMYXllchIMCgRkYXRhGAEgASgMEhQKDGFscGhhX2xvY2tlZBgC",
            "IAEoCEIcqgIZQ3l2ZVpvLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // The three type entries must stay in the schema's message order: 0 is LayerTree, 1 is
      // LayerGroup and 2 is RasterLayer. The MessageTypes[0], [1] and [2] lookups in each class
      // depend on that order. Each name array maps fields to CLR properties in field order, and
      // "Body" names the one-of.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.CompositionModeReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.LayerTree), global::CyveZo.Protobuf.Specifics.LayerTree.Parser, new[]{ "NodeId", "Name", "Opacity", "CompositionMode", "Visibility", "LayerGroup", "RasterLayer" }, new[]{ "Body" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.LayerGroup), global::CyveZo.Protobuf.Specifics.LayerGroup.Parser, new[]{ "Children" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.RasterLayer), global::CyveZo.Protobuf.Specifics.RasterLayer.Parser, new[]{ "Data", "AlphaLocked" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class LayerTree : pb::IMessage<LayerTree>
  {
    /// <summary>
    /// The factory yields an empty instance that the parser then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<LayerTree> _parser = new pb::MessageParser<LayerTree>(() => new LayerTree());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in; null simply means there is
    /// nothing extra to write, hash or compare.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LayerTree> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.LayerTreeReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LayerTree() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LayerTree(LayerTree other) : this() {
      nodeId_ = other.nodeId_;
      name_ = other.name_;
      opacity_ = other.opacity_;
      compositionMode_ = other.compositionMode_;
      visibility_ = other.visibility_;
      switch (other.BodyCase) {
        case BodyOneofCase.LayerGroup:
          LayerGroup = other.LayerGroup.Clone();
          break;
        case BodyOneofCase.RasterLayer:
          RasterLayer = other.RasterLayer.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LayerTree Clone() {
      return new LayerTree(this);
    }

    /// <summary>Field number for the "node_id" field.</summary>
    public const int NodeIdFieldNumber = 1;
    /// <summary>
    /// The setter rejects null, so NodeId is never null. That lets WriteTo, CalculateSize and
    /// GetHashCode read .Length without a null check.
    /// </summary>
    private string nodeId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NodeId {
      get { return nodeId_; }
      set {
        nodeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "opacity" field.</summary>
    public const int OpacityFieldNumber = 3;
    /// <summary>
    /// Zero is never written, so an opacity explicitly set to 0 and one never set look the same
    /// after a round trip.
    /// </summary>
    private float opacity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Opacity {
      get { return opacity_; }
      set {
        opacity_ = value;
      }
    }

    /// <summary>Field number for the "composition_mode" field.</summary>
    public const int CompositionModeFieldNumber = 4;
    /// <summary>
    /// CompositionNormal is the value that WriteTo, CalculateSize, GetHashCode and MergeFrom treat
    /// as unset, so it is never serialised.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.CompositionMode compositionMode_ = global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.CompositionMode CompositionMode {
      get { return compositionMode_; }
      set {
        compositionMode_ = value;
      }
    }

    /// <summary>Field number for the "visibility" field.</summary>
    public const int VisibilityFieldNumber = 5;
    /// <summary>
    /// False is never written, and MergeFrom cannot turn a true value back to false.
    /// </summary>
    private bool visibility_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Visibility {
      get { return visibility_; }
      set {
        visibility_ = value;
      }
    }

    /// <summary>Field number for the "layer_group" field.</summary>
    public const int LayerGroupFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.LayerGroup LayerGroup {
      // Returns null whenever the other member, or no member, is active, so reading the inactive
      // side never fails a cast.
      get { return bodyCase_ == BodyOneofCase.LayerGroup ? (global::CyveZo.Protobuf.Specifics.LayerGroup) body_ : null; }
      set {
        // Assigning replaces any body already held, including a RasterLayer, and assigning null
        // clears the one-of. Example: with RasterLayer set, assigning LayerGroup = g makes
        // RasterLayer return null and BodyCase become LayerGroup.
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.LayerGroup;
      }
    }

    /// <summary>Field number for the "raster_layer" field.</summary>
    public const int RasterLayerFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.RasterLayer RasterLayer {
      get { return bodyCase_ == BodyOneofCase.RasterLayer ? (global::CyveZo.Protobuf.Specifics.RasterLayer) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.RasterLayer;
      }
    }

    /// <summary>
    /// Holds whichever one-of member is active; bodyCase_ records which type it is, and the
    /// accessors cast by that.
    /// </summary>
    private object body_;
    /// <summary>Enum of possible cases for the "body" oneof.</summary>
    public enum BodyOneofCase {
      /// <summary>
      /// The case values equal the field numbers, 6 and 7, and GetHashCode folds the case into the
      /// hash through an (int) cast.
      /// </summary>
      None = 0,
      LayerGroup = 6,
      RasterLayer = 7,
    }
    private BodyOneofCase bodyCase_ = BodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BodyOneofCase BodyCase {
      get { return bodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBody() {
      // Clearing the case as well as the object keeps both accessors returning null and stops
      // WriteTo from emitting either body field.
      bodyCase_ = BodyOneofCase.None;
      body_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LayerTree);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LayerTree other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NodeId != other.NodeId) return false;
      if (Name != other.Name) return false;
      // Opacity is compared bit for bit rather than with ==. As a result, two NaNs with identical
      // bits count as equal, while 0.0 and -0.0 do not.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Opacity, other.Opacity)) return false;
      if (CompositionMode != other.CompositionMode) return false;
      if (Visibility != other.Visibility) return false;
      // Both accessors are compared because the inactive one returns null on each side. The
      // separate BodyCase check still tells apart two messages whose bodies are both absent but
      // that differ in case.
      if (!object.Equals(LayerGroup, other.LayerGroup)) return false;
      if (!object.Equals(RasterLayer, other.RasterLayer)) return false;
      if (BodyCase != other.BodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields at their default value are skipped, matching the way Equals treats defaults. A
      // fresh instance hashes to 1 XOR 0, which is 1, plus any unknown fields.
      int hash = 1;
      if (NodeId.Length != 0) hash ^= NodeId.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Opacity != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Opacity);
      if (CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) hash ^= CompositionMode.GetHashCode();
      if (Visibility != false) hash ^= Visibility.GetHashCode();
      if (bodyCase_ == BodyOneofCase.LayerGroup) hash ^= LayerGroup.GetHashCode();
      if (bodyCase_ == BodyOneofCase.RasterLayer) hash ^= RasterLayer.GetHashCode();
      // Mixing in the case number separates otherwise equal bodies. Example: an empty LayerGroup
      // hashes with the value 6, and an empty RasterLayer with 7.
      hash ^= (int) bodyCase_;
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
      // Fields are written in field-number order, and each tag is (field << 3) | wire type. Here
      // 10 is field 1, length-delimited (wire type 2).
      if (NodeId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(NodeId);
      }
      if (Name.Length != 0) {
        // 18 is field 2, wire type 2.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Opacity != 0F) {
        // 29 is field 3 with wire type 5, a fixed 32-bit value, so the float always takes 4 bytes.
        output.WriteRawTag(29);
        output.WriteFloat(Opacity);
      }
      if (CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        // 32 is field 4 with wire type 0. The enum is written as its integer value in varint form.
        output.WriteRawTag(32);
        output.WriteEnum((int) CompositionMode);
      }
      if (Visibility != false) {
        // 40 is field 5, a varint.
        output.WriteRawTag(40);
        output.WriteBool(Visibility);
      }
      if (bodyCase_ == BodyOneofCase.LayerGroup) {
        // 50 is field 6, length-delimited; WriteMessage writes the nested size before the nested
        // fields. Only the active body member is written, so at most one of fields 6 and 7
        // appears.
        output.WriteRawTag(50);
        output.WriteMessage(LayerGroup);
      }
      if (bodyCase_ == BodyOneofCase.RasterLayer) {
        // 58 is field 7, length-delimited.
        output.WriteRawTag(58);
        output.WriteMessage(RasterLayer);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, re-emitted as they were read.
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo field for field, since the computed size is used for the length prefix
      // when this message is nested. Every tag here is 1 byte because all field numbers are below
      // 16. Example: NodeId "ab" adds 1 tag byte, 1 length byte and 2 bytes of data, for 4.
      int size = 0;
      if (NodeId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NodeId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Opacity != 0F) {
        // 1 tag byte plus a fixed 4-byte float.
        size += 1 + 4;
      }
      if (CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CompositionMode);
      }
      if (Visibility != false) {
        // 1 tag byte plus a 1-byte varint for true.
        size += 1 + 1;
      }
      if (bodyCase_ == BodyOneofCase.LayerGroup) {
        // ComputeMessageSize includes the nested length prefix, and for a LayerGroup it recurses
        // through every child node.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LayerGroup);
      }
      if (bodyCase_ == BodyOneofCase.RasterLayer) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RasterLayer);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LayerTree other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to "", 0,
      // CompositionNormal or false.
      if (other.NodeId.Length != 0) {
        NodeId = other.NodeId;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Opacity != 0F) {
        Opacity = other.Opacity;
      }
      if (other.CompositionMode != global::CyveZo.Protobuf.Specifics.CompositionMode.CompositionNormal) {
        CompositionMode = other.CompositionMode;
      }
      if (other.Visibility != false) {
        Visibility = other.Visibility;
      }
      // When the source holds the same case, it merges into the existing submessage. When the
      // source holds the other case, the getter returns null, so a fresh submessage is created,
      // and assigning it switches the case and drops the old body. Example: this holds a
      // RasterLayer and other holds a LayerGroup; afterwards only a LayerGroup remains.
      switch (other.BodyCase) {
        case BodyOneofCase.LayerGroup:
          if (LayerGroup == null) {
            LayerGroup = new global::CyveZo.Protobuf.Specifics.LayerGroup();
          }
          // For a LayerGroup, this appends the source's children to any already present.
          LayerGroup.MergeFrom(other.LayerGroup);
          break;
        case BodyOneofCase.RasterLayer:
          if (RasterLayer == null) {
            RasterLayer = new global::CyveZo.Protobuf.Specifics.RasterLayer();
          }
          RasterLayer.MergeFrom(other.RasterLayer);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the current nested-message limit, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is end-group; returning here stops this message at the group boundary.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below is kept verbatim, including a known field number sent with
            // an unexpected wire type. Example: opacity encoded as a varint arrives as tag 24 (3
            // << 3 | 0), not 29, and lands here.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A scalar field that appears more than once keeps its last value.
            NodeId = input.ReadString();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 29: {
            Opacity = input.ReadFloat();
            break;
          }
          case 32: {
            // The raw integer is cast without validation, so a number with no named member is kept
            // as an unnamed enum value.
            CompositionMode = (global::CyveZo.Protobuf.Specifics.CompositionMode) input.ReadEnum();
            break;
          }
          case 40: {
            Visibility = input.ReadBool();
            break;
          }
          case 50: {
            // A repeated occurrence of field 6 is combined with the group already held, so its
            // children are concatenated. If a RasterLayer is held instead, it is not merged and is
            // replaced.
            global::CyveZo.Protobuf.Specifics.LayerGroup subBuilder = new global::CyveZo.Protobuf.Specifics.LayerGroup();
            if (bodyCase_ == BodyOneofCase.LayerGroup) {
              subBuilder.MergeFrom(LayerGroup);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the property also sets bodyCase_.
            LayerGroup = subBuilder;
            break;
          }
          case 58: {
            // Field 7 follows the same pattern as field 6: the existing raster data is merged
            // first, then overlaid by the incoming chunk.
            global::CyveZo.Protobuf.Specifics.RasterLayer subBuilder = new global::CyveZo.Protobuf.Specifics.RasterLayer();
            if (bodyCase_ == BodyOneofCase.RasterLayer) {
              subBuilder.MergeFrom(RasterLayer);
            }
            input.ReadMessage(subBuilder);
            RasterLayer = subBuilder;
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class LayerGroup : pb::IMessage<LayerGroup>
  {
    private static readonly pb::MessageParser<LayerGroup> _parser = new pb::MessageParser<LayerGroup>(() => new LayerGroup());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LayerGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches LayerGroup's position in the descriptor's message list.
      get { return global::CyveZo.Protobuf.Specifics.LayerTreeReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LayerGroup() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LayerGroup(LayerGroup other) : this() {
      // Cloning the repeated field clones each child message, so the copy's subtree is independent
      // of the original.
      children_ = other.children_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LayerGroup Clone() {
      return new LayerGroup(this);
    }

    /// <summary>Field number for the "children" field.</summary>
    public const int ChildrenFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1, length-delimited. The codec writes every child as its own tagged record
    /// and parses each one with LayerTree.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.LayerTree> _repeated_children_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Specifics.LayerTree.Parser);
    /// <summary>
    /// The field is readonly and never replaced; callers change children by editing the list
    /// returned from Children.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.LayerTree> children_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.LayerTree>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.LayerTree> Children {
      get { return children_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LayerGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LayerGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the children element by element, so order matters and two groups holding the same
      // nodes in a different order are not equal.
      if(!children_.Equals(other.children_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Children are always hashed, even when the list is empty, because repeated fields have no
      // skipped default.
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
      // Emits one tag, length and message per child, with each nested node serialising its own
      // subtree; an empty list writes nothing.
      children_.WriteTo(output, _repeated_children_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sums the tag, length prefix and recursive size of every child.
      size += children_.CalculateSize(_repeated_children_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LayerGroup other) {
      if (other == null) {
        return;
      }
      // Appends the source's children after the existing ones. Nothing is matched by NodeId, so
      // nodes present in both lists end up duplicated.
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
            // Each field-1 record adds exactly one child, parsed recursively as a LayerTree.
            children_.AddEntriesFrom(input, _repeated_children_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RasterLayer : pb::IMessage<RasterLayer>
  {
    private static readonly pb::MessageParser<RasterLayer> _parser = new pb::MessageParser<RasterLayer>(() => new RasterLayer());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RasterLayer> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 matches RasterLayer's position in the descriptor's message list.
      get { return global::CyveZo.Protobuf.Specifics.LayerTreeReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RasterLayer() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RasterLayer(RasterLayer other) : this() {
      // ByteString is immutable, so the copy and the original can hold the same instance without
      // either one seeing changes from the other.
      data_ = other.data_;
      alphaLocked_ = other.alphaLocked_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RasterLayer Clone() {
      return new RasterLayer(this);
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 1;
    /// <summary>
    /// Starts as an empty ByteString, and the setter rejects null, so Data.Length can always be
    /// read.
    /// </summary>
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "alpha_locked" field.</summary>
    public const int AlphaLockedFieldNumber = 2;
    private bool alphaLocked_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AlphaLocked {
      get { return alphaLocked_; }
      set {
        alphaLocked_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RasterLayer);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RasterLayer other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // ByteString equality compares contents, not references.
      if (Data != other.Data) return false;
      if (AlphaLocked != other.AlphaLocked) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty data is skipped, in line with the rule that default fields are never written.
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      if (AlphaLocked != false) hash ^= AlphaLocked.GetHashCode();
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
      if (Data.Length != 0) {
        // 10 is field 1, length-delimited: a tag, then the byte count, then the raw bytes.
        output.WriteRawTag(10);
        output.WriteBytes(Data);
      }
      if (AlphaLocked != false) {
        // 16 is field 2 (2 << 3 | 0), a varint bool.
        output.WriteRawTag(16);
        output.WriteBool(AlphaLocked);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Data.Length != 0) {
        // ComputeBytesSize counts the length prefix as well as the bytes themselves.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (AlphaLocked != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RasterLayer other) {
      if (other == null) {
        return;
      }
      // Empty data never overwrites existing data, so a merge cannot clear a payload.
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      if (other.AlphaLocked != false) {
        AlphaLocked = other.AlphaLocked;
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
            // A repeated field 1 replaces the earlier bytes rather than appending to them.
            Data = input.ReadBytes();
            break;
          }
          case 16: {
            AlphaLocked = input.ReadBool();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
