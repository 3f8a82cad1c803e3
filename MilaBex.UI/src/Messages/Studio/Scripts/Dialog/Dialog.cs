/*
 * Builds the read-only strings for a settings dialog as two branches under Dialog. View holds six
 * objects for the language, preview quality and theme options, and ViewModel holds a
 * SettingDialogViewModel with a Title. The six View objects come in pairs, a plain one and a
 * Transform one, whose string properties match by name. Every property is get-only and set only in
 * a constructor, so the tree is built from its leaves upward.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.Dialog
{
    public sealed class Dialog
    {
        public View.View View { get; }
        public ViewModel.ViewModel ViewModel { get; }

        /// <summary>
        /// View and ViewModel are sibling branches with no reference to each other, and both must
        /// be built before this call.
        /// </summary>
        public Dialog(View.View View, ViewModel.ViewModel ViewModel)
        {
            this.View = View;
            this.ViewModel = ViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.ViewModel
{
    public sealed class ViewModel
    {
        public SettingDialogViewModel.SettingDialogViewModel SettingDialogViewModel { get; }

        public ViewModel(SettingDialogViewModel.SettingDialogViewModel SettingDialogViewModel)
        {
            this.SettingDialogViewModel = SettingDialogViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.ViewModel.SettingDialogViewModel
{
    public sealed class SettingDialogViewModel
    {
        public string Title{ get; }
        /// <summary>
        /// Title is stored as given, with no null or empty check.
        /// </summary>
        public SettingDialogViewModel(string Title)
        {
            this.Title = Title;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.View
{
    public sealed class View
    {
        public LanguageSetting.LanguageSetting LanguageSetting { get; }
        public LanguageSettingTransform.LanguageSettingTransform LanguageSettingTransform { get; }
        public PreviewQualitySetting.PreviewQualitySetting PreviewQualitySetting { get; }
        public PreviewQualitySettingTransform.PreviewQualitySettingTransform PreviewQualitySettingTransform { get; }
        public ThemeSetting.ThemeSetting ThemeSetting { get; }
        public ThemeSettingTransform.ThemeSettingTransform ThemeSettingTransform { get; }


        /// <summary>
        /// Takes the six option objects in pairs, each plain type followed by its Transform type.
        /// All six are distinct types, so arguments given in the wrong order fail to compile.
        /// </summary>
        public View(LanguageSetting.LanguageSetting LanguageSetting, LanguageSettingTransform.LanguageSettingTransform LanguageSettingTransform, PreviewQualitySetting.PreviewQualitySetting PreviewQualitySetting, PreviewQualitySettingTransform.PreviewQualitySettingTransform PreviewQualitySettingTransform, ThemeSetting.ThemeSetting ThemeSetting, ThemeSettingTransform.ThemeSettingTransform ThemeSettingTransform)
        {
            this.LanguageSetting = LanguageSetting;
            this.LanguageSettingTransform = LanguageSettingTransform;
            this.PreviewQualitySetting = PreviewQualitySetting;
            this.PreviewQualitySettingTransform = PreviewQualitySettingTransform;
            this.ThemeSetting = ThemeSetting;
            this.ThemeSettingTransform = ThemeSettingTransform;
        }
    }
}


namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.View.ThemeSettingTransform
{
    /// <summary>
    /// ThemeSettingTransform and ThemeSetting have identical members but are separate types, and
    /// neither converts to the other. Each needs its own instance even when the strings are the
    /// same.
    /// </summary>
    public sealed class ThemeSettingTransform
    {
        public string Dark { get; }
        public string Light { get; }

        /// <summary>
        /// Dark and Light are both strings, so reversing them compiles and swaps the stored values.
        /// </summary>
        public ThemeSettingTransform(string Dark, string Light)
        {
            this.Dark = Dark;
            this.Light = Light;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.View.ThemeSetting
{
    public sealed class ThemeSetting
    {
        public string Dark { get; }
        public string Light { get; }

        public ThemeSetting(string Dark, string Light)
        {
            this.Dark = Dark;
            this.Light = Light;
        }
    }
}


namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.View.PreviewQualitySettingTransform
{
    public sealed class PreviewQualitySettingTransform
    {
        public string HighQuality { get; }
        public string Normal { get; }

        /// <summary>
        /// HighQuality comes before Normal. Both are strings, so the order at the call site is the
        /// only thing that keeps them apart, and the same order applies to PreviewQualitySetting.
        /// </summary>
        public PreviewQualitySettingTransform(string HighQuality, string Normal)
        {
            this.HighQuality = HighQuality;
            this.Normal = Normal;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.View.PreviewQualitySetting
{
    public sealed class PreviewQualitySetting
    {
        public string HighQuality { get; }
        public string Normal { get; }

        public PreviewQualitySetting(string HighQuality, string Normal)
        {
            this.HighQuality = HighQuality;
            this.Normal = Normal;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.View.LanguageSettingTransform
{
    public sealed class LanguageSettingTransform
    {
        public string English { get; }
        public string Japanese { get; }

        /// <summary>
        /// English and Japanese are both strings, so reversing the arguments compiles and stores
        /// each under the other name. LanguageSetting takes them in the same order.
        /// </summary>
        public LanguageSettingTransform(string English, string Japanese)
        {
            this.English = English;
            this.Japanese = Japanese;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.Dialog.View.LanguageSetting
{
    public sealed class LanguageSetting
    {
        public string English { get; }
        public string Japanese { get; }

        public LanguageSetting(string English, string Japanese)
        {
            this.English = English;
            this.Japanese = Japanese;
        }
    }
}
