/*
 * Pairs a brush size space with a display name looked up by a message key built from Name. A
 * static language-change handler keeps that name current, and it holds the item only weakly.
 */
using MilaBex.UI.View;
using CyveZo.Draw.Brush;
using UnityEngine;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.TextureEditor
{
    /// <summary>
    /// UI表示用の<see cref="SizeSpace"/>でクラスです。
    /// ブラシサイズの選択のドロップダウンセレクターに使われます。
    /// </summary>
    public sealed class SizeSpaceItem : ElementToIndexConverter.IElement
    {
        public string Name { get; }

        public SizeSpace Value { get; }

        public string TranslatedName { get; private set; }

        public SizeSpaceItem(string name, SizeSpace value)
        {
            Name = name;
            Value = value;
            // The lookup key is the fixed prefix followed by Name; UpdateTranslatedDisplayName
            // repeats the same lookup.
            TranslatedName = MessagesMap.Current[$"GUI.AvatarEditor.TextureEditor.SizeSpaceItem.{Name}"];
            // Messagesのハンドラーは弱参照を持っていないので、弱参照を使うようにする
            RegisterOnLanguageChange(new System.WeakReference<SizeSpaceItem>(this));
        }

        private static void RegisterOnLanguageChange(System.WeakReference<SizeSpaceItem> weakSelf)
        {
            // Starts as null so the lambda can refer to itself; once the item has been collected,
            // the next language change removes the handler.
            System.Action handler = null;
            handler = () =>
            {
                if (!weakSelf.TryGetTarget(out var self))
                {
                    Messages.OnMessagesLanguageChange -= handler;
                    return;
                }
                self.UpdateTranslatedDisplayName();
            };
            Messages.OnMessagesLanguageChange += handler;
        }

        /// <summary>
        /// The size space itself is the element the index converter matches on.
        /// </summary>
        public object Element => Value;

        public void UpdateTranslatedDisplayName()
        {
            TranslatedName = MessagesMap.Current[$"GUI.AvatarEditor.TextureEditor.SizeSpaceItem.{Name}"];
        }
    }
}
