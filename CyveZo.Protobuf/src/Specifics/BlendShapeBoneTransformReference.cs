/*
 * Defines three protocol buffer message types for blend shape references: an element that pairs a
 * bone transform parameter name with a float multiplier, a list of such elements, and a top-level
 * reference that carries a string key plus a oneof body holding either a BlendShapeValueReference
 * or that element list. Each type writes itself with WriteTo, sizes itself with CalculateSize, and
 * reads with MergeFrom(CodedInputStream), and all three methods use the same wire tags so that
 * writing and parsing agree. Fields at their default value are skipped on write. Tags the code
 * does not handle are kept in _unknownFields and written back out. Descriptors are taken from
 * BlendShapeReferenceReflection by position, and each static Parser creates an empty instance and
 * merges the input into it.
 */
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;

namespace CyveZo.Protobuf.Specifics {
  /// <summary>
  /// An element that pairs a parameter name with a float multiplier, and the entry type of the list
  /// in BlendShapeBoneTransformReference.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public sealed class BlendShapeBoneTransformReferenceElement : pb::IMessage<BlendShapeBoneTransformReferenceElement>
      , global::System.IEquatable<BlendShapeBoneTransformReferenceElement>, pb::IDeepCloneable<BlendShapeBoneTransformReferenceElement> {
    /// <summary>
    /// Holds fields read from the wire whose tags this message does not handle. It stays null until
    /// such a field appears, so the hash, write and size methods check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<BlendShapeBoneTransformReferenceElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 into the message types of the file descriptor; it must match this message's
      // position there, or reflection-based code such as the JSON formatter would see the wrong
      // field layout.
      get { return global::CyveZo.Protobuf.Specifics.BlendShapeReferenceReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeBoneTransformReferenceElement() {
    }

    /// <summary>
    /// Copy constructor behind Clone: the string and float fields are immutable values, so plain
    /// assignment is enough, and the unknown field set is cloned so the copy does not share it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeBoneTransformReferenceElement(BlendShapeBoneTransformReferenceElement other) : this() {
      boneTransformParameterName_ = other.boneTransformParameterName_;
      multiplier_ = other.multiplier_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeBoneTransformReferenceElement Clone() {
      return new BlendShapeBoneTransformReferenceElement(this);
    }

    /// <summary>Field number for the "bone_transform_parameter_name" field.</summary>
    public const int BoneTransformParameterNameFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, never null; the write, size, hash and merge paths treat length
    /// zero as unset.
    /// </summary>
    private string boneTransformParameterName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string BoneTransformParameterName {
      get { return boneTransformParameterName_; }
      set {
        // Null is rejected with an ArgumentNullException, which keeps the Length checks elsewhere
        // from ever meeting null.
        boneTransformParameterName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "multiplier" field.</summary>
    public const int MultiplierFieldNumber = 2;
    /// <summary>
    /// Zero is the default and counts as unset, so it is left out of the hash, the output and
    /// merges.
    /// </summary>
    private float multiplier_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Multiplier {
      get { return multiplier_; }
      set {
        multiplier_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeBoneTransformReferenceElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(BlendShapeBoneTransformReferenceElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BoneTransformParameterName != other.BoneTransformParameterName) return false;
      // Floats are compared by their bit patterns, so two NaN values with the same bits are equal
      // while 0.0 and -0.0 are not, unlike with the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Multiplier, other.Multiplier)) return false;
      // Unknown fields count too, so elements with the same name and multiplier but different
      // unread data are not equal; the static Equals treats two null sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an element with nothing set hashes to
      // 1. Default fields add nothing on either side, which keeps equal messages at equal hashes.
      int hash = 1;
      if (BoneTransformParameterName.Length != 0) hash ^= BoneTransformParameterName.GetHashCode();
      // A multiplier of -0.0 compares equal to 0F here, so it is not hashed; Equals still tells it
      // apart from 0.0, which only makes the two share a hash.
      if (Multiplier != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Multiplier);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // The name is written only when non-empty, under tag 10: field number 1 shifted left three
      // bits, combined with wire type 2 for length-delimited data, gives (1 << 3) | 2 = 10.
      if (BoneTransformParameterName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(BoneTransformParameterName);
      }
      // Tag 21 is field 2 with wire type 5, a fixed 32-bit value: (2 << 3) | 5 = 21. Any
      // multiplier equal to 0F, negative zero included, is left out and so reads back as 0.0.
      if (Multiplier != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Multiplier);
      }
      // Unknown fields are written after the known ones, so data this type did not understand
      // survives a read and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (BoneTransformParameterName.Length != 0) {
        // One byte for tag 10 plus what ComputeStringSize returns, which is the length prefix and
        // the UTF-8 bytes; for example "jaw" gives 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BoneTransformParameterName);
      }
      if (Multiplier != 0F) {
        // One tag byte plus four bytes of fixed-width float whatever the value, so a multiplier of
        // 0.5 adds 5 bytes.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(BlendShapeBoneTransformReferenceElement other) {
      if (other == null) {
        return;
      }
      // A null other is ignored. Only non-default values in other overwrite this element, so
      // merging an element with an empty name keeps this element's name.
      if (other.BoneTransformParameterName.Length != 0) {
        BoneTransformParameterName = other.BoneTransformParameterName;
      }
      if (other.Multiplier != 0F) {
        Multiplier = other.Multiplier;
      }
      // The unknown fields of both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-delimited message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag other than 10 and 21, including field 1 or 2 sent with a different wire type,
          // is stored as an unknown field instead of being rejected.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // When a field occurs more than once, each occurrence overwrites the last, so the final
          // value in the input wins; the same holds for tag 21.
          case 10: {
            BoneTransformParameterName = input.ReadString();
            break;
          }
          case 21: {
            Multiplier = input.ReadFloat();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Created once per type; the factory lambda gives each parse its own new instance.
    /// </summary>
    private static readonly pb::MessageParser<BlendShapeBoneTransformReferenceElement> _parser = new pb::MessageParser<BlendShapeBoneTransformReferenceElement>(() => new BlendShapeBoneTransformReferenceElement());
  }

  /// <summary>
  /// ボーントランスフォーム参照
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public sealed class BlendShapeBoneTransformReference : pb::IMessage<BlendShapeBoneTransformReference>
      , global::System.IEquatable<BlendShapeBoneTransformReference>, pb::IDeepCloneable<BlendShapeBoneTransformReference> {
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<BlendShapeBoneTransformReference> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 in the same descriptor list, and it must keep matching this message's position
      // there.
      get { return global::CyveZo.Protobuf.Specifics.BlendShapeReferenceReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeBoneTransformReference() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeBoneTransformReference(BlendShapeBoneTransformReference other) : this() {
      // The element list is cloned rather than shared; RepeatedField.Clone also clones each
      // message element, so editing the copy's elements leaves this instance unchanged.
      elements_ = other.elements_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeBoneTransformReference Clone() {
      return new BlendShapeBoneTransformReference(this);
    }

    /// <summary>Field number for the "elements" field.</summary>
    public const int ElementsFieldNumber = 1;
    /// <summary>
    /// Codec for field 1 under tag 10: each element is written as its own length-delimited message
    /// and read back through the element Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReferenceElement> _repeated_elements_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReferenceElement.Parser);
    /// <summary>
    /// Readonly and never null. Elements has no setter, so callers change the contents but cannot
    /// replace the list or set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReferenceElement> elements_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReferenceElement>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReferenceElement> Elements {
      get { return elements_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeBoneTransformReference);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(BlendShapeBoneTransformReference other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the counts and then each pair of elements in order with
      // the element Equals, so the same elements in a different order are not equal.
      if(!elements_.Equals(other.elements_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Unlike the scalar fields in the element, the list hash is mixed in even when the list is
      // empty.
      hash ^= elements_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each element as tag 10, its length and its bytes. An empty list writes nothing, so
      // an empty message with no unknown fields serializes to zero bytes.
      elements_.WriteTo(output, _repeated_elements_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Each element costs one tag byte, a length prefix and its own CalculateSize; one element of
      // 5 bytes adds 1 + 1 + 5 = 7.
      size += elements_.CalculateSize(_repeated_elements_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(BlendShapeBoneTransformReference other) {
      if (other == null) {
        return;
      }
      // Repeated fields merge by appending: the other message's elements go after this one's, so
      // merging a list of 2 into a list of 3 gives 5, with no de-duplication.
      elements_.Add(other.elements_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each occurrence of tag 10 appends one parsed element, so elements spread through the
            // input are gathered in the order they appear.
            elements_.AddEntriesFrom(input, _repeated_elements_codec);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<BlendShapeBoneTransformReference> _parser = new pb::MessageParser<BlendShapeBoneTransformReference>(() => new BlendShapeBoneTransformReference());
  }

  /// <summary>
  /// ブレンドシェイプ参照
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public sealed class BlendShapeReference : pb::IMessage<BlendShapeReference>
      , global::System.IEquatable<BlendShapeReference>, pb::IDeepCloneable<BlendShapeReference> {
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<BlendShapeReference> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.BlendShapeReferenceReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeReference() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeReference(BlendShapeReference other) : this() {
      // The key is copied as is. Only the active oneof member is cloned, and assigning the clone
      // through its setter also sets the matching case; a None case leaves the body null.
      blendShapeCompatKey_ = other.blendShapeCompatKey_;
      switch (other.BodyCase) {
        case BodyOneofCase.ValueReference:
          ValueReference = other.ValueReference.Clone();
          break;
        case BodyOneofCase.BoneTransformReference:
          BoneTransformReference = other.BoneTransformReference.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BlendShapeReference Clone() {
      return new BlendShapeReference(this);
    }

    /// <summary>Field number for the "blend_shape_compat_key" field.</summary>
    public const int BlendShapeCompatKeyFieldNumber = 1;
    /// <summary>
    /// Same empty-string default and null rejection as the element's name.
    /// </summary>
    private string blendShapeCompatKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string BlendShapeCompatKey {
      get { return blendShapeCompatKey_; }
      set {
        blendShapeCompatKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "value_reference" field.</summary>
    public const int ValueReferenceFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::CyveZo.Protobuf.Specifics.BlendShapeValueReference ValueReference {
      // Returns the body only while the case is ValueReference; when the other case is active it
      // returns null rather than throwing.
      get { return bodyCase_ == BodyOneofCase.ValueReference ? (global::CyveZo.Protobuf.Specifics.BlendShapeValueReference) body_ : null; }
      set {
        // Setting a value replaces whatever body was there, including a BoneTransformReference,
        // and setting null clears the oneof to None.
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.ValueReference;
      }
    }

    /// <summary>Field number for the "bone_transform_reference" field.</summary>
    public const int BoneTransformReferenceFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReference BoneTransformReference {
      get { return bodyCase_ == BodyOneofCase.BoneTransformReference ? (global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReference) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.BoneTransformReference;
      }
    }

    /// <summary>
    /// The single storage slot for whichever oneof member is active. bodyCase_ tells how to read
    /// it, so the two are changed together, as the setters and ClearBody do.
    /// </summary>
    private object body_;
    /// <summary>Enum of possible cases for the "Body" oneof.</summary>
    public enum BodyOneofCase {
      None = 0,
      /// <summary>
      /// The case values equal the field numbers 2 and 3 of the two members, and the hash mixes
      /// these numbers in.
      /// </summary>
      ValueReference = 2,
      BoneTransformReference = 3,
    }
    private BodyOneofCase bodyCase_ = BodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public BodyOneofCase BodyCase {
      get { return bodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void ClearBody() {
      // Resets the case and the storage together; clearing only one would put the getters and the
      // stored object out of step.
      bodyCase_ = BodyOneofCase.None;
      body_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeReference);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(BlendShapeReference other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BlendShapeCompatKey != other.BlendShapeCompatKey) return false;
      // Inactive members read as null, so a message holding a ValueReference never equals one
      // holding a BoneTransformReference, and two messages with no body pass both checks.
      if (!object.Equals(ValueReference, other.ValueReference)) return false;
      if (!object.Equals(BoneTransformReference, other.BoneTransformReference)) return false;
      if (BodyCase != other.BodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (BlendShapeCompatKey.Length != 0) hash ^= BlendShapeCompatKey.GetHashCode();
      // Only the active member is hashed. The case number is also XORed in, so an empty
      // ValueReference body and an empty list body can still hash apart.
      if (bodyCase_ == BodyOneofCase.ValueReference) hash ^= ValueReference.GetHashCode();
      if (bodyCase_ == BodyOneofCase.BoneTransformReference) hash ^= BoneTransformReference.GetHashCode();
      hash ^= (int) bodyCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (BlendShapeCompatKey.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(BlendShapeCompatKey);
      }
      // At most one branch runs because bodyCase_ has a single value: tag 18 is field 2 and tag 26
      // is field 3, both length-delimited. An active member is written even when empty, as its tag
      // and a zero length, which keeps the chosen case on the wire.
      if (bodyCase_ == BodyOneofCase.ValueReference) {
        output.WriteRawTag(18);
        output.WriteMessage(ValueReference);
      }
      if (bodyCase_ == BodyOneofCase.BoneTransformReference) {
        output.WriteRawTag(26);
        output.WriteMessage(BoneTransformReference);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (BlendShapeCompatKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BlendShapeCompatKey);
      }
      if (bodyCase_ == BodyOneofCase.ValueReference) {
        // One tag byte plus the length prefix and the body's size from ComputeMessageSize, so an
        // empty body still costs 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ValueReference);
      }
      if (bodyCase_ == BodyOneofCase.BoneTransformReference) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BoneTransformReference);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(BlendShapeReference other) {
      if (other == null) {
        return;
      }
      // A non-empty key in other replaces this key; an empty one leaves this key unchanged.
      if (other.BlendShapeCompatKey.Length != 0) {
        BlendShapeCompatKey = other.BlendShapeCompatKey;
      }
      switch (other.BodyCase) {
        case BodyOneofCase.ValueReference: {
          // If this message holds the other case or none, the getter returns null and a fresh body
          // is assigned, which also drops any BoneTransformReference held before. If it already
          // holds a ValueReference, the two are merged field by field.
          if (ValueReference == null) {
            ValueReference = new global::CyveZo.Protobuf.Specifics.BlendShapeValueReference();
          }
          ValueReference.MergeFrom(other.ValueReference);
          break;
        }
        case BodyOneofCase.BoneTransformReference: {
          if (BoneTransformReference == null) {
            // Same rule for the list body: a list already held gets the other's elements appended,
            // and anything else is replaced.
            BoneTransformReference = new global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReference();
          }
          BoneTransformReference.MergeFrom(other.BoneTransformReference);
          break;
        }
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            BlendShapeCompatKey = input.ReadString();
            break;
          }
          case 18: {
            // A fresh instance is filled rather than merging in place. It starts as a copy of the
            // current body only when this case is already active, so two occurrences of field 2
            // merge, while a field 2 that follows a field 3 replaces the list body.
            global::CyveZo.Protobuf.Specifics.BlendShapeValueReference subBuilder = new global::CyveZo.Protobuf.Specifics.BlendShapeValueReference();
            if (bodyCase_ == BodyOneofCase.ValueReference) {
              subBuilder.MergeFrom(ValueReference);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter switches bodyCase_, so the last oneof field seen in the
            // input decides the case.
            ValueReference = subBuilder;
            break;
          }
          case 26: {
            global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReference subBuilder = new global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReference();
            // Same handling for field 3: repeated occurrences merge, and each occurrence's
            // elements are appended in order.
            if (bodyCase_ == BodyOneofCase.BoneTransformReference) {
              subBuilder.MergeFrom(BoneTransformReference);
            }
            input.ReadMessage(subBuilder);
            BoneTransformReference = subBuilder;
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<BlendShapeReference> _parser = new pb::MessageParser<BlendShapeReference>(() => new BlendShapeReference());
  }

  #endregion
}
