/*
 * Holds two strings, QuitLabel and QuitText, fixed at construction; the class has no logic of its
 * own.
 */
namespace MilaBex.UI.Messages.UnsavedDialogController
{
  public sealed class UnsavedDialogController
  {
    public string QuitLabel { get; }
    public string QuitText { get; }
    public UnsavedDialogController(string QuitLabel, string QuitText)
    {
      this.QuitLabel = QuitLabel;
      this.QuitText = QuitText;
    }
  }
}
