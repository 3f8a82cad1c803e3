/*
 * Pairs a CrowdinLanguageCode string with a DotNetCultureInfoName string, storing both as given
 * without checking that either is valid.
 */
namespace MilaBex.UI.Messages.Translation
{
  public sealed class Translation
  {
    public string CrowdinLanguageCode { get; }
    public string DotNetCultureInfoName { get; }
    public Translation(string CrowdinLanguageCode, string DotNetCultureInfoName)
    {
      this.CrowdinLanguageCode = CrowdinLanguageCode;
      this.DotNetCultureInfoName = DotNetCultureInfoName;
    }
  }
}
