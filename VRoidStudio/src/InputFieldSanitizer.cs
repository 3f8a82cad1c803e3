/*
 * Removes newlines, carriage returns and tabs from the text of the InputField on the same
 * GameObject whenever OnValueChanged is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VRoidStudio
{

	internal class InputFieldSanitizer : MonoBehaviour
	{

		private InputField inputField;

		void Start()
		{
			inputField = GetComponent<InputField>();
		}

		public void OnValueChanged()
		{
			if (inputField == null)
			{
				// Handles a call that arrives before Start has cached the field.
				inputField = GetComponent<InputField>();
			}

			var text = inputField.text
				.Replace("\n", "")
				.Replace("\r", "")
                .Replace("\t", "");

			inputField.text = text;
		}
	}

}
