/*
 * Holds one InfoMessage string, set once by the constructor and read-only afterward.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.StartScreen.BaseSelectDialog.View.BaseSelectDialog
{
	using UnityEngine;

	public sealed class BaseSelectDialog
	{ 
		public string InfoMessage { get; }

		public BaseSelectDialog
		(
			string InfoMessage
		)
		{
			this.InfoMessage = InfoMessage;
		}
	}
}
