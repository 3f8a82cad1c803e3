/*
 * Holds eighteen strings, one per get-only property, all set once by a single constructor and
 * never checked or changed afterwards.
 */
namespace MilaBex.UI.Messages.URL
{
  public sealed class URL
  {
    public string About3DPrintCaution { get; }
    public string About3DPrintFactory { get; }
    public string AboutBetaModelImport { get; }
    public string AboutColorAdjust { get; }
    public string AboutItemAndCustomize { get; }
    public string AboutKeyboardShortcut { get; }
    public string AboutSkinMask { get; }
    public string DownloadBeta { get; }
    public string Guideline { get; }
    public string Help { get; }
    public string HowToChangeExpression { get; }
    public string HowToCustomizeHair { get; }
    public string HowToSwingHair { get; }
    public string OfficialVersionHelpPage { get; }
    public string PrivacyPolicy { get; }
    public string StudioOfficialDistribution { get; }
    public string StudioTermsOfUse { get; }
    public string VRoidHub { get; }
    /// <summary>
    /// All eighteen parameters are strings in alphabetical order of their names, so positional
    /// arguments can be swapped or shifted without a compile error. Adding a property in its
    /// alphabetical place moves every later parameter, and each call site written by position must
    /// then be updated; named arguments avoid both problems. A null or empty value is stored as is.
    /// </summary>
    public URL(string About3DPrintCaution, string About3DPrintFactory, string AboutBetaModelImport, string AboutColorAdjust, string AboutItemAndCustomize, string AboutKeyboardShortcut, string AboutSkinMask, string DownloadBeta, string Guideline, string Help, string HowToChangeExpression, string HowToCustomizeHair, string HowToSwingHair, string OfficialVersionHelpPage, string PrivacyPolicy, string StudioOfficialDistribution, string StudioTermsOfUse, string VRoidHub)
    {
      this.About3DPrintCaution = About3DPrintCaution;
      this.About3DPrintFactory = About3DPrintFactory;
      this.AboutBetaModelImport = AboutBetaModelImport;
      this.AboutColorAdjust = AboutColorAdjust;
      this.AboutItemAndCustomize = AboutItemAndCustomize;
      this.AboutKeyboardShortcut = AboutKeyboardShortcut;
      this.AboutSkinMask = AboutSkinMask;
      this.DownloadBeta = DownloadBeta;
      this.Guideline = Guideline;
      this.Help = Help;
      this.HowToChangeExpression = HowToChangeExpression;
      this.HowToCustomizeHair = HowToCustomizeHair;
      this.HowToSwingHair = HowToSwingHair;
      this.OfficialVersionHelpPage = OfficialVersionHelpPage;
      this.PrivacyPolicy = PrivacyPolicy;
      this.StudioOfficialDistribution = StudioOfficialDistribution;
      this.StudioTermsOfUse = StudioTermsOfUse;
      this.VRoidHub = VRoidHub;
    }
  }
}
