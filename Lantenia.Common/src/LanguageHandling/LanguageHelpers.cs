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

      // Any other language is given en-US: the installed UI culture when it equals en-US,
      // otherwise a new en-US culture.
      CultureInfo cultureEnglish = CultureInfo.CreateSpecificCulture("en-US");
      CultureInfo cultureInstalledUi = CultureInfo.InstalledUICulture;
      if (cultureInstalledUi.Equals(cultureEnglish))
      {
        return cultureInstalledUi;
      }

      return cultureEnglish;
    }
  }
}
