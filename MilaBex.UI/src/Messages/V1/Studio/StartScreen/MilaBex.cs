/*
 * Holds text strings for a studio's screens and dialogs as a tree of immutable objects; each
 * sealed class only stores its constructor arguments in get-only properties and has no other
 * behavior. The roots StartScreen, HubUploadScreen, HubConnection, HairEditor,
 * HairDesignEditorScreen and HairBoneEditorScreen reference dialog or panel objects, which in turn
 * reference view-model objects that hold the strings. Nothing can be set after construction, so a
 * tree has to be built leaves first, with each child passed into its parent's constructor. No
 * constructor checks its arguments, so a null passed in stays null and shows up only when a caller
 * reads that property. In every class, properties and constructor parameters appear in
 * alphabetical order, so a new member goes at its alphabetical position in both lists to keep that
 * pattern.
 */
namespace MilaBex.UI.Messages.V1.Studio.StartScreen {
    /// <summary>
    /// Root for the start screen. It groups four dialog objects, a view model and one string, and
    /// ModelLoadingLabel is the only string held directly at this level; all other start-screen
    /// text sits one to three levels deeper.
    /// </summary>
    public sealed class StartScreen {
        /// <summary>
        /// Property types are written fully qualified because each nested namespace contains a
        /// class with the same name, such as
        /// AgreementsConfirmationDialog.AgreementsConfirmationDialog, and several namespaces each
        /// define a class named ViewModel; a short name here could bind to the namespace or to the
        /// wrong ViewModel.
        /// </summary>
        public MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.AgreementsConfirmationDialog AgreementsConfirmationDialog { get; }
        public MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.BetaModelImportDialog BetaModelImportDialog { get; }
        public MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.BetaModelImportErrorDialog BetaModelImportErrorDialog { get; }
        public string ModelLoadingLabel { get; }
        public MilaBex.UI.Messages.V1.Studio.StartScreen.TutorialSelectDialog.TutorialSelectDialog TutorialSelectDialog { get; }
        public MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.ViewModel ViewModel { get; }
        /// <summary>
        /// Parameters share the property names, so the body needs this. to reach the properties;
        /// written without it, each line would assign the parameter to itself and leave the
        /// property null.
        /// </summary>
        public StartScreen(MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.AgreementsConfirmationDialog AgreementsConfirmationDialog, MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.BetaModelImportDialog BetaModelImportDialog, MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.BetaModelImportErrorDialog BetaModelImportErrorDialog, string ModelLoadingLabel, MilaBex.UI.Messages.V1.Studio.StartScreen.TutorialSelectDialog.TutorialSelectDialog TutorialSelectDialog, MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.ViewModel ViewModel) {
            this.AgreementsConfirmationDialog = AgreementsConfirmationDialog;
            this.BetaModelImportDialog = BetaModelImportDialog;
            this.BetaModelImportErrorDialog = BetaModelImportErrorDialog;
            // Of the six arguments, ModelLoadingLabel is the only string and the others are
            // distinct class types, so passing any argument in the wrong slot here fails to
            // compile, unlike the all-string constructors further down.
            this.ModelLoadingLabel = ModelLoadingLabel;
            this.TutorialSelectDialog = TutorialSelectDialog;
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel {
    /// <summary>
    /// Start screen view model, with one string and three nested groups for error text, header
    /// labels and mode text. A header label is reached from the root as
    /// startScreen.ViewModel.Header.Models, for example.
    /// </summary>
    public sealed class ViewModel {
        public string CreateNewModel { get; }
        public MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.ErrorDialog.ErrorDialog ErrorDialog { get; }
        public MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.Header.Header Header { get; }
        public MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.StartScreenMode.StartScreenMode StartScreenMode { get; }
        /// <summary>
        /// Takes the string first and the three groups after it, in alphabetical order, and each
        /// group must be built before this call because the properties can't be filled in later.
        /// </summary>
        public ViewModel(string CreateNewModel, MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.ErrorDialog.ErrorDialog ErrorDialog, MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.Header.Header Header, MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.StartScreenMode.StartScreenMode StartScreenMode) {
            this.CreateNewModel = CreateNewModel;
            this.ErrorDialog = ErrorDialog;
            this.Header = Header;
            this.StartScreenMode = StartScreenMode;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.StartScreenMode {
    /// <summary>
    /// Four strings for the start screen mode, with terms-of-use text split across three separate
    /// properties numbered 1 to 3; none is derived from another, so code that shows the full text
    /// has to read all three.
    /// </summary>
    public sealed class StartScreenMode {
        public string ModelSelection { get; }
        public string TermsOfUse1 { get; }
        public string TermsOfUse2 { get; }
        public string TermsOfUse3 { get; }
        /// <summary>
        /// All four parameters are strings, so the compiler can't catch two swapped arguments;
        /// callers have to pass them in the order ModelSelection, TermsOfUse1, TermsOfUse2,
        /// TermsOfUse3, or use named arguments.
        /// </summary>
        public StartScreenMode(string ModelSelection, string TermsOfUse1, string TermsOfUse2, string TermsOfUse3) {
            this.ModelSelection = ModelSelection;
            this.TermsOfUse1 = TermsOfUse1;
            this.TermsOfUse2 = TermsOfUse2;
            this.TermsOfUse3 = TermsOfUse3;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.Header {
    /// <summary>
    /// Three header labels, held as plain strings with no nesting below them.
    /// </summary>
    public sealed class Header {
        public string Models { get; }
        public string OldModels { get; }
        public string Samples { get; }
        /// <summary>
        /// Models and OldModels are adjacent string parameters, so swapping those two still
        /// compiles and shows up only as wrong text at run time.
        /// </summary>
        public Header(string Models, string OldModels, string Samples) {
            this.Models = Models;
            this.OldModels = OldModels;
            this.Samples = Samples;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.ViewModel.ErrorDialog {
    /// <summary>
    /// Ten strings for start-screen errors. Duplication, New, Open and Rename each have a title and
    /// a description, while InvalidName and SameName have only a description and no title property
    /// in this class.
    /// </summary>
    public sealed class ErrorDialog {
        public string DuplicationErrorDescription { get; }
        public string DuplicationErrorTitle { get; }
        public string InvalidNameErrorDescription { get; }
        public string NewErrorDescription { get; }
        public string NewErrorTitle { get; }
        public string OpenErrorDescription { get; }
        public string OpenErrorTitle { get; }
        public string RenameErrorDescription { get; }
        public string RenameErrorTitle { get; }
        public string SameNameErrorDescription { get; }
        /// <summary>
        /// Ten string parameters of one type: passing, say, OpenErrorTitle in the
        /// OpenErrorDescription slot compiles, and only the text shown at run time reveals it, so
        /// argument order has to match this list exactly.
        /// </summary>
        public ErrorDialog(string DuplicationErrorDescription, string DuplicationErrorTitle, string InvalidNameErrorDescription, string NewErrorDescription, string NewErrorTitle, string OpenErrorDescription, string OpenErrorTitle, string RenameErrorDescription, string RenameErrorTitle, string SameNameErrorDescription) {
            this.DuplicationErrorDescription = DuplicationErrorDescription;
            this.DuplicationErrorTitle = DuplicationErrorTitle;
            this.InvalidNameErrorDescription = InvalidNameErrorDescription;
            this.NewErrorDescription = NewErrorDescription;
            this.NewErrorTitle = NewErrorTitle;
            this.OpenErrorDescription = OpenErrorDescription;
            this.OpenErrorTitle = OpenErrorTitle;
            this.RenameErrorDescription = RenameErrorDescription;
            this.RenameErrorTitle = RenameErrorTitle;
            this.SameNameErrorDescription = SameNameErrorDescription;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.TutorialSelectDialog {
    /// <summary>
    /// Eight strings held directly, with no ViewModel layer below, unlike the other three dialogs
    /// on the start screen. UrlForBeginners and UrlForBetaUsers sit beside the ForBeginners and
    /// ForBetaUsers strings, but nothing here links each pair, so keeping them consistent is left
    /// to whoever builds the object.
    /// </summary>
    public sealed class TutorialSelectDialog {
        public string Description { get; }
        public string ForBeginners { get; }
        public string ForBetaUsers { get; }
        public string Skip { get; }
        public string Title { get; }
        public string UrlForBeginners { get; }
        public string UrlForBetaUsers { get; }
        public string Watch { get; }
        /// <summary>
        /// The two Url parameters are sixth and seventh and the two For parameters second and
        /// third; all are strings, so swapping the beginner and beta entries of either pair
        /// compiles without complaint.
        /// </summary>
        public TutorialSelectDialog(string Description, string ForBeginners, string ForBetaUsers, string Skip, string Title, string UrlForBeginners, string UrlForBetaUsers, string Watch) {
            this.Description = Description;
            this.ForBeginners = ForBeginners;
            this.ForBetaUsers = ForBetaUsers;
            this.Skip = Skip;
            this.Title = Title;
            this.UrlForBeginners = UrlForBeginners;
            this.UrlForBetaUsers = UrlForBetaUsers;
            this.Watch = Watch;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog {
    /// <summary>
    /// Outer layer of a three-level chain that ends in three strings: reading the title takes
    /// startScreen.BetaModelImportErrorDialog.ViewModel.BetaModelImportErrorDialogViewModel.Title.
    /// </summary>
    public sealed class BetaModelImportErrorDialog {
        public MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel.ViewModel ViewModel { get; }
        /// <summary>
        /// Stores the one view model as given; a null here makes every later read of its strings
        /// fail with a null reference.
        /// </summary>
        public BetaModelImportErrorDialog(MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel {
    /// <summary>
    /// This ViewModel and the one under BetaModelImportDialog are distinct types in different
    /// namespaces despite the same simple name, so one can't be passed where the other is expected.
    /// </summary>
    public sealed class ViewModel {
        public MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel.BetaModelImportErrorDialogViewModel.BetaModelImportErrorDialogViewModel BetaModelImportErrorDialogViewModel { get; }
        public ViewModel(MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel.BetaModelImportErrorDialogViewModel.BetaModelImportErrorDialogViewModel BetaModelImportErrorDialogViewModel) {
            this.BetaModelImportErrorDialogViewModel = BetaModelImportErrorDialogViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel.BetaModelImportErrorDialogViewModel {
    /// <summary>
    /// Holds AboutBetaModelImport, Content and Title, the same three names the import dialog's view
    /// model has, but the two classes share no base type, so code can't handle both through one
    /// reference.
    /// </summary>
    public sealed class BetaModelImportErrorDialogViewModel {
        public string AboutBetaModelImport { get; }
        public string Content { get; }
        public string Title { get; }
        /// <summary>
        /// Three string parameters in alphabetical order; Content and Title are easy to swap and
        /// the compiler won't notice.
        /// </summary>
        public BetaModelImportErrorDialogViewModel(string AboutBetaModelImport, string Content, string Title) {
            this.AboutBetaModelImport = AboutBetaModelImport;
            this.Content = Content;
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog {
    /// <summary>
    /// Outer layer of the import dialog's chain, mirroring the error dialog's three levels: dialog,
    /// then ViewModel, then BetaModelImportDialogViewModel.
    /// </summary>
    public sealed class BetaModelImportDialog {
        public MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.ViewModel.ViewModel ViewModel { get; }
        public BetaModelImportDialog(MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.ViewModel {
    /// <summary>
    /// Middle wrapper with a single property; it adds no data of its own, only one more level in
    /// the path to the strings.
    /// </summary>
    public sealed class ViewModel {
        public MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.ViewModel.BetaModelImportDialogViewModel.BetaModelImportDialogViewModel BetaModelImportDialogViewModel { get; }
        public ViewModel(MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.ViewModel.BetaModelImportDialogViewModel.BetaModelImportDialogViewModel BetaModelImportDialogViewModel) {
            this.BetaModelImportDialogViewModel = BetaModelImportDialogViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.BetaModelImportDialog.ViewModel.BetaModelImportDialogViewModel {
    /// <summary>
    /// Four strings, one more than the error dialog's view model: Import is the extra member.
    /// </summary>
    public sealed class BetaModelImportDialogViewModel {
        public string AboutBetaModelImport { get; }
        public string Content { get; }
        public string Import { get; }
        public string Title { get; }
        /// <summary>
        /// Import sits third, between Content and Title, by alphabetical order, so an argument list
        /// copied from the error dialog's three-string constructor needs Import inserted at that
        /// position, not appended.
        /// </summary>
        public BetaModelImportDialogViewModel(string AboutBetaModelImport, string Content, string Import, string Title) {
            this.AboutBetaModelImport = AboutBetaModelImport;
            this.Content = Content;
            this.Import = Import;
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog {
    /// <summary>
    /// Outer layer for the agreements dialog; its four strings are reached as
    /// startScreen.AgreementsConfirmationDialog.ViewModel.AgreementsConfirmationDialogViewModel.Message.
    /// </summary>
    public sealed class AgreementsConfirmationDialog {
        public MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel.ViewModel ViewModel { get; }
        public AgreementsConfirmationDialog(MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel {
    /// <summary>
    /// Middle wrapper holding the one view model, with no other members.
    /// </summary>
    public sealed class ViewModel {
        public MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel.AgreementsConfirmationDialogViewModel.AgreementsConfirmationDialogViewModel AgreementsConfirmationDialogViewModel { get; }
        public ViewModel(MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel.AgreementsConfirmationDialogViewModel.AgreementsConfirmationDialogViewModel AgreementsConfirmationDialogViewModel) {
            this.AgreementsConfirmationDialogViewModel = AgreementsConfirmationDialogViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel.AgreementsConfirmationDialogViewModel {
    /// <summary>
    /// Four strings for the agreements dialog, with an age-confirmation text kept apart from the
    /// main Message.
    /// </summary>
    public sealed class AgreementsConfirmationDialogViewModel {
        public string AgeConfirmation { get; }
        public string Agree { get; }
        public string Message { get; }
        public string Title { get; }
        /// <summary>
        /// AgeConfirmation comes before Agree because 'e' sorts before 'r'; both are strings, so
        /// mixing up these two similar-looking names in a positional call compiles silently.
        /// </summary>
        public AgreementsConfirmationDialogViewModel(string AgeConfirmation, string Agree, string Message, string Title) {
            this.AgeConfirmation = AgeConfirmation;
            this.Agree = Agree;
            this.Message = Message;
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubUploadScreen {
    /// <summary>
    /// Root for the hub upload screen with a single member, so its three strings sit four property
    /// reads deep, e.g.
    /// hubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel.HubUploadDiscardingStateWarningDialogViewModel.Exit.
    /// </summary>
    public sealed class HubUploadScreen {
        public MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.HubUploadDiscardingStateWarningDialog HubUploadDiscardingStateWarningDialog { get; }
        public HubUploadScreen(MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.HubUploadDiscardingStateWarningDialog HubUploadDiscardingStateWarningDialog) {
            this.HubUploadDiscardingStateWarningDialog = HubUploadDiscardingStateWarningDialog;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog {
    /// <summary>
    /// Dialog layer holding only its view model.
    /// </summary>
    public sealed class HubUploadDiscardingStateWarningDialog {
        public MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel.ViewModel ViewModel { get; }
        public HubUploadDiscardingStateWarningDialog(MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel {
    /// <summary>
    /// Middle wrapper with one property; another ViewModel that differs in type from the others
    /// despite sharing the simple name.
    /// </summary>
    public sealed class ViewModel {
        public MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel.HubUploadDiscardingStateWarningDialogViewModel.HubUploadDiscardingStateWarningDialogViewModel HubUploadDiscardingStateWarningDialogViewModel { get; }
        public ViewModel(MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel.HubUploadDiscardingStateWarningDialogViewModel.HubUploadDiscardingStateWarningDialogViewModel HubUploadDiscardingStateWarningDialogViewModel) {
            this.HubUploadDiscardingStateWarningDialogViewModel = HubUploadDiscardingStateWarningDialogViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel.HubUploadDiscardingStateWarningDialogViewModel {
    /// <summary>
    /// Three strings: an Exit label, a Message and a Title.
    /// </summary>
    public sealed class HubUploadDiscardingStateWarningDialogViewModel {
        public string Exit { get; }
        public string Message { get; }
        public string Title { get; }
        /// <summary>
        /// Exit, Message, Title in alphabetical order; all strings, so their order is checked by
        /// nothing but the caller.
        /// </summary>
        public HubUploadDiscardingStateWarningDialogViewModel(string Exit, string Message, string Title) {
            this.Exit = Exit;
            this.Message = Message;
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection {
    /// <summary>
    /// Groups three hub connection dialogs. AuthorizationCodeInputDialog holds its strings
    /// directly, while LoginDialog and MinimumSupportedVersionUpdatedDialog each reach theirs
    /// through a ViewModel and a further view-model class.
    /// </summary>
    public sealed class HubConnection {
        public MilaBex.UI.Messages.V1.Studio.HubConnection.AuthorizationCodeInputDialog.AuthorizationCodeInputDialog AuthorizationCodeInputDialog { get; }
        public MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.LoginDialog LoginDialog { get; }
        public MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.MinimumSupportedVersionUpdatedDialog MinimumSupportedVersionUpdatedDialog { get; }
        /// <summary>
        /// Three arguments of distinct class types, so misplacing one is a compile error.
        /// </summary>
        public HubConnection(MilaBex.UI.Messages.V1.Studio.HubConnection.AuthorizationCodeInputDialog.AuthorizationCodeInputDialog AuthorizationCodeInputDialog, MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.LoginDialog LoginDialog, MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.MinimumSupportedVersionUpdatedDialog MinimumSupportedVersionUpdatedDialog) {
            this.AuthorizationCodeInputDialog = AuthorizationCodeInputDialog;
            this.LoginDialog = LoginDialog;
            this.MinimumSupportedVersionUpdatedDialog = MinimumSupportedVersionUpdatedDialog;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog {
    /// <summary>
    /// Dialog layer whose only content is the view model below it.
    /// </summary>
    public sealed class MinimumSupportedVersionUpdatedDialog {
        public MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.ViewModel ViewModel { get; }
        public MinimumSupportedVersionUpdatedDialog(MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel {
    /// <summary>
    /// Middle wrapper with a single property.
    /// </summary>
    public sealed class ViewModel {
        public MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel.MinimumSupportedVersionUpdatedDialogViewModel MinimumSupportedVersionUpdatedDialogViewModel { get; }
        public ViewModel(MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel.MinimumSupportedVersionUpdatedDialogViewModel MinimumSupportedVersionUpdatedDialogViewModel) {
            this.MinimumSupportedVersionUpdatedDialogViewModel = MinimumSupportedVersionUpdatedDialogViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel {
    /// <summary>
    /// Three strings: Message, OpenDownloadPage and Title.
    /// </summary>
    public sealed class MinimumSupportedVersionUpdatedDialogViewModel {
        public string Message { get; }
        public string OpenDownloadPage { get; }
        public string Title { get; }
        public MinimumSupportedVersionUpdatedDialogViewModel(string Message, string OpenDownloadPage, string Title) {
            this.Message = Message;
            this.OpenDownloadPage = OpenDownloadPage;
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog {
    /// <summary>
    /// Login dialog layer, two levels above its five strings.
    /// </summary>
    public sealed class LoginDialog {
        public MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.ViewModel ViewModel { get; }
        public LoginDialog(MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.ViewModel {
    /// <summary>
    /// Middle wrapper holding the login view model.
    /// </summary>
    public sealed class ViewModel {
        public MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel.LoginDialogViewModel LoginDialogViewModel { get; }
        public ViewModel(MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel.LoginDialogViewModel LoginDialogViewModel) {
            this.LoginDialogViewModel = LoginDialogViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel {
    /// <summary>
    /// Five strings, including three separate messages (LoginMessage, ReLoginMessage,
    /// ModelEditingReLoginMessage); nothing here chooses among them, so that choice is made by
    /// whatever reads this object.
    /// </summary>
    public sealed class LoginDialogViewModel {
        public string Login { get; }
        public string LoginMessage { get; }
        public string LoginTitle { get; }
        public string ModelEditingReLoginMessage { get; }
        public string ReLoginMessage { get; }
        /// <summary>
        /// Five string parameters; LoginMessage and LoginTitle are adjacent and swappable without a
        /// compile error.
        /// </summary>
        public LoginDialogViewModel(string Login, string LoginMessage, string LoginTitle, string ModelEditingReLoginMessage, string ReLoginMessage) {
            this.Login = Login;
            this.LoginMessage = LoginMessage;
            this.LoginTitle = LoginTitle;
            this.ModelEditingReLoginMessage = ModelEditingReLoginMessage;
            this.ReLoginMessage = ReLoginMessage;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HubConnection.AuthorizationCodeInputDialog {
    /// <summary>
    /// Four strings held directly, with no ViewModel layer, so they are reached in two reads, e.g.
    /// hubConnection.AuthorizationCodeInputDialog.Paste.
    /// </summary>
    public sealed class AuthorizationCodeInputDialog {
        public string AuthorizationCodeEmpty { get; }
        public string Label { get; }
        public string Paste { get; }
        public string Title { get; }
        /// <summary>
        /// AuthorizationCodeEmpty, Label, Paste, Title: alphabetical, all strings, and unchecked.
        /// </summary>
        public AuthorizationCodeInputDialog(string AuthorizationCodeEmpty, string Label, string Paste, string Title) {
            this.AuthorizationCodeEmpty = AuthorizationCodeEmpty;
            this.Label = Label;
            this.Paste = Paste;
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor {
    /// <summary>
    /// Root for the hair editor, splitting its text between a bone editor branch and a design
    /// editor branch, each built separately and passed in.
    /// </summary>
    public sealed class HairEditor {
        public MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.BoneEditor BoneEditor { get; }
        public MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.DesignEditor DesignEditor { get; }
        public HairEditor(MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.BoneEditor BoneEditor, MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.DesignEditor DesignEditor) {
            this.BoneEditor = BoneEditor;
            this.DesignEditor = DesignEditor;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor {
    /// <summary>
    /// Design editor branch with one child, the hair group.
    /// </summary>
    public sealed class DesignEditor {
        public MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.HairGroup HairGroup { get; }
        public DesignEditor(MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.HairGroup HairGroup) {
            this.HairGroup = HairGroup;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup {
    /// <summary>
    /// Hair group layer holding only its view model.
    /// </summary>
    public sealed class HairGroup {
        public MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.ViewModel ViewModel { get; }
        public HairGroup(MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel {
    /// <summary>
    /// Two strings for the brush and procedural hair guides; this ViewModel holds strings directly
    /// instead of wrapping a further view-model class.
    /// </summary>
    public sealed class ViewModel {
        public string BrushHairGuide { get; }
        public string ProceduralHairGuide { get; }
        public ViewModel(string BrushHairGuide, string ProceduralHairGuide) {
            this.BrushHairGuide = BrushHairGuide;
            this.ProceduralHairGuide = ProceduralHairGuide;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor {
    /// <summary>
    /// Bone editor branch; its strings sit four levels down, e.g.
    /// hairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.Stiffness.
    /// </summary>
    public sealed class BoneEditor {
        public MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.Property Property { get; }
        public BoneEditor(MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.Property Property) {
            this.Property = Property;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property {
    /// <summary>
    /// Property layer with the one view model as its only member.
    /// </summary>
    public sealed class Property {
        public MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.ViewModel ViewModel { get; }
        public Property(MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.ViewModel {
    /// <summary>
    /// Wrapper around the bone group property view model, adding no data.
    /// </summary>
    public sealed class ViewModel {
        public MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.BoneGroupPropertyViewModel BoneGroupPropertyViewModel { get; }
        public ViewModel(MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.BoneGroupPropertyViewModel BoneGroupPropertyViewModel) {
            this.BoneGroupPropertyViewModel = BoneGroupPropertyViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel {
    /// <summary>
    /// Eleven strings, the largest class here, mixing parameter labels such as Gravity and
    /// Stiffness with three names ending in Command.
    /// </summary>
    public sealed class BoneGroupPropertyViewModel {
        public string BoneCount { get; }
        public string BoneGroup { get; }
        public string BoneGroupedHair { get; }
        public string BoneParameter { get; }
        public string ColliderRadius { get; }
        public string Gravity { get; }
        public string RemoveHairFromBoneGroupCommand { get; }
        public string SetAxisHintHairCommand { get; }
        public string SetAxisHintHairGroupCommand { get; }
        public string SpringRootRate { get; }
        public string Stiffness { get; }
        /// <summary>
        /// Eleven same-typed parameters: SetAxisHintHairCommand and SetAxisHintHairGroupCommand are
        /// adjacent and nearly alike, so a swap there compiles and only shows as wrong text.
        /// </summary>
        public BoneGroupPropertyViewModel(string BoneCount, string BoneGroup, string BoneGroupedHair, string BoneParameter, string ColliderRadius, string Gravity, string RemoveHairFromBoneGroupCommand, string SetAxisHintHairCommand, string SetAxisHintHairGroupCommand, string SpringRootRate, string Stiffness) {
            this.BoneCount = BoneCount;
            this.BoneGroup = BoneGroup;
            this.BoneGroupedHair = BoneGroupedHair;
            this.BoneParameter = BoneParameter;
            this.ColliderRadius = ColliderRadius;
            this.Gravity = Gravity;
            this.RemoveHairFromBoneGroupCommand = RemoveHairFromBoneGroupCommand;
            this.SetAxisHintHairCommand = SetAxisHintHairCommand;
            this.SetAxisHintHairGroupCommand = SetAxisHintHairGroupCommand;
            this.SpringRootRate = SpringRootRate;
            this.Stiffness = Stiffness;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairDesignEditorScreen {
    /// <summary>
    /// Root for the hair design editor screen, with one view model.
    /// </summary>
    public sealed class HairDesignEditorScreen {
        public MilaBex.UI.Messages.V1.Studio.HairDesignEditorScreen.ViewModel.ViewModel ViewModel { get; }
        public HairDesignEditorScreen(MilaBex.UI.Messages.V1.Studio.HairDesignEditorScreen.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairDesignEditorScreen.ViewModel {
    /// <summary>
    /// Four strings held directly at the second level, e.g.
    /// hairDesignEditorScreen.ViewModel.HairList.
    /// </summary>
    public sealed class ViewModel {
        public string AddBangsHair { get; }
        public string AddBrushGuide { get; }
        public string CreateHair { get; }
        public string HairList { get; }
        public ViewModel(string AddBangsHair, string AddBrushGuide, string CreateHair, string HairList) {
            this.AddBangsHair = AddBangsHair;
            this.AddBrushGuide = AddBrushGuide;
            this.CreateHair = CreateHair;
            this.HairList = HairList;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairBoneEditorScreen {
    /// <summary>
    /// Root for the hair bone editor screen, with one view model.
    /// </summary>
    public sealed class HairBoneEditorScreen {
        public MilaBex.UI.Messages.V1.Studio.HairBoneEditorScreen.ViewModel.ViewModel ViewModel { get; }
        public HairBoneEditorScreen(MilaBex.UI.Messages.V1.Studio.HairBoneEditorScreen.ViewModel.ViewModel ViewModel) {
            this.ViewModel = ViewModel;
        }
    }
}
namespace MilaBex.UI.Messages.V1.Studio.HairBoneEditorScreen.ViewModel {
    /// <summary>
    /// Eight strings, four of them prefixed GenHairBoneGroup and kept together by alphabetical
    /// order.
    /// </summary>
    public sealed class ViewModel {
        public string AddHairToBoneGroupCommand { get; }
        public string CreateHairBoneGroupCommand { get; }
        public string GenHairBoneGroup { get; }
        public string GenHairBoneGroupCommand { get; }
        public string GenHairBoneGroupCount { get; }
        public string GenHairBoneGroupEdge { get; }
        public string GroupedHairs { get; }
        public string UngroupedHairs { get; }
        /// <summary>
        /// The four GenHairBoneGroup parameters run third to sixth, all strings, so shifting one of
        /// them by a position compiles and only misplaces the text shown.
        /// </summary>
        public ViewModel(string AddHairToBoneGroupCommand, string CreateHairBoneGroupCommand, string GenHairBoneGroup, string GenHairBoneGroupCommand, string GenHairBoneGroupCount, string GenHairBoneGroupEdge, string GroupedHairs, string UngroupedHairs) {
            this.AddHairToBoneGroupCommand = AddHairToBoneGroupCommand;
            this.CreateHairBoneGroupCommand = CreateHairBoneGroupCommand;
            this.GenHairBoneGroup = GenHairBoneGroup;
            this.GenHairBoneGroupCommand = GenHairBoneGroupCommand;
            this.GenHairBoneGroupCount = GenHairBoneGroupCount;
            this.GenHairBoneGroupEdge = GenHairBoneGroupEdge;
            this.GroupedHairs = GroupedHairs;
            this.UngroupedHairs = UngroupedHairs;
        }
    }
}
