/*
 * Binds one expression parameter for the view. Value is read from the engine on every get and
 * written through the model. Each instance registers with the engine at construction, so any base
 * content update re-raises Value and the view re-reads engine state that changed elsewhere.
 */
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Editing;

namespace MilaBex.Studio.ExpressionParameter
{
	public sealed class ExpressionParameterViewModel : ViewModelBase, IBaseContentUpdatedEventListener
	{
		private readonly IExpressionParameter _model;
		private readonly Model _engine;
		public string TranslatedDisplayName => _model.TranslatedDisplayName;
		public float MinValue => _model.MinValue;
		public float MaxValue => _model.MaxValue;

		public float Value
		{
			get => _model.GetValue(_engine);
			set
			{
				// The getter runs an engine query here, and near-equal floats such as 50 and
				// 50.0000001 send no command and raise no notification.
				if (Mathf.Approximately(Value, value))
				{
					return;
				}

				_model.SetValue(_engine, value);
				OnPropertyChanged();
			}
		}

		internal ExpressionParameterViewModel(BindableResources resources, GlobalBus globalBus, IExpressionParameter model, Model engine) : base(resources)
		{
			_model = model;
			_engine = engine;
			engine.AddBaseContentUpdatedEventListener(this);
		}
		public void OnBaseContentUpdated(Context context)
		{
			base.OnPropertyChanged(nameof(Value));
		}

		protected override void OnUpdateLanguage()
		{
			base.OnUpdateLanguage();

			_model.UpdateTranslatedDisplayName();
			OnPropertyChanged(nameof(TranslatedDisplayName));
		}

		public void UpdateLanguage()
		{
			OnUpdateLanguage();
		}
	}
}
