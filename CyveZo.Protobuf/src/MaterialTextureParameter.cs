/*
 * Defines MaterialTextureParameter, a protobuf message with a string Key, two optional Vector2
 * messages for offset and scale, and a texture reference oneof. The oneof holds either a texture
 * asset id or a global resource id, never both. A reflection holder builds its descriptor against
 * the Vector2 file's descriptor. The oneof is stored as one object field plus a case enum, and
 * each id setter stores its string and records its case, so setting one id drops the other.
 * Copying, equality, hashing, writing, sizing and merging all read the case to decide which id is
 * present, and WriteTo, CalculateSize and the stream MergeFrom share one set of tags.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/material/material_texture_parameter.proto</summary>
  public static partial class MaterialTextureParameterReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/material/material_texture_parameter.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once on first use. Reading Vector2Reflection.Descriptor builds that dependency before
    /// this file links to it.
    /// </summary>
    static MaterialTextureParameterReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjBhc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfdGV4dHVyZV9wYXJhbWV0ZXIu",
            "cHJvdG8SCnZyb2lkX2NvcmUaGHByaW1pdGl2ZXMvdmVjdG9yMi5wcm90byLv",
            "AQoYTWF0ZXJpYWxUZXh0dXJlUGFyYW1ldGVyEgsKA2tleRgBIAEoCRIiChhk",
            "ZWZhdWx0X3RleHR1cmVfYXNzZXRfaWQYAiABKAlIABIkChpkZWZhdWx0X2ds",
            "b2JhbF9yZXNvdXJjZV9pZBgDIAEoCUgAEjMKFmRlZmF1bHRfdGV4dHVyZV9v",
            "ZmZzZXQYBCABKAsyEy52cm9pZF9jb3JlLlZlY3RvcjISMgoVZGVmYXVsdF90",
            "ZXh0dXJlX3NjYWxlGAUgASgLMhMudnJvaWRfY29yZS5WZWN0b3IyQhMKEXRl",
            "eHR1cmVfcmVmZXJlbmNlQhKqAg9DeXZlWm8uUHJvdG9idWZiBnByb3RvMw=="));
      // The second array names the single oneof, TextureReference, alongside the five property
      // names listed in field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector2Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.MaterialTextureParameter), global::CyveZo.Protobuf.MaterialTextureParameter.Parser, new[]{ "Key", "DefaultTextureAssetId", "DefaultGlobalResourceId", "DefaultTextureOffset", "DefaultTextureScale" }, new[]{ "TextureReference" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MaterialTextureParameter : pb::IMessage<MaterialTextureParameter>
  {
    /// <summary>
    /// Shared parser whose factory starts each parse from an empty instance with the oneof set to
    /// None.
    /// </summary>
    private static readonly pb::MessageParser<MaterialTextureParameter> _parser = new pb::MessageParser<MaterialTextureParameter>(() => new MaterialTextureParameter());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MaterialTextureParameter> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because this file declares one message.
      get { return global::CyveZo.Protobuf.MaterialTextureParameterReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialTextureParameter() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialTextureParameter(MaterialTextureParameter other) : this() {
      key_ = other.key_;
      // The Vector2 values are copied through their own Clone, and a null stays null.
      defaultTextureOffset_ = other.defaultTextureOffset_ != null ? other.defaultTextureOffset_.Clone() : null;
      defaultTextureScale_ = other.defaultTextureScale_ != null ? other.defaultTextureScale_.Clone() : null;
      // Only the active oneof member is copied, through its setter, which also sets the case. When
      // the source's case is None, both ids stay unset.
      switch (other.TextureReferenceCase) {
        case TextureReferenceOneofCase.DefaultTextureAssetId:
          DefaultTextureAssetId = other.DefaultTextureAssetId;
          break;
        case TextureReferenceOneofCase.DefaultGlobalResourceId:
          DefaultGlobalResourceId = other.DefaultGlobalResourceId;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialTextureParameter Clone() {
      return new MaterialTextureParameter(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "default_texture_asset_id" field.</summary>
    public const int DefaultTextureAssetIdFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DefaultTextureAssetId {
      // Returns the stored string only when this member is active. Otherwise it returns "", even
      // if the other id holds a value.
      get { return HasDefaultTextureAssetId ? (string) textureReference_ : ""; }
      set {
        // Overwrites whatever the oneof held, including a global resource id, because both members
        // share textureReference_.
        textureReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        textureReferenceCase_ = TextureReferenceOneofCase.DefaultTextureAssetId;
      }
    }
    /// <summary>Gets whether the "default_texture_asset_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDefaultTextureAssetId {
      get { return textureReferenceCase_ == TextureReferenceOneofCase.DefaultTextureAssetId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "default_texture_asset_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDefaultTextureAssetId() {
      // Clears only when this member is active, so calling it while the global resource id is set
      // leaves that value in place.
      if (HasDefaultTextureAssetId) {
        ClearTextureReference();
      }
    }

    /// <summary>Field number for the "default_global_resource_id" field.</summary>
    public const int DefaultGlobalResourceIdFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DefaultGlobalResourceId {
      // Returns "" unless case DefaultGlobalResourceId is active, the mirror of
      // DefaultTextureAssetId.
      get { return HasDefaultGlobalResourceId ? (string) textureReference_ : ""; }
      set {
        // Replaces any texture asset id held in the shared slot and switches the case.
        textureReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        textureReferenceCase_ = TextureReferenceOneofCase.DefaultGlobalResourceId;
      }
    }
    /// <summary>Gets whether the "default_global_resource_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDefaultGlobalResourceId {
      get { return textureReferenceCase_ == TextureReferenceOneofCase.DefaultGlobalResourceId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "default_global_resource_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDefaultGlobalResourceId() {
      if (HasDefaultGlobalResourceId) {
        // Resets the whole oneof, which at this point holds only this member.
        ClearTextureReference();
      }
    }

    /// <summary>Field number for the "default_texture_offset" field.</summary>
    public const int DefaultTextureOffsetFieldNumber = 4;
    private global::CyveZo.Protobuf.Vector2 defaultTextureOffset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector2 DefaultTextureOffset {
      get { return defaultTextureOffset_; }
      set {
        // Null is accepted here and means the offset is absent.
        defaultTextureOffset_ = value;
      }
    }

    /// <summary>Field number for the "default_texture_scale" field.</summary>
    public const int DefaultTextureScaleFieldNumber = 5;
    private global::CyveZo.Protobuf.Vector2 defaultTextureScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector2 DefaultTextureScale {
      get { return defaultTextureScale_; }
      set {
        // Null is accepted here and means the scale is absent.
        defaultTextureScale_ = value;
      }
    }

    /// <summary>
    /// Holds the active member's string, or null when the case is None. Its contents are only
    /// meaningful together with textureReferenceCase_.
    /// </summary>
    private object textureReference_;
    /// <summary>Enum of possible cases for the "texture_reference" oneof.</summary>
    public enum TextureReferenceOneofCase {
      /// <summary>
      /// The enum values equal the members' field numbers, 2 and 3.
      /// </summary>
      None = 0,
      DefaultTextureAssetId = 2,
      DefaultGlobalResourceId = 3,
    }
    private TextureReferenceOneofCase textureReferenceCase_ = TextureReferenceOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureReferenceOneofCase TextureReferenceCase {
      get { return textureReferenceCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearTextureReference() {
      // The case and the value are reset together, so they never disagree.
      textureReferenceCase_ = TextureReferenceOneofCase.None;
      textureReference_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MaterialTextureParameter);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MaterialTextureParameter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Key != other.Key) return false;
      // Because each getter returns "" when its member is inactive, these two comparisons together
      // compare whichever id is active.
      if (DefaultTextureAssetId != other.DefaultTextureAssetId) return false;
      if (DefaultGlobalResourceId != other.DefaultGlobalResourceId) return false;
      if (!object.Equals(DefaultTextureOffset, other.DefaultTextureOffset)) return false;
      if (!object.Equals(DefaultTextureScale, other.DefaultTextureScale)) return false;
      // This check is needed besides the getters: an asset id set to "" and an unset oneof both
      // read as "", and only the case tells them apart.
      if (TextureReferenceCase != other.TextureReferenceCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      // Presence follows the case, not the string, so an id that is set but empty still
      // contributes.
      if (HasDefaultTextureAssetId) hash ^= DefaultTextureAssetId.GetHashCode();
      if (HasDefaultGlobalResourceId) hash ^= DefaultGlobalResourceId.GetHashCode();
      if (defaultTextureOffset_ != null) hash ^= DefaultTextureOffset.GetHashCode();
      if (defaultTextureScale_ != null) hash ^= DefaultTextureScale.GetHashCode();
      // The case is mixed into the hash so that which member is active affects the result.
      hash ^= (int) textureReferenceCase_;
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
      if (Key.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      // A set id is written even when empty, because presence comes from the case, whereas Key is
      // skipped when empty. Tag 18 is field 2 and tag 26 is field 3, both wire type 2.
      if (HasDefaultTextureAssetId) {
        output.WriteRawTag(18);
        output.WriteString(DefaultTextureAssetId);
      }
      if (HasDefaultGlobalResourceId) {
        output.WriteRawTag(26);
        output.WriteString(DefaultGlobalResourceId);
      }
      if (defaultTextureOffset_ != null) {
        // Tags 34 and 42 are fields 4 and 5 with wire type 2, each a length-prefixed Vector2.
        output.WriteRawTag(34);
        output.WriteMessage(DefaultTextureOffset);
      }
      if (defaultTextureScale_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(DefaultTextureScale);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // For example, Key "ab", an asset id set to "" and no vectors give (1 + 1 + 2) + (1 + 1) = 6
      // bytes, matching what WriteTo emits.
      int size = 0;
      if (Key.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (HasDefaultTextureAssetId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DefaultTextureAssetId);
      }
      if (HasDefaultGlobalResourceId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DefaultGlobalResourceId);
      }
      if (defaultTextureOffset_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DefaultTextureOffset);
      }
      if (defaultTextureScale_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DefaultTextureScale);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MaterialTextureParameter other) {
      if (other == null) {
        return;
      }
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      // Present vectors merge into ours, which are created empty if needed, rather than replacing
      // them.
      if (other.defaultTextureOffset_ != null) {
        if (defaultTextureOffset_ == null) {
          DefaultTextureOffset = new global::CyveZo.Protobuf.Vector2();
        }
        DefaultTextureOffset.MergeFrom(other.DefaultTextureOffset);
      }
      if (other.defaultTextureScale_ != null) {
        if (defaultTextureScale_ == null) {
          DefaultTextureScale = new global::CyveZo.Protobuf.Vector2();
        }
        DefaultTextureScale.MergeFrom(other.DefaultTextureScale);
      }
      // The other's active id replaces ours and switches our case. If the other's case is None,
      // our oneof is kept.
      switch (other.TextureReferenceCase) {
        case TextureReferenceOneofCase.DefaultTextureAssetId:
          DefaultTextureAssetId = other.DefaultTextureAssetId;
          break;
        case TextureReferenceOneofCase.DefaultGlobalResourceId:
          DefaultGlobalResourceId = other.DefaultGlobalResourceId;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends an enclosing group, so reading stops and returns to the caller.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored so they survive a later WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Key = input.ReadString();
            break;
          }
          case 18: {
            // Going through the setter records the case, so if tags 18 and 26 both appear, the one
            // read last wins.
            DefaultTextureAssetId = input.ReadString();
            break;
          }
          case 26: {
            DefaultGlobalResourceId = input.ReadString();
            break;
          }
          case 34: {
            // A repeated offset or scale field merges into the instance already read instead of
            // replacing it.
            if (defaultTextureOffset_ == null) {
              DefaultTextureOffset = new global::CyveZo.Protobuf.Vector2();
            }
            input.ReadMessage(DefaultTextureOffset);
            break;
          }
          case 42: {
            if (defaultTextureScale_ == null) {
              DefaultTextureScale = new global::CyveZo.Protobuf.Vector2();
            }
            input.ReadMessage(DefaultTextureScale);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
