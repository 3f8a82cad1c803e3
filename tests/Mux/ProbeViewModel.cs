using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace MuxProbe
{
    public sealed class ProbeViewModel : INotifyPropertyChanged
    {
        private string _title;

        public ProbeViewModel() => Save = new Command(() => Saves++);

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
            }
        }

        public ICommand Save { get; }
        public int Clicks { get; set; }
        public int Saves { get; set; }
    }
}
