/*
 * Palette history serialized to XML as ColorPalette/Wells/Well elements, with removal by id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace MilaBex.UI
{
    /// <summary>
    /// パレットで使用するデータ。
    /// </summary>
    [XmlRoot("ColorPalette")]
    public sealed class UserColorHistory
    {
        [XmlArray("Wells")]
        [XmlArrayItem("Well")]
        public List<UserPaletteData> Wells = new List<UserPaletteData>();

        /// <summary>
        /// 指定したidのデータを削除します。
        ///
        /// 指定したidを含む要素がないければ何もしません。
        /// </summary>
        /// <param name="id">削除したい要素のid</param>
        public void RemoveById(string id)
        {
            // Only the first entry with a matching id is removed, and any duplicates stay. A null
            // Wells list is skipped by the null-conditional operators.
            var item = Wells?.FirstOrDefault(x => x.Id == id);
            if (item != null)
            {
                Wells?.Remove(item);
            }
        }
    }
}
