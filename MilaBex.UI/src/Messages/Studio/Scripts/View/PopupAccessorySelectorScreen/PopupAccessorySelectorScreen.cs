/*
 * Holds three read-only strings in alphabetical order; all are strings, so positional callers must
 * keep Customize, MaxAccessoryLabel and Preset in this order.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.View.PopupAccessorySelectorScreen
{
	using UnityEngine;

	public sealed class PopupAccessorySelectorScreen
	{
		public string Customize { get; }
		public string MaxAccessoryLabel { get; }
		public string Preset { get; }

		public PopupAccessorySelectorScreen
		(
			string Customize,
			string MaxAccessoryLabel,
			string Preset
		)
		{
			this.Customize = Customize; 
			this.MaxAccessoryLabel = MaxAccessoryLabel; 
			this.Preset = Preset; 
		}
	}
}
