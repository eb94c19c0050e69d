namespace Lantenia.Common.LanguageHandling
{
  using System;
  using System.Globalization;

  /// <summary>
  /// The language helpers.
  /// </summary>
  public static class LanguageHelpers
  {
    /// <summary>
    /// Selectes CultureInfo given an enum value corresponding to the language of interest.
    /// </summary>
    /// <param name="language">
    /// The language.
    /// </param>
    /// <returns>
    /// Culture information. 
    /// CultureInfo as given by InstalledUICulture, if this reflects the language given in language
    /// else CultureInfo of language given in language.
    /// </returns>
    public static CultureInfo GetCultureInfo(LanguageEnum language)
    {
      // Swedish is always returned for a Swedish request.
      CultureInfo cultureSwedish = CultureInfo.CreateSpecificCulture("sv-se");
      if (language == LanguageEnum.SE)
      {
          return cultureSwedish;
      }

      // For any other language, Swedish is still returned when the installed UI culture equals
      // sv-SE. Otherwise en-US is returned.
      CultureInfo cultureInstalledUi = CultureInfo.InstalledUICulture;
      if (cultureInstalledUi.Equals(cultureSwedish))
      {
        return cultureSwedish;
      }

      return CultureInfo.CreateSpecificCulture("en-US");
    }
  }
}
