/*
 * Checks three small shared pieces: how a language choice maps to a culture, how an open-dialog
 * filter string is built, and how the file dialog controller returns a chosen path and remembers
 * its folder. The language test changes LC_ALL and reads culture values from a second application
 * domain. Its finally block therefore unloads that domain and restores the variable even when an
 * assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lantenia.Common.Controllers;
using Lantenia.Common.IO;
using Lantenia.Common.LanguageHandling;
using Xunit;

namespace Lantenia.Tests
{
    public class CommonTests
    {
        [Fact]
        public void LanguageChoiceGivesCultureOfThatLanguage()
        {
            // The language dialog offers DK and SE; SE must start the program in sv-SE.
            Assert.Equal("sv-SE", LanguageHelpers.GetCultureInfo(LanguageEnum.SE).Name);

            // On a machine installed in Swedish (Mono reads it from LC_ALL when a domain starts),
            // DK must not give Swedish.
            string locale = Environment.GetEnvironmentVariable("LC_ALL");
            // The variable is set before the domain is created because only a domain started
            // afterwards picks it up; the running domain keeps the culture it already read.
            Environment.SetEnvironmentVariable("LC_ALL", "sv_SE.UTF-8");
            // Passing the current SetupInformation gives the new domain the same base directory,
            // so it can load this test assembly and its references.
            AppDomain machine = AppDomain.CreateDomain("Swedish machine", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The callback runs inside the other domain, so it cannot assign this method's
                // locals; it hands its results back through the domain's named data slots, which
                // GetData reads once DoCallBack returns.
                machine.DoCallBack(() =>
                {
                    AppDomain.CurrentDomain.SetData("installed", CultureInfo.InstalledUICulture.Name);
                    AppDomain.CurrentDomain.SetData("DK", LanguageHelpers.GetCultureInfo(LanguageEnum.DK).Name);
                });
                Assert.Equal("sv-SE", machine.GetData("installed"));
                // DK gives en-US rather than anything taken from the machine's installed Swedish
                // culture.
                Assert.Equal("en-US", machine.GetData("DK"));
            }
            finally
            {
                // The domain is unloaded first and LC_ALL restored after it, so later tests in
                // this process do not see the Swedish setting. A null original value removes the
                // variable again.
                AppDomain.Unload(machine);
                Environment.SetEnvironmentVariable("LC_ALL", locale);
            }
        }

        [Fact]
        public void OpenDialogFilterListsEveryExtension()
        {
            // One list entry may hold several extensions separated by commas. "shp,shape" and
            // "dbf" give three patterns, each written as *.ext and joined by semicolons, in both
            // the description half and the pattern half.
            var filter = new FileSelectionFilter("Shape", new List<string> { "shp,shape", "dbf" });
            Assert.Equal("Shape (*.shp;*.shape;*.dbf)|*.shp;*.shape;*.dbf", filter.Filter);
            Assert.Equal("Excel (*.xlsx)|*.xlsx", FileSelectionFilterFactory.CreateFilter(FilterType.ExcelOnly));
        }

        [Fact]
        public void ControllerKeepsFolderOfChosenFileOnly()
        {
            // Answer is the path the fake dialog returns. Dir is where the controller writes the
            // folder the next dialog starts in.
            var view = new FakeView { Dir = "start", Answer = Path.Combine("data", "out", "a.xlsx") };
            var controller = new FileDialogController(view);
            Assert.Equal(view.Answer, controller.GetFileName());
            Assert.Equal(Path.Combine("data", "out"), view.Dir);

            // A cancelled dialog (null answer) makes GetFileName return null and leaves the
            // remembered folder at the last chosen one.
            view.Answer = null;
            Assert.Null(controller.GetFileName());
            Assert.Equal(Path.Combine("data", "out"), view.Dir);
        }

        /// <summary>
        /// Test double for the dialog view: only GetFileName has behaviour, and Dir records what
        /// the controller assigns.
        /// </summary>
        private class FakeView : IFileDialogView
        {
            public string Answer;
            public string Title { get; set; }
            public string DefaultFileName { get; set; }
            public string DefaultExtension { get; set; }
            public IList<string> Filters { get; set; }
            public DialogType DlgType { get; set; }
            public string Dir { get; set; }
            public FileDialogEventArgs FileDialogEventArgs { get; set; }
            public string GetFileName() { return Answer; }
        }
    }
}
