/*
 * Defines a protocol buffer message that pairs a key and a transferable id with a body holding at
 * most one of seven editable element messages, together with the static holder that builds its
 * file descriptor. The descriptor is built once from an embedded serialized description plus the
 * descriptors of the seven element message files, and the message's Descriptor property reads the
 * first message type from it. Incoming bytes go through Parser or MergeFrom(CodedInputStream),
 * which dispatch on wire tags. Outgoing bytes come from CalculateSize and WriteTo, which must
 * agree on what is written. The body is stored as one object field plus a case value, and every
 * body setter, ClearBody and the readers keep the two in step.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_editable_element.proto</summary>
  public static partial class TransferableGroupEditableElementReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_editable_element.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Backed by the field the static constructor fills, so it is already set whenever code
      // outside this class reads it.
      get { return descriptor; }
    }
    /// <summary>
    /// Set once by the static constructor and only read through Descriptor afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TransferableGroupEditableElementReflection() {
      // These bytes are the serialized description of the .proto file; only FromGeneratedCode
      // below interprets them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ckp0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfZWxlbWVudC5wcm90bxIYdnJvaWRfY29yZS50",
            "cmFuc2ZlcmFibGVzGll0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91",
            "cC90cmFuc2ZlcmFibGVfZ3JvdXBfZWRpdGFibGVfYm9uZV90cmFuc2Zvcm1f",
            "ZWxlbWVudC5wcm90bxpQdHJhbnNmZXJhYmxlcy90cmFuc2ZlcmFibGVfZ3Jv",
            "dXAvdHJhbnNmZXJhYmxlX2dyb3VwX2VkaXRhYmxlX2NvbG9yX2VsZW1lbnQu",
            "cHJvdG8aX3RyYW5zZmVyYWJsZXMvdHJhbnNmZXJhYmxlX2dyb3VwL3RyYW5z",
            "ZmVyYWJsZV9ncm91cF9lZGl0YWJsZV9ibGVuZHNoYXBlX3RyYW5zZm9ybV9l",
            "bGVtZW50LnByb3RvGlB0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91",
            "cC90cmFuc2ZlcmFibGVfZ3JvdXBfZWRpdGFibGVfaW1hZ2VfZWxlbWVudC5w",
            "cm90bxpPdHJhbnNmZXJhYmxlcy90cmFuc2ZlcmFibGVfZ3JvdXAvdHJhbnNm",
            "ZXJhYmxlX2dyb3VwX2VkaXRhYmxlX2Jvb2xfZWxlbWVudC5wcm90bxpQdHJh",
            "bnNmZXJhYmxlcy90cmFuc2ZlcmFibGVfZ3JvdXAvdHJhbnNmZXJhYmxlX2dy",
            "b3VwX2VkaXRhYmxlX2Zsb2F0X2VsZW1lbnQucHJvdG8aU3RyYW5zZmVyYWJs",
            "ZXMvdHJhbnNmZXJhYmxlX2dyb3VwL3RyYW5zZmVyYWJsZV9ncm91cF9lZGl0",
            "YWJsZV90ZW1wbGF0ZV9lbGVtZW50LnByb3RvIvkFCiBUcmFuc2ZlcmFibGVH",
            "cm91cEVkaXRhYmxlRWxlbWVudBILCgNrZXkYASABKAkSFwoPdHJhbnNmZXJh",
            "YmxlX2lkGAIgASgJEmkKFmJvbmVfdHJhbnNmb3JtX2VsZW1lbnQYAyABKAsy",
            "Ry52cm9pZF9jb3JlLnRyYW5zZmVyYWJsZXMuVHJhbnNmZXJhYmxlR3JvdXBF",
            "ZGl0YWJsZUJvbmVUcmFuc2Zvcm1FbGVtZW50SAASWAoNY29sb3JfZWxlbWVu",
            "dBgEIAEoCzI/LnZyb2lkX2NvcmUudHJhbnNmZXJhYmxlcy5UcmFuc2ZlcmFi",
            "bGVHcm91cEVkaXRhYmxlQ29sb3JFbGVtZW50SAASdgodYmxlbmRfc2hhcGVf",
            "dHJhbnNmb3JtX2VsZW1lbnQYBSABKAsyTS52cm9pZF9jb3JlLnRyYW5zZmVy",
            "YWJsZXMuVHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJsZUJsZW5kU2hhcGVUcmFu",
            "c2Zvcm1FbGVtZW50SAASWAoNaW1hZ2VfZWxlbWVudBgGIAEoCzI/LnZyb2lk",
            "X2NvcmUudHJhbnNmZXJhYmxlcy5UcmFuc2ZlcmFibGVHcm91cEVkaXRhYmxl",
            "SW1hZ2VFbGVtZW50SAASVgoMYm9vbF9lbGVtZW50GAcgASgLMj4udnJvaWRf",
            "Y29yZS50cmFuc2ZlcmFibGVzLlRyYW5zZmVyYWJsZUdyb3VwRWRpdGFibGVC",
            "b29sRWxlbWVudEgAElgKDWZsb2F0X2VsZW1lbnQYCCABKAsyPy52cm9pZF9j",
            "b3JlLnRyYW5zZmVyYWJsZXMuVHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJsZUZs",
            "b2F0RWxlbWVudEgAEl4KEHRlbXBsYXRlX2VsZW1lbnQYCSABKAsyQi52cm9p",
            "ZF9jb3JlLnRyYW5zZmVyYWJsZXMuVHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJs",
            "ZVRlbXBsYXRlRWxlbWVudEgAQgYKBGJvZHlCIKoCHUN5dmVaby5Qcm90b2J1",
            "Zi5UcmFuc2ZlcmFibGVzYgZwcm90bzM="));
      // Reading each dependency's Descriptor runs that holder's static constructor first, so their
      // descriptors exist before this one is built. The type info maps the single message to its
      // CLR type and parser, lists its nine property names in field order, and names the one oneof
      // Body.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendshapeTransformElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElementReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.Parser, new[]{ "Key", "TransferableId", "BoneTransformElement", "ColorElement", "BlendShapeTransformElement", "ImageElement", "BoolElement", "FloatElement", "TemplateElement" }, new[]{ "Body" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableGroupEditableElement : pb::IMessage<TransferableGroupEditableElement>
  {
    /// <summary>
    /// One shared parser for the type; its factory makes a new empty message for each parse, so
    /// parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableElement> _parser = new pb::MessageParser<TransferableGroupEditableElement>(() => new TransferableGroupEditableElement());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; such fields are kept so they are
    /// written back out unchanged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The file declares a single message, so index zero is this type.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElementReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage member returning the same static descriptor, so code that handles messages
    /// generically sees this type's descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableElement() {
      // Partial hook that lets another part of this partial class run code on construction; if
      // none is declared, the call does nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// Copy constructor behind Clone. Strings are immutable, so sharing them is enough, while the
    /// active body message is deep-copied through its own Clone, so changes to the copy's body
    /// never reach the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableElement(TransferableGroupEditableElement other) : this() {
      key_ = other.key_;
      transferableId_ = other.transferableId_;
      // Only the active case is copied; with None, no branch matches and the copy keeps an empty
      // body.
      switch (other.BodyCase) {
        case BodyOneofCase.BoneTransformElement:
          BoneTransformElement = other.BoneTransformElement.Clone();
          break;
        case BodyOneofCase.ColorElement:
          ColorElement = other.ColorElement.Clone();
          break;
        case BodyOneofCase.BlendShapeTransformElement:
          BlendShapeTransformElement = other.BlendShapeTransformElement.Clone();
          break;
        case BodyOneofCase.ImageElement:
          ImageElement = other.ImageElement.Clone();
          break;
        case BodyOneofCase.BoolElement:
          BoolElement = other.BoolElement.Clone();
          break;
        case BodyOneofCase.FloatElement:
          FloatElement = other.FloatElement.Clone();
          break;
        case BodyOneofCase.TemplateElement:
          TemplateElement = other.TemplateElement.Clone();
          break;
      }

      // Copies the unknown fields too, so later merges into either message leave the other's set
      // untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableElement Clone() {
      // A full deep copy built by the copy constructor above.
      return new TransferableGroupEditableElement(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string and is never set to null, because CheckNotNull throws
    /// ArgumentNullException on null; the Length checks in GetHashCode, WriteTo, CalculateSize and
    /// MergeFrom rely on this.
    /// </summary>
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "transferable_id" field.</summary>
    public const int TransferableIdFieldNumber = 2;
    /// <summary>
    /// Same rule as key_: empty by default and never null.
    /// </summary>
    private string transferableId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransferableId {
      get { return transferableId_; }
      set {
        transferableId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "bone_transform_element" field.</summary>
    public const int BoneTransformElementFieldNumber = 3;
    /// <summary>
    /// Each of the seven body properties follows one pattern: the getter returns body_ cast to its
    /// type only when its own case is active, otherwise null, and the setter replaces whatever body
    /// was held. Assigning null clears the body even when another case was active, so ColorElement
    /// = null while BoolElement is set leaves BodyCase at None.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement BoneTransformElement {
      get { return bodyCase_ == BodyOneofCase.BoneTransformElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement) body_ : null; }
      set {
        body_ = value;
        // The case follows the new value rather than the old case, so body_ and bodyCase_ agree
        // after every set.
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.BoneTransformElement;
      }
    }

    /// <summary>Field number for the "color_element" field.</summary>
    public const int ColorElementFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement ColorElement {
      get { return bodyCase_ == BodyOneofCase.ColorElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.ColorElement;
      }
    }

    /// <summary>Field number for the "blend_shape_transform_element" field.</summary>
    public const int BlendShapeTransformElementFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement BlendShapeTransformElement {
      get { return bodyCase_ == BodyOneofCase.BlendShapeTransformElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.BlendShapeTransformElement;
      }
    }

    /// <summary>Field number for the "image_element" field.</summary>
    public const int ImageElementFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement ImageElement {
      get { return bodyCase_ == BodyOneofCase.ImageElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.ImageElement;
      }
    }

    /// <summary>Field number for the "bool_element" field.</summary>
    public const int BoolElementFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement BoolElement {
      get { return bodyCase_ == BodyOneofCase.BoolElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.BoolElement;
      }
    }

    /// <summary>Field number for the "float_element" field.</summary>
    public const int FloatElementFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement FloatElement {
      get { return bodyCase_ == BodyOneofCase.FloatElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.FloatElement;
      }
    }

    /// <summary>Field number for the "template_element" field.</summary>
    public const int TemplateElementFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement TemplateElement {
      get { return bodyCase_ == BodyOneofCase.TemplateElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.TemplateElement;
      }
    }

    /// <summary>
    /// Holds the active body message or null; its runtime type is known only from bodyCase_, which
    /// the casts in the getters rely on.
    /// </summary>
    private object body_;
    /// <summary>Enum of possible cases for the "body" oneof.</summary>
    public enum BodyOneofCase {
      /// <summary>
      /// Each case value equals the field number of its member, so for example a color body is case
      /// 4 and field 4; None is 0, meaning no body.
      /// </summary>
      None = 0,
      BoneTransformElement = 3,
      ColorElement = 4,
      BlendShapeTransformElement = 5,
      ImageElement = 6,
      BoolElement = 7,
      FloatElement = 8,
      TemplateElement = 9,
    }
    private BodyOneofCase bodyCase_ = BodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BodyOneofCase BodyCase {
      get { return bodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBody() {
      // Resets both the case and the stored object together, so no getter can return the old body
      // afterwards.
      bodyCase_ = BodyOneofCase.None;
      body_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // An argument of any other type becomes null through the as cast and so compares unequal.
      return Equals(other as TransferableGroupEditableElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by value. The body getters return null for every inactive case, so those
      // checks pass as object.Equals(null, null), and only the active body is compared through the
      // element's own Equals.
      if (Key != other.Key) return false;
      if (TransferableId != other.TransferableId) return false;
      if (!object.Equals(BoneTransformElement, other.BoneTransformElement)) return false;
      if (!object.Equals(ColorElement, other.ColorElement)) return false;
      if (!object.Equals(BlendShapeTransformElement, other.BlendShapeTransformElement)) return false;
      if (!object.Equals(ImageElement, other.ImageElement)) return false;
      if (!object.Equals(BoolElement, other.BoolElement)) return false;
      if (!object.Equals(FloatElement, other.FloatElement)) return false;
      if (!object.Equals(TemplateElement, other.TemplateElement)) return false;
      if (BodyCase != other.BodyCase) return false;
      // Unknown fields count as well, so two messages with the same known fields but different
      // unrecognised data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each present value; empty strings and inactive cases add nothing,
      // matching what WriteTo leaves out.
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      if (TransferableId.Length != 0) hash ^= TransferableId.GetHashCode();
      if (bodyCase_ == BodyOneofCase.BoneTransformElement) hash ^= BoneTransformElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.ColorElement) hash ^= ColorElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.BlendShapeTransformElement) hash ^= BlendShapeTransformElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.ImageElement) hash ^= ImageElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.BoolElement) hash ^= BoolElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.FloatElement) hash ^= FloatElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.TemplateElement) hash ^= TemplateElement.GetHashCode();
      // Mixes in the case number, for example 9 for a template body, so the hash also reflects
      // which case is active.
      hash ^= (int) bodyCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text, which the DebuggerDisplay attribute on the class shows in the
      // debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field number order. Each tag is (field number << 3) | 2 for
      // length-delimited data: key is (1 << 3) | 2 = 10, and template_element is (9 << 3) | 2 =
      // 74. An empty string is the default value and is not written.
      if (Key.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (TransferableId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TransferableId);
      }
      // bodyCase_ holds one value, so at most one of these seven blocks writes anything;
      // WriteMessage puts the element's length before its bytes.
      if (bodyCase_ == BodyOneofCase.BoneTransformElement) {
        output.WriteRawTag(26);
        output.WriteMessage(BoneTransformElement);
      }
      if (bodyCase_ == BodyOneofCase.ColorElement) {
        output.WriteRawTag(34);
        output.WriteMessage(ColorElement);
      }
      if (bodyCase_ == BodyOneofCase.BlendShapeTransformElement) {
        output.WriteRawTag(42);
        output.WriteMessage(BlendShapeTransformElement);
      }
      if (bodyCase_ == BodyOneofCase.ImageElement) {
        output.WriteRawTag(50);
        output.WriteMessage(ImageElement);
      }
      if (bodyCase_ == BodyOneofCase.BoolElement) {
        output.WriteRawTag(58);
        output.WriteMessage(BoolElement);
      }
      if (bodyCase_ == BodyOneofCase.FloatElement) {
        output.WriteRawTag(66);
        output.WriteMessage(FloatElement);
      }
      if (bodyCase_ == BodyOneofCase.TemplateElement) {
        output.WriteRawTag(74);
        output.WriteMessage(TemplateElement);
      }
      // Unrecognised fields read earlier are appended after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly the bytes WriteTo writes. Every tag used here is below 128, so each
      // takes one byte, which is the 1 added before each size; a key of "ab" costs 1 tag byte + 1
      // length byte + 2 = 4.
      int size = 0;
      if (Key.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (TransferableId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransferableId);
      }
      // ComputeMessageSize includes the length prefix, just as WriteMessage writes one.
      if (bodyCase_ == BodyOneofCase.BoneTransformElement) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BoneTransformElement);
      }
      if (bodyCase_ == BodyOneofCase.ColorElement) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ColorElement);
      }
      if (bodyCase_ == BodyOneofCase.BlendShapeTransformElement) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BlendShapeTransformElement);
      }
      if (bodyCase_ == BodyOneofCase.ImageElement) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ImageElement);
      }
      if (bodyCase_ == BodyOneofCase.BoolElement) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BoolElement);
      }
      if (bodyCase_ == BodyOneofCase.FloatElement) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FloatElement);
      }
      if (bodyCase_ == BodyOneofCase.TemplateElement) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TemplateElement);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableElement other) {
      // A null argument leaves this message unchanged. Past this point, nonempty strings overwrite
      // this message's values and empty ones leave them as they are.
      if (other == null) {
        return;
      }
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      if (other.TransferableId.Length != 0) {
        TransferableId = other.TransferableId;
      }
      // If other has the same case as this message, its body is merged into the existing body
      // object in place. Otherwise the getter here returns null, so a new element is assigned
      // first, which switches the case and drops the old body. For example, this holds a bool body
      // and other a float body; afterwards this holds only a float body merged from other's.
      switch (other.BodyCase) {
        case BodyOneofCase.BoneTransformElement:
          if (BoneTransformElement == null) {
            BoneTransformElement = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement();
          }
          BoneTransformElement.MergeFrom(other.BoneTransformElement);
          break;
        case BodyOneofCase.ColorElement:
          if (ColorElement == null) {
            ColorElement = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement();
          }
          ColorElement.MergeFrom(other.ColorElement);
          break;
        case BodyOneofCase.BlendShapeTransformElement:
          if (BlendShapeTransformElement == null) {
            BlendShapeTransformElement = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement();
          }
          BlendShapeTransformElement.MergeFrom(other.BlendShapeTransformElement);
          break;
        case BodyOneofCase.ImageElement:
          if (ImageElement == null) {
            ImageElement = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement();
          }
          ImageElement.MergeFrom(other.ImageElement);
          break;
        case BodyOneofCase.BoolElement:
          if (BoolElement == null) {
            BoolElement = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement();
          }
          BoolElement.MergeFrom(other.BoolElement);
          break;
        case BodyOneofCase.FloatElement:
          if (FloatElement == null) {
            FloatElement = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement();
          }
          FloatElement.MergeFrom(other.FloatElement);
          break;
        case BodyOneofCase.TemplateElement:
          if (TemplateElement == null) {
            TemplateElement = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement();
          }
          TemplateElement.MergeFrom(other.TemplateElement);
          break;
      }

      // Combines both unknown field sets into the one kept by this message.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0, at the end of the input or of the enclosing
      // length-limited message.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 closes a group, so control goes back to whoever is reading the enclosing
      // group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag, including a field this schema does not know, is kept in
            // _unknownFields rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A later key in the same input overwrites an earlier one.
            Key = input.ReadString();
            break;
          }
          case 18: {
            TransferableId = input.ReadString();
            break;
          }
          // A fresh element is seeded from the existing body only when the same case is active, so
          // a body field repeated in the input merges into the earlier value, while a different
          // body case read later replaces it. Assigning subBuilder at the end sets the case.
          case 26: {
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement();
            if (bodyCase_ == BodyOneofCase.BoneTransformElement) {
              subBuilder.MergeFrom(BoneTransformElement);
            }
            input.ReadMessage(subBuilder);
            BoneTransformElement = subBuilder;
            break;
          }
          case 34: {
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement();
            if (bodyCase_ == BodyOneofCase.ColorElement) {
              subBuilder.MergeFrom(ColorElement);
            }
            input.ReadMessage(subBuilder);
            ColorElement = subBuilder;
            break;
          }
          case 42: {
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement();
            if (bodyCase_ == BodyOneofCase.BlendShapeTransformElement) {
              subBuilder.MergeFrom(BlendShapeTransformElement);
            }
            input.ReadMessage(subBuilder);
            BlendShapeTransformElement = subBuilder;
            break;
          }
          case 50: {
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement();
            if (bodyCase_ == BodyOneofCase.ImageElement) {
              subBuilder.MergeFrom(ImageElement);
            }
            input.ReadMessage(subBuilder);
            ImageElement = subBuilder;
            break;
          }
          case 58: {
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement();
            if (bodyCase_ == BodyOneofCase.BoolElement) {
              subBuilder.MergeFrom(BoolElement);
            }
            input.ReadMessage(subBuilder);
            BoolElement = subBuilder;
            break;
          }
          case 66: {
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement();
            if (bodyCase_ == BodyOneofCase.FloatElement) {
              subBuilder.MergeFrom(FloatElement);
            }
            input.ReadMessage(subBuilder);
            FloatElement = subBuilder;
            break;
          }
          // Same pattern for the template body; across all seven body fields, the last one read
          // decides BodyCase.
          case 74: {
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement();
            if (bodyCase_ == BodyOneofCase.TemplateElement) {
              subBuilder.MergeFrom(TemplateElement);
            }
            input.ReadMessage(subBuilder);
            TemplateElement = subBuilder;
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
