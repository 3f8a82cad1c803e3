using System.Linq;
using MilaBex.Studio.Dialog.ViewModel;

namespace MilaBex.Studio.Dialog.View
{
    public abstract partial class TitledClosableDialogTransform
    {
        private readonly Mux.Markup.Node[] _frame;

        public TitledClosableDialogTransform()
        {
            InitializeComponent();
            _frame = this.ToArray();
        }

        /// <summary>
        /// The content presenter: the derived dialog's own children go into the window's content
        /// area, 16 px inside its edges.
        /// </summary>
        protected override void AddToInMainThread(UnityEngine.GameObject gameObject)
        {
            foreach (var child in this.Except(_frame).ToArray())
            {
                Remove(child);
                _presenter.Add(child);
            }
            base.AddToInMainThread(gameObject);
        }

        /// <summary>
        /// Invokes the dismiss handler of the bound dialog view model; a missing handler makes the
        /// close click do nothing.
        /// </summary>
        protected virtual void OnClickClose()
        {
            ((DialogViewModelBase) BindingContext).DismissHandler?.Invoke();
        }
    }
}
