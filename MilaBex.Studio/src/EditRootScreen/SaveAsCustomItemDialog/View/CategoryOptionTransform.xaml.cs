/*
 * Code-behind for a RectTransform view whose constructor only builds its markup-defined content.
 */
using Mux.Markup;

namespace MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.View
{
    public partial class CategoryOptionTransform : RectTransform
    {
        public CategoryOptionTransform()
        {
            InitializeComponent();
        }
    }
}
