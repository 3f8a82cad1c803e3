/*
 * Holds three strings for the base selection dialog, each fixed at construction.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.StartScreen.BaseSelectDialog.ViewModel.BaseSelectDialogViewModel
{
	using UnityEngine;

	public sealed class BaseSelectDialogViewModel
	{
		public string Man{ get; }
		public string SelectBase { get; }
		public string Woman { get; }

		/// <summary>
		/// All three parameters are strings, so swapping Man and Woman compiles silently; named
		/// arguments guard against that.
		/// </summary>
		public BaseSelectDialogViewModel
		(
			string Man,
			string SelectBase,
			string Woman
		)
		{
			this.Man = Man;
			this.SelectBase = SelectBase;
			this.Woman = Woman;
		}
	}
}
