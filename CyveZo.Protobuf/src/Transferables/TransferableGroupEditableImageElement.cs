/*
 * Defines two Google.Protobuf message classes: one holds a single image id string, and the other
 * pairs a string key with a body that holds at most one of five nested element messages, one of
 * which is the image message. Both classes follow the same cycle: MergeFrom(CodedInputStream)
 * reads tags to fill fields, CalculateSize and WriteTo serialize them, and Clone or
 * MergeFrom(other) copy or combine instances. Tags they do not recognize are collected in
 * _unknownFields, so WriteTo emits them again after the known fields. The content class keeps its
 * body in one shared object field plus a case marker, so setting one body property replaces any
 * other. Its descriptor is taken from the reflection class in the second file.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  #region Messages
  /// <summary>
  /// Message with one string field, number 1. An empty string is the default, and an empty id is
  /// never written, hashed or merged, so an empty id and an absent id serialize identically.
  /// </summary>
  public sealed class TransferableGroupEditableImageElement : pb::IMessage<TransferableGroupEditableImageElement> {
    /// <summary>
    /// Creates empty instances that the parser then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableImageElement> _parser = new pb::MessageParser<TransferableGroupEditableImageElement>(() => new TransferableGroupEditableImageElement());
    /// <summary>
    /// Stays null until an unhandled tag is read or merged in. Every member checks for null before
    /// using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "image_id" field.</summary>
    public const int ImageIdFieldNumber = 1;
    /// <summary>
    /// Starts as "" and the setter rejects null, so ImageId.Length is always readable in the
    /// members below.
    /// </summary>
    private string imageId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableImageElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes message index 0 of the descriptor in the image element reflection class, so that
      // index must match this message's position there.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableImageElement() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableImageElement(TransferableGroupEditableImageElement other) : this() {
      // Strings are immutable, so sharing the reference gives an independent copy.
      imageId_ = other.imageId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableImageElement Clone() {
      return new TransferableGroupEditableImageElement(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ImageId {
      get { return imageId_; }
      set {
        // CheckNotNull throws on null instead of storing it.
        imageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as TransferableGroupEditableImageElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableImageElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Uses ordinal string equality, so ids differing only in case are unequal.
      if (ImageId != other.ImageId) return false;
      // Static object.Equals treats two null unknown sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default part, so equal messages, which have the same id
      // and unknown set, hash the same.
      int hash = 1;
      if (ImageId.Length != 0) hash ^= ImageId.GetHashCode();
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
      // Skips the proto3 default, which is why an empty id never reaches the wire.
      if (ImageId.Length != 0) {
        // 10 is (1 << 3) | 2: field 1 with wire type 2, which is length-delimited. It fits in one
        // byte because the field number is below 16.
        output.WriteRawTag(10);
        output.WriteString(ImageId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ImageId.Length != 0) {
        // The leading 1 is the tag byte. For the id "abc", ComputeStringSize gives 1 length byte
        // plus 3 data bytes, so the total is 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ImageId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableImageElement other) {
      if (other == null) {
        return;
      }
      // Only a non-empty id overwrites, so merging a message with an empty id cannot clear this
      // one.
      if (other.ImageId.Length != 0) {
        ImageId = other.ImageId;
      }
      // Combines both unknown sets so that neither side's unrecognized data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 sent with another wire type, is stored as
            // unknown data rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            ImageId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Message with a string key in field 1 and a "body" oneof over fields 4 to 8, each holding a
  /// nested element message. At most one body is set at a time.
  /// </summary>
  public sealed class TransferableGroupEditableTemplateContentElement : pb::IMessage<TransferableGroupEditableTemplateContentElement> {
    private static readonly pb::MessageParser<TransferableGroupEditableTemplateContentElement> _parser = new pb::MessageParser<TransferableGroupEditableTemplateContentElement>(() => new TransferableGroupEditableTemplateContentElement());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    /// <summary>
    /// Same rules as imageId_: it starts as "", cannot be null, and an empty value is treated as
    /// absent.
    /// </summary>
    private string key_ = "";

    /// <summary>Field number for the "color_element" field.</summary>
    public const int ColorElementFieldNumber = 4;

    /// <summary>Field number for the "blend_shape_transform_element" field.</summary>
    public const int BlendShapeTransformElementFieldNumber = 5;

    /// <summary>Field number for the "image_element" field.</summary>
    public const int ImageElementFieldNumber = 6;

    /// <summary>Field number for the "bool_element" field.</summary>
    public const int BoolElementFieldNumber = 7;

    /// <summary>Field number for the "float_element" field.</summary>
    public const int FloatElementFieldNumber = 8;

    /// <summary>
    /// Holds the active body object. Its runtime type matches bodyCase_, and each getter casts it
    /// only after checking that case.
    /// </summary>
    private object body_;
    /// <summary>Enum of possible cases for the "body" oneof.</summary>
    public enum BodyOneofCase {
      /// <summary>
      /// Each case value equals its field number, and None is 0 for no body.
      /// </summary>
      None = 0,
      ColorElement = 4,
      BlendShapeTransformElement = 5,
      ImageElement = 6,
      BoolElement = 7,
      FloatElement = 8,
    }
    /// <summary>
    /// Must change together with body_. Only the five body setters and ClearBody write these two
    /// fields.
    /// </summary>
    private BodyOneofCase bodyCase_ = BodyOneofCase.None;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableTemplateContentElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first entry in the message list passed to
      // FileDescriptor.FromGeneratedCode in the reflection class, which is this type.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableTemplateContentElement() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableTemplateContentElement(TransferableGroupEditableTemplateContentElement other) : this() {
      key_ = other.key_;
      // Clones only the active body, so the copy gets its own element object instead of sharing
      // one. None copies nothing.
      switch (other.BodyCase) {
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
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableTemplateContentElement Clone() {
      return new TransferableGroupEditableTemplateContentElement(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement ColorElement {
      // Returns null whenever another case is active. Equals, GetHashCode and MergeFrom rely on
      // that.
      get { return bodyCase_ == BodyOneofCase.ColorElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement) body_ : null; }
      set {
        // Because body_ is shared, a non-null value replaces whichever body was set. Assigning
        // null sets None and drops the held body even if it was a different case; with
        // ImageElement set, ColorElement = null also clears the image.
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.ColorElement;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement BlendShapeTransformElement {
      get { return bodyCase_ == BodyOneofCase.BlendShapeTransformElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.BlendShapeTransformElement;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement ImageElement {
      get { return bodyCase_ == BodyOneofCase.ImageElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.ImageElement;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement BoolElement {
      get { return bodyCase_ == BodyOneofCase.BoolElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.BoolElement;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement FloatElement {
      get { return bodyCase_ == BodyOneofCase.FloatElement ? (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.FloatElement;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BodyOneofCase BodyCase {
      // Read this before a body getter to tell "no body" from "another body".
      get { return bodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBody() {
      // Resets both fields together so the case marker never points at a stale object.
      bodyCase_ = BodyOneofCase.None;
      body_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEditableTemplateContentElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableTemplateContentElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Key != other.Key) return false;
      // Inactive getters return null, so these checks compare only the active bodies.
      // object.Equals(null, null) is true.
      if (!object.Equals(ColorElement, other.ColorElement)) return false;
      if (!object.Equals(BlendShapeTransformElement, other.BlendShapeTransformElement)) return false;
      if (!object.Equals(ImageElement, other.ImageElement)) return false;
      if (!object.Equals(BoolElement, other.BoolElement)) return false;
      if (!object.Equals(FloatElement, other.FloatElement)) return false;
      // Compares the case explicitly as well.
      if (BodyCase != other.BodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      // Each getter runs only under its own case, so it is never null here.
      if (bodyCase_ == BodyOneofCase.ColorElement) hash ^= ColorElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.BlendShapeTransformElement) hash ^= BlendShapeTransformElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.ImageElement) hash ^= ImageElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.BoolElement) hash ^= BoolElement.GetHashCode();
      if (bodyCase_ == BodyOneofCase.FloatElement) hash ^= FloatElement.GetHashCode();
      // Mixes in the case number. A ColorElement body adds ^ 4, and no body adds ^ 0.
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
      // The key follows the same empty-skip rule as the id in the image message.
      if (Key.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (bodyCase_ == BodyOneofCase.ColorElement) {
        // 34 is (4 << 3) | 2. Fields 5 to 8 give 42, 50, 58 and 66 the same way. WriteMessage
        // writes a length prefix and then the nested message.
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
      // Unknown fields come after all known fields, whatever their original position.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Key.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (bodyCase_ == BodyOneofCase.ColorElement) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix and the nested
        // CalculateSize. An image body with id "abc" (size 5) costs 1 + 1 + 5 = 7.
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
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableTemplateContentElement other) {
      if (other == null) {
        return;
      }
      // A non-empty key overwrites, and an empty one leaves the current key unchanged.
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      // With the same case on both sides, the other body merges into the existing one. If this
      // holds a different case, its getter returns null, so a fresh element is assigned, which
      // replaces the old body before the merge.
      switch (other.BodyCase) {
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
      }

      // Unknown data from both messages is kept.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0, so a body field may appear many times or in any
      // order.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Key = input.ReadString();
            break;
          }
          case 34: {
            // The fresh builder is seeded with the current body only when the case matches, so
            // repeated occurrences of field 4 merge. A different body already set is discarded
            // when the setter switches the case.
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement();
            if (bodyCase_ == BodyOneofCase.ColorElement) {
              subBuilder.MergeFrom(ColorElement);
            }
            // Reads the length prefix and parses exactly that many bytes into subBuilder.
            input.ReadMessage(subBuilder);
            ColorElement = subBuilder;
            break;
          }
          case 42: {
            // Same seeding and replacement rule as field 4, for field 5.
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement();
            if (bodyCase_ == BodyOneofCase.BlendShapeTransformElement) {
              subBuilder.MergeFrom(BlendShapeTransformElement);
            }
            input.ReadMessage(subBuilder);
            BlendShapeTransformElement = subBuilder;
            break;
          }
          case 50: {
            // Same rule for field 6. The image body is itself parsed by its own
            // MergeFrom(CodedInputStream).
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement();
            if (bodyCase_ == BodyOneofCase.ImageElement) {
              subBuilder.MergeFrom(ImageElement);
            }
            input.ReadMessage(subBuilder);
            ImageElement = subBuilder;
            break;
          }
          case 58: {
            // Same rule for field 7.
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement();
            if (bodyCase_ == BodyOneofCase.BoolElement) {
              subBuilder.MergeFrom(BoolElement);
            }
            input.ReadMessage(subBuilder);
            BoolElement = subBuilder;
            break;
          }
          case 66: {
            // Same rule for field 8. Whichever body field is read last decides BodyCase.
            global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement subBuilder = new global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement();
            if (bodyCase_ == BodyOneofCase.FloatElement) {
              subBuilder.MergeFrom(FloatElement);
            }
            input.ReadMessage(subBuilder);
            FloatElement = subBuilder;
            break;
          }
        }
      }
    }
  }

  #endregion
}
