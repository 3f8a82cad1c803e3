/*
 * Holds one set of localized message groups per language and picks the set to use from a static
 * current language code, falling back to "en" when the code is unset or unknown. Two static tables
 * are filled from MessagesLoader when the type is first used: one maps a language code to a
 * Messages instance, the other maps it to a flat key-value dictionary. Current and
 * CurrentDictionary each look up CurrentCrowdinLanguageCode in their own table. Setting that code
 * notifies subscribers of OnMessagesLanguageChange, so they can read the new Current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI.Messages.BlendShape;
using MilaBex.UI.Messages.BugReportDialog;
using MilaBex.UI.Messages.BuildTarget;
using MilaBex.UI.Messages.Common;
using MilaBex.UI.Messages.ExportDialogController;
using MilaBex.UI.Messages.GUI;
using MilaBex.UI.Messages.HairEditor;
using MilaBex.UI.Messages.Main;
using MilaBex.UI.Messages.Mobile;
using MilaBex.UI.Messages.Model;
using MilaBex.UI.Messages.PushNotification;
using MilaBex.UI.Messages.Quality;
using MilaBex.UI.Messages.RenameDialogController;
using MilaBex.UI.Messages.SaveAsDialogController;
using MilaBex.UI.Messages.Scripts;
using MilaBex.UI.Messages.Studio;
using MilaBex.UI.Messages.Tools;
using MilaBex.UI.Messages.Translation;
using MilaBex.UI.Messages.UI;
using MilaBex.UI.Messages.UnsavedDialogController;
using MilaBex.UI.Messages.URL;
using MilaBex.UI.Messages.V1;
using MilaBex.UI.Messages.VRoidHub;
using MilaBex.UI.Messages.VRoidStudio;
using MilaBex.UI.Messages.WindowTitle;

namespace MilaBex.UI.Messages {
    public sealed partial class Messages {
        /// <summary>
        /// Each argument is stored as given, with no null checks, so a null group stays null in its
        /// property.
        /// </summary>
        public Messages(
            BlendShape.BlendShape BlendShape,
            BugReportDialog.BugReportDialog BugReportDialog,
            BuildTarget.BuildTarget BuildTarget,
            Common.Common Common,
            ExportDialogController.ExportDialogController ExportDialogController,
            GUI.GUI GUI,
            HairEditor.HairEditor HairEditor,
            Main.Main Main,
            Mobile.Mobile Mobile,
            Model.Model Model,
            PushNotification.PushNotification PushNotification,
            Quality.Quality Quality,
            RenameDialogController.RenameDialogController RenameDialogController,
            SaveAsDialogController.SaveAsDialogController SaveAsDialogController,
            Scripts.Scripts Scripts,
            Studio.Studio Studio,
            Tools.Tools Tools,
            Translation.Translation Translation,
            UI.UI UI,
            UnsavedDialogController.UnsavedDialogController UnsavedDialogController,
            URL.URL URL,
            V1.V1 V1,
            VRoidHub.VRoidHub VRoidHub,
            VRoidStudio.VRoidStudio VRoidStudio,
            WindowTitle.WindowTitle WindowTitle) {
            this.BlendShape = BlendShape;
            this.BugReportDialog = BugReportDialog;
            this.BuildTarget = BuildTarget;
            this.Common = Common;
            this.ExportDialogController = ExportDialogController;
            this.GUI = GUI;
            this.HairEditor = HairEditor;
            this.Main = Main;
            this.Mobile = Mobile;
            this.Model = Model;
            this.PushNotification = PushNotification;
            this.Quality = Quality;
            this.RenameDialogController = RenameDialogController;
            this.SaveAsDialogController = SaveAsDialogController;
            this.Scripts = Scripts;
            this.Studio = Studio;
            this.Tools = Tools;
            this.Translation = Translation;
            this.UI = UI;
            this.UnsavedDialogController = UnsavedDialogController;
            this.URL = URL;
            this.V1 = V1;
            this.VRoidHub = VRoidHub;
            this.VRoidStudio = VRoidStudio;
            this.WindowTitle = WindowTitle;
        }

        /// <summary>
        /// These properties are get-only, so an instance's groups cannot change after construction;
        /// switching language means reading a different instance through Current.
        /// </summary>
        public BlendShape.BlendShape BlendShape { get; }
        public BugReportDialog.BugReportDialog BugReportDialog { get; }
        public BuildTarget.BuildTarget BuildTarget { get; }
        public Common.Common Common { get; }
        public ExportDialogController.ExportDialogController ExportDialogController { get; }
        public GUI.GUI GUI { get; }
        public HairEditor.HairEditor HairEditor { get; }
        public Main.Main Main { get; }
        public Mobile.Mobile Mobile { get; }
        public Model.Model Model { get; }
        public PushNotification.PushNotification PushNotification { get; }
        public Quality.Quality Quality { get; }
        public RenameDialogController.RenameDialogController RenameDialogController { get; }
        public SaveAsDialogController.SaveAsDialogController SaveAsDialogController { get; }
        public Scripts.Scripts Scripts { get; }
        public Studio.Studio Studio { get; }
        public Tools.Tools Tools { get; }
        public Translation.Translation Translation { get; }
        public UI.UI UI { get; }
        public UnsavedDialogController.UnsavedDialogController UnsavedDialogController { get; }
        public URL.URL URL { get; }
        public V1.V1 V1 { get; }
        public VRoidHub.VRoidHub VRoidHub { get; }
        public VRoidStudio.VRoidStudio VRoidStudio { get; }
        public WindowTitle.WindowTitle WindowTitle { get; }

        /// <summary>
        /// Default fallback language
        /// </summary>
        const string fallbackCrowdinLanguageCode = "en";

        /// <summary>
        /// Dictionary of locale specific Messages
        /// </summary>
        static readonly Dictionary<string, Messages> s_localeDictionary = MessagesLoader.Load();

        /// <summary>
        /// Fallback language Messages
        /// </summary>
        public static Messages Fallback {
            // The indexer throws KeyNotFoundException if the loaded table has no "en" entry, and
            // both Current and CurrentDictionary end up here on a miss. If either loader call
            // throws while the static fields are being set up, C# reports it as a
            // TypeInitializationException on the first use of any static member.
            get {
                return s_localeDictionary[fallbackCrowdinLanguageCode];
            }
        }

        /// <summary>
        /// Current language Messages
        /// </summary>
        public static Messages Current {
            get {
                // For example, if the code is "fr" and the loader produced no "fr" entry,
                // TryGetValue fails and the "en" instance is returned instead.
                if (s_localeDictionary.TryGetValue(CurrentCrowdinLanguageCode, out var value)) {
                    return value;
                }
                else {
                    return Fallback;
                }
            }
        }

        /// <summary>
        /// Dictionary of locale specific key-values
        /// </summary>
        static readonly Dictionary<string, Dictionary<string, string>> s_localeStringDictionary = MessagesLoader.LoadDictionary();

        /// <summary>
        /// Current language key-values
        /// </summary>
        public static Dictionary<string, string> CurrentDictionary {
            get {
                // This looks up a separate table from Current's, so a code can be present in one
                // table and missing from the other. Each property then falls back on its own.
                if (s_localeStringDictionary.TryGetValue(CurrentCrowdinLanguageCode, out var value)) {
                    return value;
                }

                // Same failure mode as Fallback: if the string table has no "en" entry, this
                // indexer throws.
                return s_localeStringDictionary[fallbackCrowdinLanguageCode];
            }
        }

        /// <summary>
        ///     Dictionary of all locale specific translations.
        ///     LangCode -> Messages
        /// </summary>
        public static IReadOnlyDictionary<string, Messages> All => s_localeDictionary;

        /// <summary>
        /// CrowdinLanguageCode for current Messages.
        /// </summary>
        static string s_currentCrowdinLanguageCode;
        public static string CurrentCrowdinLanguageCode {
            get {
                // Until the setter is first called, every read of this property logs an error and
                // returns "en". Nothing is cached, so each translation lookup made that early logs
                // again.
                if (s_currentCrowdinLanguageCode == null) {
                    Debug.LogErrorFormat("Translation was happen before CurrentCrowdinLanguageCode setup. Use fallback crowdin language code ({0})", fallbackCrowdinLanguageCode);
                    return fallbackCrowdinLanguageCode;
                }

                return s_currentCrowdinLanguageCode;
            }

            set {
                // The value is not checked, so an unknown code is stored as is and later lookups
                // fall back to "en". Assigning null returns to the unset, error-logging state.
                s_currentCrowdinLanguageCode = value;
                // Raised on every assignment, even when the value does not change. The
                // null-conditional call means having no subscribers is fine. Handlers run
                // synchronously after the new code is stored, so they already see the new Current.
                OnMessagesLanguageChange?.Invoke();
            }
        }

        /// <summary>
        /// This is a public field rather than an event, so any code can overwrite or invoke it.
        /// Subscribers should use += so that they do not drop other handlers.
        /// </summary>
        public static Action OnMessagesLanguageChange;
    }
}
