/*
 * Resolves localized messages under a fixed prefix. It reads the current MessagesMap on every
 * access, so a change of the current map shows up without rebuilding this object.
 */
using System.Collections.Generic;
using MilaBex.UI;

namespace MilaBex.Studio.UICulture
{
    /// <summary>
    /// サフィックスを含むキー からメッセージを引くための辞書なのですが、
    /// SuffixDictionary.Something[アイテムの名前] と書くと便利なように作られています。
    /// 
    /// 生成時に渡したプレフィックスと [] に渡したキーを "." でつないだキーでメッセージを引きます。
    /// </summary>
    public sealed class SuffixDictionary
    {
        readonly string _prefix;

        readonly Dictionary<string, string> _suffixTable;

        public SuffixDictionary(string given)
        {
            _prefix = given;
        }

        public string this[string key]
        {
            get
            {
                // With prefix "Menu" and key "Open", the key looked up is "Menu.Open".
                return MessagesMap.Current[_prefix + "." + key];
            }
        }
    }
}
