/*
 * Groups the parameters of one face part under a translation key, caching the translated name from
 * the current message map at construction and re-reading it only in UpdateTranslatedDisplayName.
 */
using System.Collections.Generic;
using MilaBex.UI;

namespace MilaBex.Studio.ExpressionParameter
{
	public sealed class ExpressionParameterPart
	{
		private readonly string _translationKey;
		public string TranslatedDisplayName { get; private set; }
		public IEnumerable<IExpressionParameter> Parameters { get; }

		internal ExpressionParameterPart(string translationKey, IEnumerable<IExpressionParameter> parameters)
		{
			_translationKey = translationKey;
			Parameters = parameters;

			TranslatedDisplayName = MessagesMap.Current[_translationKey];
		}

		public void UpdateTranslatedDisplayName()
		{
			TranslatedDisplayName = MessagesMap.Current[_translationKey];
		}
	}
}
