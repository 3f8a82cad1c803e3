using System;
using Mux.Markup;

namespace VRoidStudio.GUI.UserControls.Controls
{
    /// <summary>
    /// A button over the whole rect; a click raises OnClick.
    /// </summary>
    public class SecondaryButton : RectTransform
    {
        public event Action OnClick;

        public SecondaryButton()
        {
            var button = new Mux.Markup.Button();
            button.OnClick += () => OnClick?.Invoke();
            Add(new Mux.Markup.Image());
            Add(button);
        }
    }
}
