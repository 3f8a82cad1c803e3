/*
 * Mirrors the category view model one level down. It wraps a part model and builds one parameter
 * view model per model parameter, once, at construction. On UpdateLanguage it refreshes its own
 * translated name before cascading the refresh to each parameter view model.
 */
using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.UI;

namespace MilaBex.Studio.ExpressionParameter
{
	public sealed class ExpressionParameterPartViewModel : ViewModelBase
	{
		private readonly ExpressionParameterPart _model;
		public string TranslatedDisplayName => _model.TranslatedDisplayName;
		public IEnumerable<ExpressionParameterViewModel> Parameters { get; }

		internal ExpressionParameterPartViewModel(BindableResources resources, GlobalBus globalBus, ExpressionParameterPart model, Model engine) : base(resources)
		{
			_model = model;
			// This projection is materialised once, so the same view models, each
			// registering an engine listener, are returned on every enumeration.
			Parameters = model.Parameters.Select(m => new ExpressionParameterViewModel(resources, globalBus, m, engine)).ToList();
		}

		protected override void OnUpdateLanguage()
		{
			base.OnUpdateLanguage();

			// Refreshing the model first means the notification below reports the new text.
			_model.UpdateTranslatedDisplayName();
			OnPropertyChanged(nameof(TranslatedDisplayName));
		}

		public void UpdateLanguage()
		{
			OnUpdateLanguage();
			foreach (var parameter in Parameters)
			{
				parameter.UpdateLanguage();
			}
		}
	}
}
