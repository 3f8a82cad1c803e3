/*
 * Two base classes with the same INotifyPropertyChanged implementation: one for plain objects and
 * one for Unity components, because C# single inheritance stops a MonoBehaviour subclass from also
 * deriving from BindableBase.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace VRoidStudio.Application
{
    public abstract class BindableBase : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter can call
        /// OnPropertyChanged() with no argument; with no subscribers, nothing is raised.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

    abstract class BindableMonoBehaviour : MonoBehaviour, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
