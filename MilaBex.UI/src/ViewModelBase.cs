/*
 * Base for every view model here: it holds the shared BindableResources, raises PropertyChanged,
 * and reacts to message language changes. The constructor registers a handler through
 * ViewModelBaseWeakHandler that refers to the instance only weakly. On each language change, that
 * handler raises a Messages property change and calls OnUpdateLanguage for subclasses. When the
 * instance is finalized, the handler's removal is posted to the synchronization context captured
 * in the constructor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using MilaBex.UI;

namespace MilaBex.UI
{
    /// <summary>
    /// WeakReferenceでselfをつかむ!
    ///
    /// resourceの管理
    /// </summary>
    public abstract class ViewModelBase :  IViewModel, INotifyPropertyChanged
    {
        private readonly SynchronizationContext _synchronizationContext;
        /// <summary>
        /// The registered handler itself, kept so the finalizer passes the same delegate instance
        /// to the removal.
        /// </summary>
        private readonly Action _onLanguageChange;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName supplies the name of the calling member.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string name = null) => 
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public ViewModelBase(BindableResources resources)
        {
            this.Resources = resources;
            // Captured on the constructing thread so the finalizer can post unsubscription back
            // there (or to the thread pool when that thread has none); the finalizer assumes this was not null.
            _synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            // 他言語化
            this._onLanguageChange = ViewModelBaseWeakHandler.RegisterOnLanguageChange(new WeakReference<ViewModelBase>(this));
        }

        public Messages.Messages Messages
        {
            get { return MilaBex.UI.Messages.Messages.Current; }
        }

        public BindableResources Resources { get; }

        /// <summary>
        /// デザインはこちら. Binding専用。
        /// </summary>
        public ColorSet ColorSet
        {
            get { return Resources.ColorSet; }
        }

        public static Xamarin.Forms.Binding CreateColorBinding(string colorName)
        {
            // Builds a binding path into the ColorSet property; for example "Accent" gives
            // "ColorSet.Accent".
            return new Xamarin.Forms.Binding("ColorSet." + colorName);
        }

        internal void InvokeUpdateLanguage()
        {
            // Internal entry point for the weak handler, since OnUpdateLanguage is protected.
            this.OnUpdateLanguage();
        }

        protected virtual void OnUpdateLanguage()
        {
        }

        private static void UnregisterOnLanguageChange(object state)
        {
            ViewModelBaseWeakHandler.UnregisterOnLanguageChange((Action) state);
        }

        ~ViewModelBase()
        {
            // The removal is posted to the captured context instead of running on the finalizer
            // thread.
            this._synchronizationContext.Post(UnregisterOnLanguageChange, this._onLanguageChange);
        }
    }
}
