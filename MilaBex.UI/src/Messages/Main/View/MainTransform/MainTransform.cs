/*
 * Gathers the texts of the main screen into one object: five plain strings sit in get-only
 * auto-properties, and thirty dialog or message groups, each of its own type from a child
 * namespace, sit in readonly fields read back through expression-bodied properties. Callers build
 * each group first and pass all thirty-five values to the constructor in alphabetical order, the
 * only place any of them is set. Nothing is computed here; the class hands back exactly the
 * references it was given, and View exposes this object as its MainTransform member.
 */
using UnityEngine;
using MilaBex.UI.Messages.Main.View.MainTransform.BundleDownloadConfirmation;
using MilaBex.UI.Messages.Main.View.MainTransform.BundleDownloadRetry;
using MilaBex.UI.Messages.Main.View.MainTransform.CancelDialog;
using MilaBex.UI.Messages.Main.View.MainTransform.CharacterNaming;
using MilaBex.UI.Messages.Main.View.MainTransform.CharacterRenaming;
using MilaBex.UI.Messages.Main.View.MainTransform.CoinChargeWarning;
using MilaBex.UI.Messages.Main.View.MainTransform.DeleteAccountDataConfirmation;
using MilaBex.UI.Messages.Main.View.MainTransform.DeleteCharacterConfirmation;
using MilaBex.UI.Messages.Main.View.MainTransform.DeleteModelConfirmation;
using MilaBex.UI.Messages.Main.View.MainTransform.FirstCharacterCreationMessage;
using MilaBex.UI.Messages.Main.View.MainTransform.LoginFailureMessage;
using MilaBex.UI.Messages.Main.View.MainTransform.LogoutConfirmation;
using MilaBex.UI.Messages.Main.View.MainTransform.MaintenanceMessage;
using MilaBex.UI.Messages.Main.View.MainTransform.ModelNaming;
using MilaBex.UI.Messages.Main.View.MainTransform.ModelRenaming;
using MilaBex.UI.Messages.Main.View.MainTransform.Naming;
using MilaBex.UI.Messages.Main.View.MainTransform.PrivacyPolicyConfirmation;
using MilaBex.UI.Messages.Main.View.MainTransform.PurchaseDeferred;
using MilaBex.UI.Messages.Main.View.MainTransform.RequireToBackToHomeToAcceptInvitation;
using MilaBex.UI.Messages.Main.View.MainTransform.RequireToBackToHomeToShooting;
using MilaBex.UI.Messages.Main.View.MainTransform.RetryFetchCoin;
using MilaBex.UI.Messages.Main.View.MainTransform.StudioFetchFailedMessage;
using MilaBex.UI.Messages.Main.View.MainTransform.UpdateApplicationConfirmation;
using MilaBex.UI.Messages.Main.View.MainTransform.UpdateAssetBundle;
using MilaBex.UI.Messages.Main.View.MainTransform.UpdateRequiredMessage;
using MilaBex.UI.Messages.Main.View.MainTransform.ValidateProductInCoinCharge;
using MilaBex.UI.Messages.Main.View.MainTransform.ValidateProductInHome;
using MilaBex.UI.Messages.Main.View.MainTransform.VRMUploadFailureMessage;
using MilaBex.UI.Messages.Main.View.MainTransform.WaitForUnityIap;
using MilaBex.UI.Messages.Main.View.MainTransform.WorldInvitationConfirmation;

