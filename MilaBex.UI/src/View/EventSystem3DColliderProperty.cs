/*
 * Carries an integer priority onto its collider component. The bindable property passes changes
 * through a setter to the body's priority, and awake copies the current value once the body
 * exists.
 */
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class EventSystem3DColliderProperty : Mux.Markup.Behaviour<MilaBex.UI.Component.EventSystem3DColliderProperty>
    {
        public static readonly BindableProperty PriorityProperty = CreateBindableBodyProperty(nameof(Priority), typeof(EventSystem3DColliderProperty), (sender, value) => sender.priority = value, 0);

        public int Priority
        {
            get { return (int)GetValue(PriorityProperty); }
            set { SetValue(PriorityProperty, value); }
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            Body.priority = Priority;
        }
    }
}
