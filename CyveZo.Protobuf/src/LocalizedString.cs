/*
 * Holds a text value that may carry a user-written string, a key, a map of translations and a
 * fallback string, and converts it to and from the protobuf binary format. The first two fields
 * use the StringValue wrapper, so null means absent and is kept apart from the empty string. The
 * fallback is a plain string that is never null and defaults to empty. WriteTo, CalculateSize and
 * GetHashCode skip the same absent or default fields, and both MergeFrom methods use one rule for
 * when an incoming wrapper value replaces the current one. Unrecognised fields are stored in
 * _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class LocalizedString : pb::IMessage<LocalizedString> {
    private static readonly pb::MessageParser<LocalizedString> _parser = new pb::MessageParser<LocalizedString>(() => new LocalizedString());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<LocalizedString> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // LocalizedString is entry 0 of the message types in LocalizedStringReflection's descriptor,
      // matching the first type info listed there.
      get { return global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LocalizedString() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LocalizedString(LocalizedString other) : this() {
      // Strings are immutable, so sharing the references is enough; the map is cloned below so the
      // copy has its own entries.
      UserDefinedString = other.UserDefinedString;
      LocalizationKey = other.LocalizationKey;
      translatedString_ = other.translatedString_.Clone();
      fallbackString_ = other.fallbackString_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LocalizedString Clone() {
      return new LocalizedString(this);
    }

    /// <summary>Field number for the "user_defined_string" field.</summary>
    public const int UserDefinedStringFieldNumber = 1;
    private string userDefinedString_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string UserDefinedString {
      get { return userDefinedString_; }
      set {
        // Accepts null, which marks the field absent, unlike FallbackString.
        userDefinedString_ = value;
      }
    }

    /// <summary>Field number for the "localization_key" field.</summary>
    public const int LocalizationKeyFieldNumber = 2;
    private string localizationKey_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LocalizationKey {
      get { return localizationKey_; }
      set {
        localizationKey_ = value;
      }
    }

    /// <summary>Field number for the "translated_string" field.</summary>
    public const int TranslatedStringFieldNumber = 3;
    /// <summary>
    /// Readonly, so callers change the entries but never swap the map instance.
    /// </summary>
    private readonly pbc::MapField<string, string> translatedString_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::MapField<string, string> TranslatedString {
      get { return translatedString_; }
    }

    /// <summary>Field number for the "fallback_string" field.</summary>
    public const int FallbackStringFieldNumber = 4;
    private string fallbackString_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string FallbackString {
      get { return fallbackString_; }
      set {
        // Throws ArgumentNullException on null, keeping the never-null rule that the Length checks
        // in the write, size and hash methods rely on.
        fallbackString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as LocalizedString);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(LocalizedString other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserDefinedString != other.UserDefinedString) return false;
      if (LocalizationKey != other.LocalizationKey) return false;
      // MapField equality compares entries by key and value, not by insertion order.
      if (!TranslatedString.Equals(other.TranslatedString)) return false;
      if (FallbackString != other.FallbackString) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Absent wrappers add nothing, while present ones add their string's hash even when it is
      // empty.
      if (userDefinedString_ != null) hash ^= UserDefinedString.GetHashCode();
      if (localizationKey_ != null) hash ^= LocalizationKey.GetHashCode();
      hash ^= TranslatedString.GetHashCode();
      if (FallbackString.Length != 0) hash ^= FallbackString.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (userDefinedString_ != null) {
        // Writes tag 10 and the string inside a wrapper message even when the string is empty, so
        // presence survives a round trip.
        _single_userDefinedString_codec.WriteTagAndValue(output, UserDefinedString);
      }
      if (localizationKey_ != null) {
        _single_localizationKey_codec.WriteTagAndValue(output, LocalizationKey);
      }
      // Each entry goes out under tag 26 as a small message holding its key and value.
      translatedString_.WriteTo(output, _map_translatedString_codec);
      if (FallbackString.Length != 0) {
        // 34 is field 4 with wire type 2: (4 << 3) | 2.
        output.WriteRawTag(34);
        output.WriteString(FallbackString);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (userDefinedString_ != null) {
        size += _single_userDefinedString_codec.CalculateSizeWithTag(UserDefinedString);
      }
      if (localizationKey_ != null) {
        size += _single_localizationKey_codec.CalculateSizeWithTag(LocalizationKey);
      }
      size += translatedString_.CalculateSize(_map_translatedString_codec);
      if (FallbackString.Length != 0) {
        // One byte of tag plus the length prefix and the UTF-8 bytes counted by ComputeStringSize.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FallbackString);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(LocalizedString other) {
      if (other == null) {
        return;
      }
      if (other.userDefinedString_ != null) {
        // An empty incoming value only sets the field when this side is absent. With "a" here and
        // "" in other, "a" stays. With null here and "" in other, the field becomes "".
        if (userDefinedString_ == null || other.UserDefinedString != "") {
          UserDefinedString = other.UserDefinedString;
        }
      }
      if (other.localizationKey_ != null) {
        if (localizationKey_ == null || other.LocalizationKey != "") {
          LocalizationKey = other.LocalizationKey;
        }
      }
      // Entries of other are added here, and a key found on both sides takes other's value.
      translatedString_.MergeFrom(other.translatedString_);
      // Empty counts as unset, so merging never clears the fallback.
      if (other.FallbackString.Length != 0) {
        FallbackString = other.FallbackString;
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
            global::System.String value = _single_userDefinedString_codec.Read(input);
            // Applies the same rule as MergeFrom(LocalizedString): an empty value read from the
            // input does not overwrite a present one.
            if (userDefinedString_ == null || value != "") {
              UserDefinedString = value;
            }
            break;
          }
          case 18: {
            global::System.String value = _single_localizationKey_codec.Read(input);
            if (localizationKey_ == null || value != "") {
              LocalizationKey = value;
            }
            break;
          }
          case 26: {
            // Reads one entry message per occurrence of tag 26 into the map.
            translatedString_.AddEntriesFrom(input, _map_translatedString_codec);
            break;
          }
          case 34: {
            // Unlike the wrapper fields, an empty string read here does overwrite the current
            // value.
            FallbackString = input.ReadString();
            break;
          }
        }
      }
    }
    /// <summary>
    /// The wrapper codecs carry the outer tags 10 and 18, for fields 1 and 2 as length-delimited
    /// StringValue messages.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_userDefinedString_codec = pb::FieldCodec.ForClassWrapper<string>(10);
    private static readonly pb::FieldCodec<string> _single_localizationKey_codec = pb::FieldCodec.ForClassWrapper<string>(18);
    /// <summary>
    /// The key is written inside each entry under tag 10 and the value under tag 18, and 26 is the
    /// map field itself, field 3 length-delimited.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_translatedString_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 26);

  }
}

#endregion Designer generated code
