// Stand-in for Mux's IReloadable (shared/PLAN.md, stubs/Mux): a view that can load its XAML again.
namespace Mux.Markup
{
    public interface IReloadable
    {
    }
}
