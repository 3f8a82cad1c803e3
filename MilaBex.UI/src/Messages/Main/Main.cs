/*
 * Builds the top of the Main text tree: Main holds six section objects, and View, one of those
 * sections, holds eight screen-level groups such as MainTransform. Each class receives its
 * children through its constructor and exposes them through get-only properties, so the tree is
 * assembled bottom-up, children first, and no reference can be replaced afterwards. The types are
 * spelled with global:: paths because Main and View are each a namespace segment, a class and a
 * property here.
 */
namespace MilaBex.UI.Messages.Main
{
    /// <summary>
    /// Root of the Main texts: one section per folder under Main.
    /// </summary>
    public sealed class Main
    {
        /// <summary>
        /// The global:: prefix starts the lookup at the root namespace; a bare path beginning with
        /// Main inside namespace MilaBex.UI.Messages.Main would first find the class Main declared
        /// there.
        /// </summary>
        public global::MilaBex.UI.Messages.Main.CoinCharge.CoinCharge CoinCharge { get; }
        public global::MilaBex.UI.Messages.Main.MainViewModel.MainViewModel MainViewModel { get; }
        public global::MilaBex.UI.Messages.Main.ModelEditor.ModelEditor ModelEditor { get; }
        public global::MilaBex.UI.Messages.Main.Share.Share Share { get; }
        public global::MilaBex.UI.Messages.Main.Studio.Studio Studio { get; }
        public global::MilaBex.UI.Messages.Main.View.View View { get; }

        /// <summary>
        /// The six parameters all have different types, so a swapped pair of arguments fails to
        /// compile instead of silently putting one section in another's place.
        /// </summary>
        public Main(global::MilaBex.UI.Messages.Main.CoinCharge.CoinCharge CoinCharge, global::MilaBex.UI.Messages.Main.MainViewModel.MainViewModel MainViewModel, global::MilaBex.UI.Messages.Main.ModelEditor.ModelEditor ModelEditor, global::MilaBex.UI.Messages.Main.Share.Share Share, global::MilaBex.UI.Messages.Main.Studio.Studio Studio, global::MilaBex.UI.Messages.Main.View.View View)
        {
            // Inside this body each parameter name hides the property of the same name, which is
            // why every write goes through this.
            this.CoinCharge = CoinCharge;
            this.MainViewModel = MainViewModel;
            this.ModelEditor = ModelEditor;
            this.Share = Share;
            this.Studio = Studio;
            this.View = View;
        }
    }
}

namespace MilaBex.UI.Messages.Main.View
{
    /// <summary>
    /// Every child must already exist when this holder is built, because the constructor is the
    /// only place its properties are set.
    /// </summary>
    public sealed class View
    {
        public global::MilaBex.UI.Messages.Main.View.AboutTransform.AboutTransform AboutTransform { get; }
        public global::MilaBex.UI.Messages.Main.View.AccountsTransform.AccountsTransform AccountsTransform { get; }
        public global::MilaBex.UI.Messages.Main.View.AnnouncementTransform.AnnouncementTransform AnnouncementTransform { get; }
        public global::MilaBex.UI.Messages.Main.View.BundleDownloadProgressTransform.BundleDownloadProgressTransform BundleDownloadProgressTransform { get; }
        public global::MilaBex.UI.Messages.Main.View.CharacterTypeSelectorTransform.CharacterTypeSelectorTransform CharacterTypeSelectorTransform { get; }
        public global::MilaBex.UI.Messages.Main.View.EyeColorSetCollectionConfiguratorTransform.EyeColorSetCollectionConfiguratorTransform EyeColorSetCollectionConfiguratorTransform { get; }
        public global::MilaBex.UI.Messages.Main.View.LicensesTransform.LicensesTransform LicensesTransform { get; }
        public global::MilaBex.UI.Messages.Main.View.MainTransform.MainTransform MainTransform { get; }

        /// <summary>
        /// Eight distinctly typed parameters in alphabetical order; a misordered call is a compile
        /// error.
        /// </summary>
        public View(global::MilaBex.UI.Messages.Main.View.AboutTransform.AboutTransform AboutTransform, global::MilaBex.UI.Messages.Main.View.AccountsTransform.AccountsTransform AccountsTransform, global::MilaBex.UI.Messages.Main.View.AnnouncementTransform.AnnouncementTransform AnnouncementTransform, global::MilaBex.UI.Messages.Main.View.BundleDownloadProgressTransform.BundleDownloadProgressTransform BundleDownloadProgressTransform, global::MilaBex.UI.Messages.Main.View.CharacterTypeSelectorTransform.CharacterTypeSelectorTransform CharacterTypeSelectorTransform, global::MilaBex.UI.Messages.Main.View.EyeColorSetCollectionConfiguratorTransform.EyeColorSetCollectionConfiguratorTransform EyeColorSetCollectionConfiguratorTransform, global::MilaBex.UI.Messages.Main.View.LicensesTransform.LicensesTransform LicensesTransform, global::MilaBex.UI.Messages.Main.View.MainTransform.MainTransform MainTransform)
        {
            this.AboutTransform = AboutTransform;
            this.AccountsTransform = AccountsTransform;
            this.AnnouncementTransform = AnnouncementTransform;
            this.BundleDownloadProgressTransform = BundleDownloadProgressTransform;
            this.CharacterTypeSelectorTransform = CharacterTypeSelectorTransform;
            this.EyeColorSetCollectionConfiguratorTransform = EyeColorSetCollectionConfiguratorTransform;
            this.LicensesTransform = LicensesTransform;
            this.MainTransform = MainTransform;
        }
    }
}
