/*
 * Shows a node's short label whose text color follows the two-way InternalIsSelected flag:
 * selected labels bind the color to the SelectionForeground key, all others to TextMediumEmphasis.
 */
using Xamarin.Forms;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI;
using Mux.Markup;
using VRoidStudio.GUI.UserControls.GroupTransformWidget.ViewModel;
using UnityEngine;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
	public sealed partial class BriefLabelTransform : Mux.Markup.RectTransform {
        #region InternalIsSelected
		/// <summary>
		/// Two-way with a default of false; its change callback casts the sender back to this class
		/// and reapplies the text color.
		/// </summary>
		public static readonly BindableProperty InternalIsSelectedProperty =
			BindableProperty.Create(
				nameof(InternalIsSelected),
				typeof(bool),
				typeof(BriefLabelTransform),
				false,
				BindingMode.TwoWay,
				propertyChanged: (sender, oldValue, newValue) => {
					var instance = (BriefLabelTransform)sender;
					instance.OnInternalIsSelectedChanged ();
				});

        public bool InternalIsSelected {
            get { return (bool)GetValue(InternalIsSelectedProperty); }
            set { SetValue(InternalIsSelectedProperty, value); }
		}
		#endregion

		public BriefLabelTransform () {
			InitializeComponent ();
		}

		/// <summary>
		/// The color is set once here because the change callback fires only when the value
		/// actually changes, so a label left at the default false would otherwise never get a color
		/// binding.
		/// </summary>
		protected override void AwakeInMainThread () {
			base.AwakeInMainThread ();
			UpdateTextColor ();
		}

		void OnInternalIsSelectedChanged () {
			UpdateTextColor ();
		}

		/// <summary>
		/// Each call replaces the previous binding on the text's color property rather than
		/// assigning a fixed color.
		/// </summary>
		void UpdateTextColor () {
			if (InternalIsSelected) {
				_translatedDisplayNameText.SetBinding (Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding ("SelectionForeground"));
			} else {
				_translatedDisplayNameText.SetBinding (Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding ("TextMediumEmphasis"));
			}
		}
	}
}
