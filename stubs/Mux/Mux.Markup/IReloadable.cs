// Stand-in for Mux's IReloadable, the mark of a view that can load its XAML again.
namespace Mux.Markup
{
    public interface IReloadable
    {
    }
}
