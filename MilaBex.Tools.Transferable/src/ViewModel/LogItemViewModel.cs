/*
 * Holds one log entry for display: its color, a one-line summary and a detail text, of which only
 * Summary can change after construction.
 */
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class LogItemViewModel : ViewModelBase
    {
        public Color Color { get; }

        public string Summary { get; set; }

        public string Detail { get; }

        public LogItemViewModel(BindableResources resources, Color color, string summary, string detail) : base(resources)
        {
            Color = color;
            Summary = summary;
            Detail = detail;
        }
    }
}
