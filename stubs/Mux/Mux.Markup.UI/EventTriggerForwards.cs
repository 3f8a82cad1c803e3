// Stands in for Mux.Markup.UI: finds the EventTrigger markup from this assembly.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(Mux.Markup.EventTrigger))]
[assembly: TypeForwardedTo(typeof(Mux.Markup.EventTriggerEntry))]
