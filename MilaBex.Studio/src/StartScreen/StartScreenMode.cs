/*
 * Lists the two modes the start screen can be in.
 */
namespace MilaBex.Studio.StartScreen
{
    public enum StartScreenMode
    {
        Login,
        ModelSelection,
    }
}
