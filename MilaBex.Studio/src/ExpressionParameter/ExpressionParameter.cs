/*
 * Wraps one face blend-shape synthesis value as an editable parameter with a fixed 0 to 100 range.
 * Reads go through a synchronous engine query and writes through a synchronous engine command,
 * both keyed by the synthesized key and the base key. The display name is looked up in the current
 * message map by the base key, and it changes only when UpdateTranslatedDisplayName is called
 * after a language change.
 */
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using MilaBex.Studio.Engine;
using MilaBex.UI;

namespace MilaBex.Studio.ExpressionParameter
{
	internal sealed class ExpressionParameter : IExpressionParameter
	{
		private readonly string _baseCompatKey;
		public string TranslatedDisplayName { get; private set; }
		public string SynthesizedCompatKey { get; }
		public string PhysicalKey { get; }
		public float MinValue => 0f;
		public float MaxValue => 100f;

		public ExpressionParameter
		(
			string synthesizedCompatKey,
			string baseCompatKey,
			string physicalKey
		)
		{
			SynthesizedCompatKey = synthesizedCompatKey;
			_baseCompatKey = baseCompatKey;
			PhysicalKey = physicalKey;
			TranslatedDisplayName = MessagesMap.Current[_baseCompatKey];
		}

		public float GetValue(MilaBex.Studio.Engine.Model engine)
		{
			return engine.Context.ExecuteSyncQuery(
				new GetFaceBlendShapeSynthesisQuery
				(
					SynthesizedCompatKey,
					_baseCompatKey
				));
		}

		public void SetValue(MilaBex.Studio.Engine.Model engine, float value)
		{
			engine.Context.ExecuteSyncCommand(
				new SetBlendShapeSynthesisCommand
				(
					SynthesizedCompatKey,
					_baseCompatKey,
					value
				));
		}

		public void UpdateTranslatedDisplayName()
		{
			TranslatedDisplayName = MessagesMap.Current[_baseCompatKey];
		}
	}
}
