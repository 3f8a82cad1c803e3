/*
 * Defines a message wrapping a single optional BrushHair sub-message as field 1, and handles its
 * wire-format reading and writing, merging, deep copying and equality. The static reflection class
 * builds the descriptor from embedded bytes that import the BrushHair file, and the message's
 * Descriptor takes its only message type. The hair counts as present exactly when hair_ is
 * non-null, and every method below tests presence that way.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/brush/unpaired_brush_hair_grouplet.proto</summary>
  public static class UnpairedBrushHairGroupletReflection {
    #region Descriptor
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Touching BrushHairReflection.Descriptor runs that class's setup first, so the dependency
    /// exists before linking.
    /// </summary>
    static UnpairedBrushHairGroupletReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkBzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVzaC91bnBhaXJlZF9icnVz",
            "aF9oYWlyX2dyb3VwbGV0LnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxou",
            "c3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvYnJ1c2gvYnJ1c2hfaGFpci5wcm90",
            "byJKChlVbnBhaXJlZEJydXNoSGFpckdyb3VwbGV0Ei0KBGhhaXIYASABKAsy",
            "Hy52cm9pZF9jb3JlLnNwZWNpZmljcy5CcnVzaEhhaXJCH6oCHFZSb2lkQ29y",
            "ZS5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.BrushHairReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet), global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet.Parser, new[]{ "Hair" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class UnpairedBrushHairGrouplet : pb::IMessage<UnpairedBrushHairGrouplet> {
    private static readonly pb::MessageParser<UnpairedBrushHairGrouplet> _parser = new pb::MessageParser<UnpairedBrushHairGrouplet>(() => new UnpairedBrushHairGrouplet());
    /// <summary>
    /// Keeps fields with unrecognised tags so they survive Clone, MergeFrom and WriteTo.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UnpairedBrushHairGrouplet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.UnpairedBrushHairGroupletReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnpairedBrushHairGrouplet() {
    }

    /// <summary>
    /// Clones the hair so the copy owns its own BrushHair; a null hair stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnpairedBrushHairGrouplet(UnpairedBrushHairGrouplet other) : this() {
      hair_ = other.hair_ != null ? other.hair_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnpairedBrushHairGrouplet Clone() {
      return new UnpairedBrushHairGrouplet(this);
    }

    /// <summary>Field number for the "hair" field.</summary>
    public const int HairFieldNumber = 1;
    /// <summary>
    /// Setting null removes the hair from output and from the hash.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.BrushHair hair_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.BrushHair Hair {
      get { return hair_; }
      set {
        hair_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UnpairedBrushHairGrouplet);
    }

    /// <summary>
    /// object.Equals treats two null hairs as equal, so two empty messages compare equal if their
    /// unknown fields match.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UnpairedBrushHairGrouplet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Hair, other.Hair)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 so an empty message still has a fixed hash, then XORs in the hair and
    /// unknown-field hashes when present.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (hair_ != null) hash ^= Hair.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2). An empty but non-null hair is still
    /// written as the tag and a zero length.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (hair_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Hair);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must match WriteTo: 1 tag byte plus the hair's length-prefixed size, plus any unknown
    /// fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (hair_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Hair);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Null other is ignored. Other's hair is merged into this message's hair, created empty if
    /// needed, instead of replacing it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UnpairedBrushHairGrouplet other) {
      if (other == null) {
        return;
      }
      if (other.hair_ != null) {
        if (hair_ == null) {
          hair_ = new global::CyveZo.Protobuf.Specifics.BrushHair();
        }
        Hair.MergeFrom(other.Hair);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until ReadTag returns 0. A repeated tag 10 merges into the same hair, and any other
    /// tag is stored in _unknownFields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (hair_ == null) {
              hair_ = new global::CyveZo.Protobuf.Specifics.BrushHair();
            }
            input.ReadMessage(hair_);
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
