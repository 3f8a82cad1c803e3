/*
 * Checks, matches and repairs avatar names against the platform's invalid file-name characters and
 * the .vroid file pattern.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using VRoidStudio.Env;

namespace VRoidStudio
{
	internal static class AvatarNameValidationUtil
	{

		/// <summary>
		/// The group captures the name before .vroid. Because .+ is greedy, earlier dots are kept,
		/// so model.v2.vroid gives model.v2.
		/// </summary>
		private static readonly Regex vroidFileName = new Regex(@"(.+)\.vroid$");

		public static bool CheckName(string input)
		{
			return Path.GetInvalidFileNameChars().All(invalidFileNameChar => !input.Contains(invalidFileNameChar));
		}


		public static Match MatchFileName(string input)
		{
			return vroidFileName.Match(input);
		}

		public static string Sanitize(string input)
		{
			foreach (var invalidFileNameChar in Path.GetInvalidFileNameChars())
			{
				// Each invalid character becomes '_', so the length of the name is kept.
				input = input.Replace(invalidFileNameChar, '_');
			}
			return input;
		}

	}

}
