/*
 * Holds application state as a protobuf message with one nested Vrm0Export settings field and
 * converts it to and from the binary wire format. WriteTo and CalculateSize make the same presence
 * check, so the computed size matches the bytes written. MergeFrom(CodedInputStream) reads tags
 * until the input ends, filling the nested message and keeping unrecognized fields in
 * _unknownFields so they are written back out. The message descriptor comes from
 * AppStateReflection, and Clone and MergeFrom copy the nested message instead of sharing it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  #region Messages
  /// <summary>
  /// アプリの状態
  /// </summary>
  public sealed class AppState : pb::IMessage<AppState> {
    /// <summary>
    /// Fields read from the wire with tags this type does not recognize; null until the first one
    /// arrives, and written after the known fields by WriteTo.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Shared parser whose factory returns a fresh empty AppState, which the library then fills
    /// through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<AppState> _parser = new pb::MessageParser<AppState>(() => new AppState());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AppState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the first message type declared in the AppStateReflection file descriptor.
      get { return global::CyveZo.Protobuf.Specifics.AppStateReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AppState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AppState(AppState other) : this() {
      // The nested message is cloned so later edits to this copy never reach other; a null field
      // stays null.
      vrm0Export_ = other.vrm0Export_ != null ? other.vrm0Export_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AppState Clone() {
      return new AppState(this);
    }

    /// <summary>Field number for the "vrm0Export" field.</summary>
    public const int Vrm0ExportFieldNumber = 1;
    private global::CyveZo.Protobuf.Specifics.Vrm0Export vrm0Export_;
    /// <summary>
    /// VRMエクスポートのアプリ設定
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Vrm0Export Vrm0Export {
      get { return vrm0Export_; }
      set {
        vrm0Export_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AppState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AppState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Delegates to Vrm0Export.Equals, which compares each field by value; two null fields count
      // as equal.
      if (!object.Equals(Vrm0Export, other.Vrm0Export)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An unset nested message adds nothing, so a message with no fields and no unknown fields
      // hashes to 1.
      if (vrm0Export_ != null) hash ^= Vrm0Export.GetHashCode();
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
      if (vrm0Export_ != null) {
        // Tag 10 is field number 1 shifted left three bits (8) plus wire type 2, the
        // length-delimited type used for nested messages.
        output.WriteRawTag(10);
        output.WriteMessage(Vrm0Export);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (vrm0Export_ != null) {
        // One byte for tag 10, plus the nested message's length prefix and body as computed by
        // ComputeMessageSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Vrm0Export);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AppState other) {
      if (other == null) {
        return;
      }
      if (other.vrm0Export_ != null) {
        // Merging into a new empty instance instead of assigning other's object keeps the two
        // messages from sharing state, and any fields already set here that other leaves unset
        // survive.
        if (vrm0Export_ == null) {
          vrm0Export_ = new global::CyveZo.Protobuf.Specifics.Vrm0Export();
        }
        Vrm0Export.MergeFrom(other.Vrm0Export);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags, including field 1 sent with a different wire type, are stored
            // rather than dropped so a round trip keeps them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Repeated occurrences of field 1 merge into the same instance instead of replacing
            // it.
            if (vrm0Export_ == null) {
              vrm0Export_ = new global::CyveZo.Protobuf.Specifics.Vrm0Export();
            }
            input.ReadMessage(vrm0Export_);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
