/*
 * Defines a message holding two optional BrushHair sub-messages, hair_0 and hair_1, as fields 1
 * and 2, and handles its wire-format reading and writing, merging, deep copying and equality. The
 * static reflection class builds the descriptor from embedded bytes, with the BrushHair file's
 * descriptor as its only dependency, and the message's Descriptor takes its single message type.
 * Each field counts as present exactly when its backing reference is non-null, and every method
 * below tests presence that way.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/brush/paired_brush_hair_grouplet.proto</summary>
  public static class PairedBrushHairGroupletReflection {
    #region Descriptor
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Reading BrushHairReflection.Descriptor first makes sure the imported descriptor exists
    /// before this one is linked to it.
    /// </summary>
    static PairedBrushHairGroupletReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cj5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVzaC9wYWlyZWRfYnJ1c2hf",
            "aGFpcl9ncm91cGxldC5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaLnNw",
            "ZWNpZmljcy9hZGRpdGlvbi9oYWlyL2JydXNoL2JydXNoX2hhaXIucHJvdG8i",
            "ewoXUGFpcmVkQnJ1c2hIYWlyR3JvdXBsZXQSLwoGaGFpcl8wGAEgASgLMh8u",
            "dnJvaWRfY29yZS5zcGVjaWZpY3MuQnJ1c2hIYWlyEi8KBmhhaXJfMRgCIAEo",
            "CzIfLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkJydXNoSGFpckIfqgIcVlJvaWRD",
            "b3JlLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.BrushHairReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet), global::CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet.Parser, new[]{ "Hair0", "Hair1" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class PairedBrushHairGrouplet : pb::IMessage<PairedBrushHairGrouplet> {
    private static readonly pb::MessageParser<PairedBrushHairGrouplet> _parser = new pb::MessageParser<PairedBrushHairGrouplet>(() => new PairedBrushHairGrouplet());
    /// <summary>
    /// Keeps wire fields with unrecognised tags so that Clone, MergeFrom and WriteTo carry them
    /// along.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PairedBrushHairGrouplet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.PairedBrushHairGroupletReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PairedBrushHairGrouplet() {
    }

    /// <summary>
    /// Clones both hairs, so editing the copy's BrushHair objects leaves the original untouched;
    /// null stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PairedBrushHairGrouplet(PairedBrushHairGrouplet other) : this() {
      hair0_ = other.hair0_ != null ? other.hair0_.Clone() : null;
      hair1_ = other.hair1_ != null ? other.hair1_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PairedBrushHairGrouplet Clone() {
      return new PairedBrushHairGrouplet(this);
    }

    /// <summary>Field number for the "hair_0" field.</summary>
    public const int Hair0FieldNumber = 1;
    private global::CyveZo.Protobuf.Specifics.BrushHair hair0_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.BrushHair Hair0 {
      get { return hair0_; }
      set {
        hair0_ = value;
      }
    }

    /// <summary>Field number for the "hair_1" field.</summary>
    public const int Hair1FieldNumber = 2;
    private global::CyveZo.Protobuf.Specifics.BrushHair hair1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.BrushHair Hair1 {
      get { return hair1_; }
      set {
        hair1_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PairedBrushHairGrouplet);
    }

    /// <summary>
    /// Compares Hair0 with Hair0 and Hair1 with Hair1, so a message with the two hairs swapped is
    /// not equal unless both hairs are equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PairedBrushHairGrouplet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Hair0, other.Hair0)) return false;
      if (!object.Equals(Hair1, other.Hair1)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Because XOR is symmetric, swapping hair0 and hair1 gives the same hash even though Equals
    /// returns false. That is allowed, since equal hashes do not imply equality.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (hair0_ != null) hash ^= Hair0.GetHashCode();
      if (hair1_ != null) hash ^= Hair1.GetHashCode();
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
    /// Tag 10 is field 1 and tag 18 is field 2, both length-delimited (field &lt;&lt; 3 | 2). A
    /// non-null but empty hair is still written as its tag plus a zero length.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (hair0_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Hair0);
      }
      if (hair1_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Hair1);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Mirrors WriteTo: one tag byte per present hair, plus the message size that
    /// ComputeMessageSize returns with its length prefix included.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (hair0_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Hair0);
      }
      if (hair1_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Hair1);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Null other is a no-op. Each hair present in other is merged into this message's hair,
    /// created empty if missing, so fields already set here and absent in other survive.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PairedBrushHairGrouplet other) {
      if (other == null) {
        return;
      }
      if (other.hair0_ != null) {
        if (hair0_ == null) {
          hair0_ = new global::CyveZo.Protobuf.Specifics.BrushHair();
        }
        Hair0.MergeFrom(other.Hair0);
      }
      if (other.hair1_ != null) {
        if (hair1_ == null) {
          hair1_ = new global::CyveZo.Protobuf.Specifics.BrushHair();
        }
        Hair1.MergeFrom(other.Hair1);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Loops until ReadTag returns 0 at end of input. A hair that appears twice on the wire is
    /// merged into the same instance rather than replaced, and unrecognised tags are kept in
    /// _unknownFields.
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
            if (hair0_ == null) {
              hair0_ = new global::CyveZo.Protobuf.Specifics.BrushHair();
            }
            input.ReadMessage(hair0_);
            break;
          }
          case 18: {
            if (hair1_ == null) {
              hair1_ = new global::CyveZo.Protobuf.Specifics.BrushHair();
            }
            input.ReadMessage(hair1_);
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
