using System.Xml.Serialization;
using MilaBex.UI.Messages;
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// メッセージの対応表
    /// </summary>
    public partial class MessagesMap
    {
        public partial class Mapping
        {
        }
    }
}
