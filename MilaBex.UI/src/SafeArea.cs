/*
 * Exposes four safe-area offsets for binding and implements INotifyPropertyChanged. Each getter
 * returns 0, so bound views get a zero offset on every side.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using UnityEngine;

namespace MilaBex.UI
{
    public sealed class SafeArea : INotifyPropertyChanged
    {
        public float MinOffsetX
        {
            get {
                return 0;
            }
        }

        public float MaxOffsetX
        {
            get {
                return 0;
            }
        }

        public float MinOffsetY
        {
            get {
                return 0;
            }
        }

        public float MaxOffsetY
        {
            get {
                return 0;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no name is passed, CallerMemberName fills in the name of the calling property.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
