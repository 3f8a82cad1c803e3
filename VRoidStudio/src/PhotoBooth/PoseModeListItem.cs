/*
 * Holds the message key for a pose-mode entry and its text from MessagesMap.Current.
 * UpdateTranslatedDisplayName repeats the lookup with the same key after a language change.
 */
using MilaBex.UI;

namespace VRoidStudio.PhotoBooth
{
  internal class PoseModeListItem
  {
    /// <summary> 表示される文字列の、キーとなる文字列 </summary>
    private string displayName;
    /// <summary>表示文字列の、翻訳後の値 </summary>
    public string TranslatedDisplayName { get; private set; }

    public PoseModeListItem(string givenDisplayName)
    {
      displayName = givenDisplayName;
      TranslatedDisplayName = MessagesMap.Current[displayName];
    }

    /// <summary> 翻訳後の値を、言語変更後に取得しなおす </summary>
    public void UpdateTranslatedDisplayName()
    {
      TranslatedDisplayName = MessagesMap.Current[displayName];
    }
  }
}
