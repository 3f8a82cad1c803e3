/*
 * A number input whose content is built from its markup by InitializeComponent.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI.Component;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
	public sealed partial class CombinedParameterTransform : NumberInput
	{
		public CombinedParameterTransform()
		{
			InitializeComponent();
		}
	}
}