namespace MilaBex.UI.Messages.Main.View.MainTransform
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public sealed class MainTransform
    {
        /// <summary>
        /// 年齢確認
        /// </summary>
        public string AgeConfirmation { get; }

        /// <summary>
        /// 同意
        /// </summary>
        public string Agree { get; }

        /// <summary>
        /// Sub-dialog members are written with the namespace-qualified type because each property
        /// shares its type's name. The bare name inside this class would bind to the property, not
        /// the type.
        /// </summary>
        readonly BundleDownloadConfirmation.BundleDownloadConfirmation _bundleDownloadConfirmation;

        /// <summary>
        /// バンドルダウンロード確認
        /// </summary>
        public BundleDownloadConfirmation.BundleDownloadConfirmation BundleDownloadConfirmation => _bundleDownloadConfirmation;

        /// <summary>
        /// Every dialog member follows this same pattern: a readonly field, an expression-bodied
        /// property returning it, one constructor parameter and one assignment, so adding a dialog
        /// means touching all four places.
        /// </summary>
        readonly BundleDownloadRetry.BundleDownloadRetry _bundleDownloadRetry;

        /// <summary>
        /// バンドルダウンロードリトライ
        /// </summary>
        public BundleDownloadRetry.BundleDownloadRetry BundleDownloadRetry => _bundleDownloadRetry;

        /// <summary>
        /// Being readonly, this field can be written only in the constructor; replacing the
        /// CancelDialog group on an existing object does not compile, so a new wording needs a new
        /// MainTransform.
        /// </summary>
        readonly CancelDialog.CancelDialog _cancelDialog;

        /// <summary>
        /// キャンセルダイアログ
        /// </summary>
        public CancelDialog.CancelDialog CancelDialog => _cancelDialog;

        /// <summary>
        /// CharacterNaming, CharacterRenaming and Naming are three separate types and three
        /// separate parameters, so passing one group where another is expected is a compile error,
        /// unlike the string members.
        /// </summary>
        readonly CharacterNaming.CharacterNaming _characterNaming;

        /// <summary>
        /// キャラクター命名
        /// </summary>
        public CharacterNaming.CharacterNaming CharacterNaming => _characterNaming;

        /// <summary>
        /// The property below reads this field on every access, so each read of CharacterRenaming
        /// returns the identical object.
        /// </summary>
        readonly CharacterRenaming.CharacterRenaming _characterRenaming;

        /// <summary>
        /// キャラクター改名
        /// </summary>
        public CharacterRenaming.CharacterRenaming CharacterRenaming => _characterRenaming;

        /// <summary>
        /// CoinChargeWarning, RetryFetchCoin and ValidateProductInCoinCharge all concern coin
        /// charge by name, yet they are independent objects with no link between them in this
        /// class.
        /// </summary>
        readonly CoinChargeWarning.CoinChargeWarning _coinChargeWarning;

        /// <summary>
        /// コインチャージの注意書き
        /// </summary>
        public CoinChargeWarning.CoinChargeWarning CoinChargeWarning => _coinChargeWarning;

        /// <summary>
        /// The field name is the property name in camelCase with a leading underscore; that
        /// difference lets the constructor assign it without this. even though the parameter shares
        /// the property's name.
        /// </summary>
        readonly DeleteAccountDataConfirmation.DeleteAccountDataConfirmation _deleteAccountDataConfirmation;

        /// <summary>
        /// アカウントデータ削除確認
        /// </summary>
        public DeleteAccountDataConfirmation.DeleteAccountDataConfirmation DeleteAccountDataConfirmation => _deleteAccountDataConfirmation;

        readonly DeleteCharacterConfirmation.DeleteCharacterConfirmation _deleteCharacterConfirmation;

        /// <summary>
        /// キャラクター削除確認
        /// </summary>
        public DeleteCharacterConfirmation.DeleteCharacterConfirmation DeleteCharacterConfirmation => _deleteCharacterConfirmation;

        readonly DeleteModelConfirmation.DeleteModelConfirmation _deleteModelConfirmation;

        /// <summary>
        /// モデル削除確認
        /// </summary>
        public DeleteModelConfirmation.DeleteModelConfirmation DeleteModelConfirmation => _deleteModelConfirmation;

        /// <summary>
        /// Members are declared in alphabetical order, so the string auto-property Help sits
        /// between this field and the next rather than beside AgeConfirmation and Agree at the top.
        /// </summary>
        readonly FirstCharacterCreationMessage.FirstCharacterCreationMessage _firstCharacterCreationMessage;

        /// <summary>
        /// 初回キャラクター作成メッセージ
        /// </summary>
        public FirstCharacterCreationMessage.FirstCharacterCreationMessage FirstCharacterCreationMessage => _firstCharacterCreationMessage;

        /// <summary>
        /// ヘルプ
        /// </summary>
        public string Help { get; }

        readonly LoginFailureMessage.LoginFailureMessage _loginFailureMessage;

        /// <summary>
        /// ログイン失敗メッセージ
        /// </summary>
        public LoginFailureMessage.LoginFailureMessage LoginFailureMessage => _loginFailureMessage;

        readonly LogoutConfirmation.LogoutConfirmation _logoutConfirmation;

        /// <summary>
        /// ログアウト時の確認
        /// </summary>
        public LogoutConfirmation.LogoutConfirmation LogoutConfirmation => _logoutConfirmation;

        readonly MaintenanceMessage.MaintenanceMessage _maintenanceMessage;

        /// <summary>
        /// メンテナンスメッセージ
        /// </summary>
        public MaintenanceMessage.MaintenanceMessage MaintenanceMessage => _maintenanceMessage;

        /// <summary>
        /// ModelNaming and ModelRenaming parallel CharacterNaming and CharacterRenaming but are
        /// distinct types, so the model and character dialogs cannot be exchanged by mistake.
        /// </summary>
        readonly ModelNaming.ModelNaming _modelNaming;

        /// <summary>
        /// モデル命名
        /// </summary>
        public ModelNaming.ModelNaming ModelNaming => _modelNaming;

        readonly ModelRenaming.ModelRenaming _modelRenaming;

        /// <summary>
        /// モデル改名
        /// </summary>
        public ModelRenaming.ModelRenaming ModelRenaming => _modelRenaming;

        readonly Naming.Naming _naming;

        /// <summary>
        /// 命名
        /// </summary>
        public Naming.Naming Naming => _naming;

        /// <summary>
        /// お知らせ
        /// </summary>
        public string Notice { get; }

        readonly PrivacyPolicyConfirmation.PrivacyPolicyConfirmation _privacyPolicyConfirmation;

        /// <summary>
        /// プライバシーポリシー確認
        /// </summary>
        public PrivacyPolicyConfirmation.PrivacyPolicyConfirmation PrivacyPolicyConfirmation => _privacyPolicyConfirmation;

        readonly PurchaseDeferred.PurchaseDeferred _purchaseDeferred;

        /// <summary>
        /// 購入処理遅延
        /// </summary>
        public PurchaseDeferred.PurchaseDeferred PurchaseDeferred => _purchaseDeferred;

        /// <summary>
        /// This name and the next differ only in their last word; a rename of either must update
        /// the field, property, parameter and assignment together.
        /// </summary>
        readonly RequireToBackToHomeToAcceptInvitation.RequireToBackToHomeToAcceptInvitation _requireToBackToHomeToAcceptInvitation;

        /// <summary>
        /// ホームワールドに戻って招待を受ける必要がある
        /// </summary>
        public RequireToBackToHomeToAcceptInvitation.RequireToBackToHomeToAcceptInvitation RequireToBackToHomeToAcceptInvitation => _requireToBackToHomeToAcceptInvitation;

        readonly RequireToBackToHomeToShooting.RequireToBackToHomeToShooting _requireToBackToHomeToShooting;

        /// <summary>
        /// ホームワールドに戻って撮影機能を使う必要がある
        /// </summary>
        public RequireToBackToHomeToShooting.RequireToBackToHomeToShooting RequireToBackToHomeToShooting => _requireToBackToHomeToShooting;

        /// <summary>
        /// RetryFetchCoin is a group object, not a string, although its name reads like an action;
        /// nothing in this class runs any retry.
        /// </summary>
        readonly RetryFetchCoin.RetryFetchCoin _retryFetchCoin;

        /// <summary>
        /// コインを取得しリトライする
        /// </summary>
        public RetryFetchCoin.RetryFetchCoin RetryFetchCoin => _retryFetchCoin;

        readonly StudioFetchFailedMessage.StudioFetchFailedMessage _studioFetchFailedMessage;

        /// <summary>
        /// スタジオ入室に失敗したとき
        /// </summary>
        public StudioFetchFailedMessage.StudioFetchFailedMessage StudioFetchFailedMessage => _studioFetchFailedMessage;

        readonly UpdateApplicationConfirmation.UpdateApplicationConfirmation _updateApplicationConfirmation;

        /// <summary>
        /// アプリケーションアップデート確認
        /// </summary>
        public UpdateApplicationConfirmation.UpdateApplicationConfirmation UpdateApplicationConfirmation => _updateApplicationConfirmation;

        readonly UpdateAssetBundle.UpdateAssetBundle _updateAssetBundle;

        /// <summary>
        /// アセットバンドルのアップデート
        /// </summary>
        public UpdateAssetBundle.UpdateAssetBundle UpdateAssetBundle => _updateAssetBundle;

        readonly UpdateRequiredMessage.UpdateRequiredMessage _updateRequiredMessage;

        /// <summary>
        /// アップデート必須メッセージ
        /// </summary>
        public UpdateRequiredMessage.UpdateRequiredMessage UpdateRequiredMessage => _updateRequiredMessage;

        /// <summary>
        /// ValidateProductInCoinCharge and ValidateProductInHome are separate types in separate
        /// fields, so each keeps its own set of members.
        /// </summary>
        readonly ValidateProductInCoinCharge.ValidateProductInCoinCharge _validateProductInCoinCharge;

        /// <summary>
        /// コインチャージ製品の検証
        /// </summary>
        public ValidateProductInCoinCharge.ValidateProductInCoinCharge ValidateProductInCoinCharge => _validateProductInCoinCharge;

        readonly ValidateProductInHome.ValidateProductInHome _validateProductInHome;

        /// <summary>
        /// ホーム製品の検証
        /// </summary>
        public ValidateProductInHome.ValidateProductInHome ValidateProductInHome => _validateProductInHome;

        /// <summary>
        /// Unlike the other fields, this name lowercases the whole VRM prefix rather than only the
        /// first letter, so a search for the exact property spelling does not find the field.
        /// </summary>
        readonly VRMUploadFailureMessage.VRMUploadFailureMessage _vrmUploadFailureMessage;

        /// <summary>
        /// VRMアップロード失敗メッセージ
        /// </summary>
        public VRMUploadFailureMessage.VRMUploadFailureMessage VRMUploadFailureMessage => _vrmUploadFailureMessage;

        /// <summary>
        /// モデルアップロード中メッセージ
        /// </summary>
        public string VRMUploadingMessage { get; }

        /// <summary>
        /// WaitForUnityIap is a group object like the others; this class does no waiting and only
        /// passes along what it was given.
        /// </summary>
        readonly WaitForUnityIap.WaitForUnityIap _waitForUnityIap;

        /// <summary>
        /// UnityIapの応答を待つ
        /// </summary>
        public WaitForUnityIap.WaitForUnityIap WaitForUnityIap => _waitForUnityIap;

        /// <summary>
        /// Last field in alphabetical order; a member whose name sorts after
        /// WorldInvitationConfirmation goes below it, with its parameter and assignment also last.
        /// </summary>
        readonly WorldInvitationConfirmation.WorldInvitationConfirmation _worldInvitationConfirmation;

        /// <summary>
        /// ワールド招待
        /// </summary>
        public WorldInvitationConfirmation.WorldInvitationConfirmation WorldInvitationConfirmation => _worldInvitationConfirmation;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="AgeConfirmation">年齢確認</param>
        /// <param name="Agree">同意</param>
        /// <param name="BundleDownloadConfirmation">バンドルダウンロード確認</param>
        /// <param name="BundleDownloadRetry">バンドルダウンロードリトライ</param>
        /// <param name="CancelDialog">キャンセルダイアログ</param>
        /// <param name="CharacterNaming">キャラクター命名</param>
        /// <param name="CharacterRenaming">キャラクター改名</param>
        /// <param name="CoinChargeWarning">コインチャージの注意書き</param>
        /// <param name="DeleteAccountDataConfirmation">アカウントデータ削除確認</param>
        /// <param name="DeleteCharacterConfirmation">キャラクター削除確認</param>
        /// <param name="DeleteModelConfirmation">モデル削除確認</param>
        /// <param name="FirstCharacterCreationMessage">初回キャラクター作成メッセージ</param>
        /// <param name="Help">ヘルプ</param>
        /// <param name="LoginFailureMessage">ログイン失敗メッセージ</param>
        /// <param name="LogoutConfirmation">ログアウト時の確認</param>
        /// <param name="MaintenanceMessage">メンテナンスメッセージ</param>
        /// <param name="ModelNaming">モデル命名</param>
        /// <param name="ModelRenaming">モデル改名</param>
        /// <param name="Naming">命名</param>
        /// <param name="Notice">お知らせ</param>
        /// <param name="PrivacyPolicyConfirmation">プライバシーポリシー確認</param>
        /// <param name="PurchaseDeferred">購入処理遅延</param>
        /// <param name="RequireToBackToHomeToAcceptInvitation">ホームワールドに戻って招待を受ける必要がある</param>
        /// <param name="RequireToBackToHomeToShooting">ホームワールドに戻って撮影機能を使う必要がある</param>
        /// <param name="RetryFetchCoin">コインを取得しリトライする</param>
        /// <param name="StudioFetchFailedMessage">スタジオ入室に失敗したとき</param>
        /// <param name="UpdateApplicationConfirmation">アプリケーションアップデート確認</param>
        /// <param name="UpdateAssetBundle">アセットバンドルのアップデート</param>
        /// <param name="UpdateRequiredMessage">アップデート必須メッセージ</param>
        /// <param name="ValidateProductInCoinCharge">コインチャージ製品の検証</param>
        /// <param name="ValidateProductInHome">ホーム製品の検証</param>
        /// <param name="VRMUploadFailureMessage">VRMアップロード失敗メッセージ</param>
        /// <param name="VRMUploadingMessage">モデルアップロード中メッセージ</param>
        /// <param name="WaitForUnityIap">UnityIapの応答を待つ</param>
        /// <param name="WorldInvitationConfirmation">ワールド招待</param>
        public MainTransform
            (
                string AgeConfirmation,
                string Agree,
                BundleDownloadConfirmation.BundleDownloadConfirmation BundleDownloadConfirmation,
                BundleDownloadRetry.BundleDownloadRetry BundleDownloadRetry,
                CancelDialog.CancelDialog CancelDialog,
                CharacterNaming.CharacterNaming CharacterNaming,
                CharacterRenaming.CharacterRenaming CharacterRenaming,
                CoinChargeWarning.CoinChargeWarning CoinChargeWarning,
                DeleteAccountDataConfirmation.DeleteAccountDataConfirmation DeleteAccountDataConfirmation,
                DeleteCharacterConfirmation.DeleteCharacterConfirmation DeleteCharacterConfirmation,
                DeleteModelConfirmation.DeleteModelConfirmation DeleteModelConfirmation,
                FirstCharacterCreationMessage.FirstCharacterCreationMessage FirstCharacterCreationMessage,
                string Help,
                LoginFailureMessage.LoginFailureMessage LoginFailureMessage,
                LogoutConfirmation.LogoutConfirmation LogoutConfirmation,
                MaintenanceMessage.MaintenanceMessage MaintenanceMessage,
                ModelNaming.ModelNaming ModelNaming,
                ModelRenaming.ModelRenaming ModelRenaming,
                Naming.Naming Naming,
                string Notice,
                PrivacyPolicyConfirmation.PrivacyPolicyConfirmation PrivacyPolicyConfirmation,
                PurchaseDeferred.PurchaseDeferred PurchaseDeferred,
                RequireToBackToHomeToAcceptInvitation.RequireToBackToHomeToAcceptInvitation RequireToBackToHomeToAcceptInvitation,
                RequireToBackToHomeToShooting.RequireToBackToHomeToShooting RequireToBackToHomeToShooting,
                RetryFetchCoin.RetryFetchCoin RetryFetchCoin,
                StudioFetchFailedMessage.StudioFetchFailedMessage StudioFetchFailedMessage,
                UpdateApplicationConfirmation.UpdateApplicationConfirmation UpdateApplicationConfirmation,
                UpdateAssetBundle.UpdateAssetBundle UpdateAssetBundle,
                UpdateRequiredMessage.UpdateRequiredMessage UpdateRequiredMessage,
                ValidateProductInCoinCharge.ValidateProductInCoinCharge ValidateProductInCoinCharge,
                ValidateProductInHome.ValidateProductInHome ValidateProductInHome,
                VRMUploadFailureMessage.VRMUploadFailureMessage VRMUploadFailureMessage,
                string VRMUploadingMessage,
                WaitForUnityIap.WaitForUnityIap WaitForUnityIap,
                WorldInvitationConfirmation.WorldInvitationConfirmation WorldInvitationConfirmation
            )
        {
            // Every argument is stored as given, with no null or empty check. A missing text
            // surfaces only where a view reads it.
            this.AgeConfirmation = AgeConfirmation;
            // Parameters follow alphabetical order, not screen order. Two adjacent string
            // arguments swapped by a caller still compile, so keep the order when adding a member.
            this.Agree = Agree;
            // Sub-dialog objects are kept by reference and never copied. This holder stays
            // read-only only because every nested type exposes get-only members.
            _bundleDownloadConfirmation = BundleDownloadConfirmation;
            // Field writes follow the parameter list one for one in the same order, so comparing
            // the two lists side by side shows a missing or doubled assignment.
            _bundleDownloadRetry = BundleDownloadRetry;
            _cancelDialog = CancelDialog;
            _characterNaming = CharacterNaming;
            _characterRenaming = CharacterRenaming;
            _coinChargeWarning = CoinChargeWarning;
            // A readonly field left out of this constructor still compiles and keeps its default
            // null, so each new field needs its own line here.
            _deleteAccountDataConfirmation = DeleteAccountDataConfirmation;
            _deleteCharacterConfirmation = DeleteCharacterConfirmation;
            _deleteModelConfirmation = DeleteModelConfirmation;
            _firstCharacterCreationMessage = FirstCharacterCreationMessage;
            // Help, Notice and VRMUploadingMessage are plain strings set here. All other members
            // are grouped dialog objects.
            this.Help = Help;
            // Field writes need no this. prefix because the underscore names cannot be confused
            // with parameters; only the auto-property writes, Help above and Notice below, use it.
            _loginFailureMessage = LoginFailureMessage;
            _logoutConfirmation = LogoutConfirmation;
            _maintenanceMessage = MaintenanceMessage;
            _modelNaming = ModelNaming;
            _modelRenaming = ModelRenaming;
            _naming = Naming;
            // Each write here is independent of the others, so their order affects only
            // readability, not the resulting object.
            this.Notice = Notice;
            _privacyPolicyConfirmation = PrivacyPolicyConfirmation;
            _purchaseDeferred = PurchaseDeferred;
            _requireToBackToHomeToAcceptInvitation = RequireToBackToHomeToAcceptInvitation;
            _requireToBackToHomeToShooting = RequireToBackToHomeToShooting;
            _retryFetchCoin = RetryFetchCoin;
            _studioFetchFailedMessage = StudioFetchFailedMessage;
            _updateApplicationConfirmation = UpdateApplicationConfirmation;
            _updateAssetBundle = UpdateAssetBundle;
            _updateRequiredMessage = UpdateRequiredMessage;
            _validateProductInCoinCharge = ValidateProductInCoinCharge;
            _validateProductInHome = ValidateProductInHome;
            // The property keeps the parameter's VRMUploadFailureMessage spelling; only the field
            // differs in case.
            _vrmUploadFailureMessage = VRMUploadFailureMessage;
            // VRMUploadingMessage sits apart from VRMUploadFailureMessage as a single string, with
            // no Title or Description of its own.
            this.VRMUploadingMessage = VRMUploadingMessage;
            // The constructor does nothing after these last two writes, so the object is complete
            // once this line and the next have run.
            _waitForUnityIap = WaitForUnityIap;
            _worldInvitationConfirmation = WorldInvitationConfirmation;
        }
    }
}
