/*
 * A view element that, when clicked, raises its OnClick event and then asks the
 * ImportCustomItemOptionViewModel in its BindingContext to import an item; Interactable is a
 * bindable flag that defaults to true.
 */
using System;
using UnityEngine;
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.ModelPresetsSelector;


namespace MilaBex.Studio.View.ModelPresets
{
	public partial class ImportCustomItemTransform : Mux.Markup.RectTransform
	{
		public static readonly BindableProperty InteractableProperty =
			BindableProperty.Create(
				nameof(Interactable),
				typeof(bool),
				typeof(ImportCustomItemTransform),
				defaultValue: true
			);


		public bool Interactable
		{
			get { return (bool)GetValue(InteractableProperty); }
			set { SetValue(InteractableProperty, value); }
		}


		public event Action OnClick;


		private void OnClickDelegate()
		{
			// Listeners run before the import, and the import still runs when no listener is
			// attached.
			OnClick?.Invoke();
			ImportItem();
		}


		private void ImportItem()
		{
			((ImportCustomItemOptionViewModel)BindingContext).ImportItem();
		}


		public ImportCustomItemTransform() : base()
		{
			InitializeComponent();
		}
	}
}
