/*
 * Registers reflection data for two messages, SpringBoneParameters and SpringBoneParameterSet, and
 * implements SpringBoneParameterSet, which carries one float, amplitude. The static constructor
 * builds the file descriptor once on first use. SpringBoneParameterSet's Descriptor reads index 1
 * of MessageTypes, matching its second place in the registration array. A zero amplitude counts as
 * unset: WriteTo and CalculateSize both omit it, and merging from another message never copies it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/global/spring_bone_parameters.proto</summary>
  public static partial class SpringBoneParametersReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/global/spring_bone_parameters.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SpringBoneParametersReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci1zcGVjaWZpY3MvZ2xvYmFsL3NwcmluZ19ib25lX3BhcmFtZXRlcnMucHJv",
            "dG8SFHZyb2lkX2NvcmUuc3BlY2lmaWNzIscBChRTcHJpbmdCb25lUGFyYW1l",
            "dGVycxIXCg9lcnJvcl9yZWR1Y3Rpb24YASABKAgSTAoWY2xvdGhpbmdfcGFy",
            "YW1ldGVyX3NldBgCIAEoCzIsLnZyb2lkX2NvcmUuc3BlY2lmaWNzLlNwcmlu",
            "Z0JvbmVQYXJhbWV0ZXJTZXQSSAoSYm9keV9wYXJhbWV0ZXJfc2V0GAMgASgL",
            "MiwudnJvaWRfY29yZS5zcGVjaWZpY3MuU3ByaW5nQm9uZVBhcmFtZXRlclNl",
            "dCIrChZTcHJpbmdCb25lUGFyYW1ldGVyU2V0EhEKCWFtcGxpdHVkZRgBIAEo",
            "AkIcqgIZQ3l2ZVpvLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Two type infos in message order. The first binds SpringBoneParameters and its three
      // properties; the second binds SpringBoneParameterSet and Amplitude.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SpringBoneParameters), global::CyveZo.Protobuf.Specifics.SpringBoneParameters.Parser, new[]{ "ErrorReduction", "ClothingParameterSet", "BodyParameterSet" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SpringBoneParameterSet), global::CyveZo.Protobuf.Specifics.SpringBoneParameterSet.Parser, new[]{ "Amplitude" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SpringBoneParameterSet : pb::IMessage<SpringBoneParameterSet>
  {
    private static readonly pb::MessageParser<SpringBoneParameterSet> _parser = new pb::MessageParser<SpringBoneParameterSet>(() => new SpringBoneParameterSet());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SpringBoneParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is the second registered type; index 0 belongs to SpringBoneParameters.
      get { return global::CyveZo.Protobuf.Specifics.SpringBoneParametersReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpringBoneParameterSet() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpringBoneParameterSet(SpringBoneParameterSet other) : this() {
      // A float copies by value, so the clone is fully independent apart from the cloned unknown
      // fields.
      amplitude_ = other.amplitude_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpringBoneParameterSet Clone() {
      return new SpringBoneParameterSet(this);
    }

    /// <summary>Field number for the "amplitude" field.</summary>
    public const int AmplitudeFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, the value the wire format leaves out.
    /// </summary>
    private float amplitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Amplitude {
      get { return amplitude_; }
      set {
        amplitude_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SpringBoneParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SpringBoneParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares raw bit patterns instead of using ==. As a result, a NaN equals a NaN with
      // identical bits, while 0.0 and -0.0 are unequal.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Amplitude, other.Amplitude)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash uses the same bitwise comparer as Equals, so equal messages hash alike.
      if (Amplitude != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Amplitude);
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
      if (Amplitude != 0F) {
        // Tag 13 is field 1 with wire type 5, (1 << 3) | 5: a fixed 4-byte little-endian float.
        output.WriteRawTag(13);
        output.WriteFloat(Amplitude);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Amplitude != 0F) {
        // One tag byte plus four fixed bytes, so a set amplitude always costs 5.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SpringBoneParameterSet other) {
      if (other == null) {
        return;
      }
      // A zero amplitude in the source leaves the target unchanged, so merging {0} into {2.5}
      // keeps 2.5.
      if (other.Amplitude != 0F) {
        Amplitude = other.Amplitude;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is an end-group marker; returning lets an enclosing group reader continue.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Only the fixed32 encoding of field 1 is matched; the same field number with another
          // wire type falls to the default branch and is stored as unknown.
          case 13: {
            // A repeated tag-13 record overwrites the previous value, so the last one wins.
            Amplitude = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
