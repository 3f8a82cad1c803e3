/*
 * Holds one expression category: its key, an icon name and the parts grouped under it, plus a
 * display name looked up in the current message map by that key. The name is fixed at construction
 * and changes only when UpdateTranslatedDisplayName is called.
 */
using System.Collections.Generic;
using MilaBex.UI;

namespace MilaBex.Studio.ExpressionParameter
{
	public sealed class ExpressionParameterCategory
	{
		public string SynthesizedCompatKey { get; }
		public string TranslatedDisplayName { get; private set; }
		public string IconDisplayName { get; }
		public IEnumerable<ExpressionParameterPart> ParameterParts { get; }

		internal ExpressionParameterCategory(string synthesizedCompatKey, string iconDisplayName, IEnumerable<ExpressionParameterPart> parameterParts)
		{
			SynthesizedCompatKey = synthesizedCompatKey;
			IconDisplayName = iconDisplayName;
			ParameterParts = parameterParts;

			TranslatedDisplayName = MessagesMap.Current[SynthesizedCompatKey];
		}

		public void UpdateTranslatedDisplayName()
		{
			TranslatedDisplayName = MessagesMap.Current[SynthesizedCompatKey];
		}
	}
}
