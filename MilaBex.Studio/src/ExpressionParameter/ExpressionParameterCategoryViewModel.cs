/*
 * Exposes a category model to the view and builds one part view model per model part at
 * construction. UpdateLanguage refreshes this category's translated name and raises a change for
 * it. It then cascades to every part, and each part cascades to its parameters, while
 * OnUpdateLanguage on its own refreshes only this level.
 */
using MilaBex.Studio.Engine;
using MilaBex.UI;
using System.Linq;
using System.Collections.Generic;

namespace MilaBex.Studio.ExpressionParameter
{
	public sealed class ExpressionParameterCategoryViewModel : ViewModelBase
	{
		private readonly ExpressionParameterCategory _model;
		public string TranslatedDisplayName => _model.TranslatedDisplayName;
		public string SynthesizedCompatKey => _model.SynthesizedCompatKey;
		public string IconDisplayName => _model.IconDisplayName;
		public IEnumerable<ExpressionParameterPartViewModel> ParameterParts { get; }

		internal ExpressionParameterCategoryViewModel(BindableResources resources, GlobalBus globalBus, ExpressionParameterCategory model, Model engine) : base(resources)
		{
			_model = model;
			// The part view models are built once here, so each enumeration of ParameterParts
			// returns the same instances that the view is bound to.
			ParameterParts = model.ParameterParts.Select(m => new ExpressionParameterPartViewModel(resources, globalBus, m, engine)).ToList();
		}

		protected override void OnUpdateLanguage()
		{
			base.OnUpdateLanguage();

			// The model is refreshed before the change is raised, so bound views read the new name
			// rather than the old one.
			_model.UpdateTranslatedDisplayName();
			OnPropertyChanged(nameof(TranslatedDisplayName));
		}

		public void UpdateLanguage()
		{
			OnUpdateLanguage();
			foreach (var parameterPart in ParameterParts)
			{
				parameterPart.UpdateLanguage();
			}
		}
	}
}
