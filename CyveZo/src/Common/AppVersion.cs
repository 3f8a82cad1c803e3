/*
 * Holds a semantic-style version made of three integers plus an optional suffix. It can be built
 * from numbers or from a string such as "1.2.3-beta", and versions compare by major, then minor,
 * then patch. The suffix is kept but plays no part in equality, ordering or hashing, so
 * "1.2.3-beta" equals "1.2.3".
 */
using System;
using System.Text.RegularExpressions;

namespace CyveZo.Common
{
	public sealed class AppVersion: IEquatable<AppVersion>
	{
		/// <summary>
		/// Groups 1 to 3 capture the digit runs. Group 4 captures the suffix including its leading
		/// hyphen, or is empty when there is no suffix.
		/// </summary>
		private static readonly Regex s_versionStringPattern = new Regex(@"^(\d+)\.(\d+)\.(\d+)(-.+)?$");

		public readonly int major;
		public readonly int minor;
		public readonly int patch;
		public readonly string extra;
			
		public AppVersion(int major, int minor, int patch, string extra) {
			this.major = major;
			this.minor = minor;
			this.patch = patch;
			this.extra = extra;
		}

		public static AppVersion Create(int major, int minor, int patch) {
			return new AppVersion(major, minor, patch, "");
		}

		// if you need an extra version information, use this
		public static AppVersion CreateWithExtraLegacy(int major, int minor, int patch, string extra) {
			return new AppVersion(major, minor, patch, extra);
		}

		/// <summary>
		/// Runs the pattern once per component, four matches in all. A string that does not match
		/// leaves the groups empty, so int.Parse throws a FormatException. A digit run beyond int
		/// range throws an OverflowException.
		/// </summary>
		public static AppVersion CreateWithString(string versionString) {
			return new AppVersion(GetVersionMajor(versionString), GetVersionMinor(versionString), GetVersionPatch(versionString), GetVersionExtra(versionString));
		}

		private static int ParseIntegerVersion(string versionString, int index) {
			var m = s_versionStringPattern.Match(versionString);
			return int.Parse(m.Groups[index].Value, System.Globalization.NumberStyles.None);
		}

		private static int GetVersionMajor(string versionString) {
			return ParseIntegerVersion(versionString, 1);
		}

		private static int GetVersionMinor(string versionString) {
			return ParseIntegerVersion(versionString, 2);
		}
		
		private static int GetVersionPatch(string versionString) {
			return ParseIntegerVersion(versionString, 3);
		}

		private static string GetVersionExtra(string versionString) {
			return s_versionStringPattern.Match(versionString).Groups[4].Value;
		}

		/// <summary>
		/// Compares only the three numbers. Both operands are dereferenced, so neither may be null.
		/// </summary>
		public static bool operator ==(AppVersion lht, AppVersion rht) {
			return lht.major == rht.major && lht.minor == rht.minor && lht.patch == rht.patch;
		}

		public static bool operator !=(AppVersion lht, AppVersion rht) {
			return !(lht == rht);
		}

		/// <summary>
		/// Lexicographic: the first differing component decides, so 1.10.0 &lt; 2.0.0 and 1.2.9
		/// &lt; 1.3.0. Equal versions give false.
		/// </summary>
		public static bool operator <(AppVersion lht, AppVersion rht) {
			if (lht.major != rht.major) {
				return lht.major < rht.major;
			}

			if (lht.minor != rht.minor) {
				return lht.minor < rht.minor;
			}

			if (lht.patch != rht.patch) {
				return lht.patch < rht.patch;
			}

			return false;
		}

		public static bool operator <=(AppVersion lht, AppVersion rht) {
			return lht == rht || lht < rht;
		}

		public static bool operator >(AppVersion lht, AppVersion rht) {
			return !(lht <= rht);
		}

		public static bool operator >=(AppVersion lht, AppVersion rht) {
			return !(lht < rht);
		}

		public bool Equals(AppVersion other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}

			if (ReferenceEquals(this, other)) {
				return true;
			}

			return major == other.major && minor == other.minor && patch == other.patch;
		}

		public override bool Equals(Object obj) {
			if (ReferenceEquals(this, obj)) return true;
			var o = obj as AppVersion;
			return !ReferenceEquals(o, null) && Equals(o);
		}

		/// <summary>
		/// Mixes the same three numbers used for equality. For 1.2.3: (1*397)^2 = 399, then
		/// (399*397)^3 = 158403^3 = 158400.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				var result = major;
				result = (result * 397) ^ minor;
				result = (result * 397) ^ patch;
				return result;
			}
		}
	}
}
