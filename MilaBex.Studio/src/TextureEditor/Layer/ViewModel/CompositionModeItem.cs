/*
 * Wraps one composition mode as a list element whose display text is looked up from the current
 * message map. The text is refreshed on each language change by a handler that holds the item only
 * weakly, so the static event does not keep items alive.
 */
using MilaBex.UI;
using MilaBex.UI.Messages;
using static MilaBex.UI.View.ElementToIndexConverter;
using CyveZo.Protobuf.Specifics;

namespace MilaBex.Studio.TextureEditor.Layer.ViewModel
{
    public sealed class CompositionModeItem : IElement
    {
        private readonly string _displayName;

        /// <summary>
        /// 合成モード。
        /// </summary>
        public CompositionMode Mode { get; private set; }

        /// <summary>
        /// 表示用の翻訳済みテキスト。
        /// </summary>
        public string TranslatedDisplayName { get; private set; }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="mode">ブレンドモード</param>
        public CompositionModeItem(CompositionMode mode)
        {
            // The key suffix is the enum name with its first 11 characters ("Composition")
            // removed, so a value named CompositionX yields a key ending in ".X". A name shorter
            // than 11 characters makes Remove throw ArgumentOutOfRangeException.
            _displayName = $"GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.LayerCompositionMode.{mode.ToString().Remove(0, "Composition".Length) }";
            Mode = mode;
            TranslatedDisplayName = MessagesMap.Current[_displayName];
            RegisterOnLanguageChange(new System.WeakReference<CompositionModeItem>(this));
        }

        private static void RegisterOnLanguageChange(System.WeakReference<CompositionModeItem> weakSelf)
        {
            // The handler starts as null so the lambda can refer to itself and unsubscribe once
            // the item has been collected.
            System.Action handler = null;
            handler = () =>
            {
                if (weakSelf.TryGetTarget(out CompositionModeItem self))
                {
                    self.UpdateTranslatedDisplayName();
                }
                else
                {
                    // Reached only after the item is garbage collected, so a dead item's handler
                    // is removed at the next language change rather than right away.
                    Messages.OnMessagesLanguageChange -= handler;
                }
            };
            Messages.OnMessagesLanguageChange += handler;
        }

        /// <summary>
        /// IElementの実装。
        /// </summary>
        public object Element
        {
            // Returns the Mode enum boxed as object.
            get { return Mode; }
        }

        /// <summary>
        /// 表示名をアップデートする。
        /// </summary>
        public void UpdateTranslatedDisplayName()
        {
            TranslatedDisplayName = MessagesMap.Current[_displayName];
        }
    }
}
