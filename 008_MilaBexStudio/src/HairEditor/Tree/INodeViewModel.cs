using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MilaBex.Studio.HairEditor.Tree
{
    public interface INodeViewModel
    {
        ObservableCollection<INodeViewModel> Children { get; }
        UnityEngine.Color GroupColor { get; set; }
        IEnumerable<INodeViewModel> AllNodesIncludeItself { get; }
    }
}
