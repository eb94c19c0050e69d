/*
 * Drives the shared Windows Forms and DevExpress dialogs and controls as a user would. A dialog is
 * shown modally, and the test queues its input through BeginInvoke from the Shown event or through
 * Application.Idle, so the input runs inside the dialog's message loop and ends by clicking the OK
 * button. The Find and OkButton helpers search a control tree depth-first for the first matching
 * child, and Create reaches non-public constructors through reflection. Other tests check that the
 * recent-files list persists through its file and that designer-built forms construct. They also
 * check how list items move and how number-of-decimals attributes map onto nested property-grid
 * rows.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid;
using Lantenia.Common.CustomAttributes;
using Lantenia.Common.Forms.BackStageViewControls;
using Lantenia.Common.Forms.CustomForms;
using Lantenia.Common.Forms.CustomRepositoryItems;
using Lantenia.Common.Forms.IO;
using Lantenia.Common.Forms.SelectLanguageForms;
using Lantenia.Common.LanguageHandling;
using Lantenia.Common.MessageHelpers;
using Xunit;

namespace Lantenia.Tests
{
    public class CommonFormsTests
    {
        [Fact]
        public void RecentFilesListKeepsOrderThroughSaveAndLoad()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            try
            {
                // No save is called, so the test relies on AddItem and RemoveItem writing the
                // file; a fresh instance reads the list back newest first, with b gone.
                MRU mru = NewMru(file);
                mru.AddItem("a.pcsdb");
                mru.AddItem("b.pcsdb");
                mru.AddItem("c.pcsdb");
                mru.RemoveItem("b.pcsdb");

                MRU loaded = NewMru(file);
                Assert.Equal(new[] { "c.pcsdb", "a.pcsdb" }, loaded.MruItemList.Cast<object>().Select(o => o.ToString()));
            }
            finally
            {
                // Runs even when an assertion fails, so no ini file is left in the temporary
                // folder.
                File.Delete(file);
            }
        }

        [Fact]
        public void LanguageDialogReturnsChosenLanguage()
        {
            // The form offers DK and then SE; the test expects the first offered language to be
            // selected when the form appears.
            using (var form = new SelectLanguageForm(new[] { LanguageEnum.DK, LanguageEnum.SE }))
            {
                LanguageEnum offeredFirst = LanguageEnum.UNKNOWN;
                // BeginInvoke posts the input to the message loop that ShowDialog runs below, so
                // it executes after Shown returns, while the form is open.
                form.Shown += (s, e) => form.BeginInvoke((Action)(() =>
                {
                    offeredFirst = form.Language;
                    Find<RadioGroup>(form).EditValue = LanguageEnum.SE;
                    OkButton(form).PerformClick();
                }));

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(LanguageEnum.DK, offeredFirst);
                Assert.Equal(LanguageEnum.SE, form.Language);
            }
        }

        [Theory]
        [InlineData("42", 42)]
        [InlineData("", 0)] // an entry that does not parse gives default(T), as ConvertTo says
        public void InputBoxReturnsEnteredNumber(string entered, int expected)
        {
            // The starting value 7 is not what comes back for an empty entry: the test expects 0.
            var args = new InputBoxEventArgs<int>("message", "caption", "value", MessageType.OKCancel, 7);
            using (var box = new MessageWithInputBox<int>(args))
            {
                box.Shown += (s, e) => box.BeginInvoke((Action)(() =>
                {
                    Find<TextEdit>(box).EditValue = entered;
                    OkButton(box).PerformClick();
                }));

                // ShowBox returns only once the OK click closes the box; after that, ReturnValue
                // holds the converted entry.
                Assert.Equal(MessageUserReply.OK, box.ShowBox());
                Assert.Equal(expected, args.ReturnValue);
            }
        }

        [Fact]
        public void EnterStringDialogReturnsTextAndRefusesEmptyEntry()
        {
            bool okEnabledWhenEmpty = true;
            EventHandler idle = null;
            // ShowBox creates its dialog inside the call, so nothing can be hooked in advance. The
            // Idle handler waits until a visible dialog exists, then unhooks itself so that it
            // acts only once.
            idle = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<EnterStringDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                Application.Idle -= idle;
                var text = Find<TextBox>(dialog);
                // Typing x and then clearing it fires a change to empty text, which must leave OK
                // disabled.
                text.Text = "x";
                text.Text = string.Empty;
                // IButtonControl has no Enabled property, hence the cast to Control.
                okEnabledWhenEmpty = ((Control)OkButton(dialog)).Enabled;
                text.Text = "Stand 12";
                OkButton(dialog).PerformClick();
            };
            Application.Idle += idle;

            Assert.Equal("Stand 12", EnterStringDialog.ShowBox("title", "label"));
            Assert.False(okEnabledWhenEmpty);
        }

        [Fact]
        public void DesignerBuiltFormsAndControlsOpen()
        {
            var messageArgs = new MessageEventArgs("message", "caption", MessageType.OK | MessageType.Information, new System.Text.StringBuilder());
            // Create passes BindingFlags.NonPublic, so the first three controls can be built
            // through constructors that need not be public.
            Control[] controls =
            {
                Create<DetailsMessageBox>(messageArgs),
                Create<CustomMessageBox>("title", "message", string.Empty),
                Create<EnterStringDialog>("title", "label", "description", new System.Text.StringBuilder()),
                new MessageWithInputBox<double>(new InputBoxEventArgs<double>("m", "c", "v", MessageType.YesNo, 1.5)),
                new SelectFromListControl(),
                new CaptionControl("caption"),
                new OpenRecentItemControl(),
                new SelectLanguageForm(new[] { LanguageEnum.DK }),
                new BooleanRadioGroup(),
            };
            // Before any option is chosen the yes/no group answers no.
            Assert.False(((BooleanRadioGroup)controls[controls.Length - 1]).IsTrue());
            // The controls are disposed one by one because they are not in a using block and are
            // never shown.
            foreach (Control control in controls)
                control.Dispose();

            // The file-dialog editor finds its own repository item under its registered name, and
            // is registered with a view info class.
            using (var fileEdit = new CustomFileDialogEdit())
                Assert.IsType<OpenFileDialogRepositoryItem>(fileEdit.Properties);
            Assert.True(typeof(BaseEditViewInfo).IsAssignableFrom(
                EditorRegistrationInfo.Default.Editors[OpenFileDialogRepositoryItem.CustomEditName].ViewInfoType));
        }

        [Fact]
        public void MovingAListItemMovesThatItemOnly()
        {
            using (var control = new SelectFromListControl())
            {
                // Items that differ in case only: the moved one must leave, not the first match.
                control.Populate(new[] { "pine", "Pine", "PINE" }, null);
                // The list box and the add button are private fields read by name through
                // reflection, so renaming them breaks this test.
                Func<string, object> field = name => typeof(SelectFromListControl)
                    .GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                var available = (ListBoxControl)field("ListBoxAvailableItems");
                // The item at index 2 is read back rather than assumed, in case the control
                // reorders what Populate gave it.
                string moved = (string)available.Items[2];
                available.SetSelected(2, true);
                ((SimpleButton)field("BtnAddItem")).PerformClick();

                Assert.Equal(new[] { moved }, control.GetSelectedItems());
                Assert.DoesNotContain(moved, available.Items.Cast<string>());
                // Two items remaining shows that exactly one left, not every match that ignores
                // case.
                Assert.Equal(2, available.ItemCount);
            }
        }

        [Fact]
        public void NestedPropertyGridRowsTakeTheirOwnFormatAndEditor()
        {
            using (var grid = new PropertyGridControl { SelectedObject = new GridStand() })
            {
                var editor = new RepositoryItemTextEdit();
                // Formats are assigned first, then the editor goes to the rows that carry
                // NumberOfDecimalsAttribute.
                grid.AssignNumberOfDecimalsFormat();
                grid.AssignEditor<NumberOfDecimalsAttribute>(editor, null);

                var perHectare = grid.GetRowByFieldName("Volume.PerHectare").Properties;
                // The child's own attribute of 3 decimals gives n3, not the parent's 1.
                Assert.Equal("n3", perHectare.Format.FormatString);
                Assert.Same(editor, perHectare.RowEdit);
                // The attribute of the parent property is not the child's.
                Assert.Null(grid.GetRowByFieldName("Volume.Total").Properties.RowEdit);
            }
        }

        public class GridStand
        {
            /// <summary>
            /// ExpandableObjectConverter makes the grid show Volume's properties as child rows,
            /// with field names Volume.PerHectare and Volume.Total.
            /// </summary>
            [TypeConverter(typeof(ExpandableObjectConverter)), NumberOfDecimals(1)]
            public GridVolume Volume { get; set; } = new GridVolume();
        }

        public class GridVolume
        {
            [NumberOfDecimals(3)]
            public double PerHectare { get; set; }
            public double Total { get; set; }
        }

        private static MRU NewMru(string file)
        {
            // The file name must be set before InitMostRecentItems, which loads the list from that
            // file; each call builds a fresh instance, so a reload is checked against what was
            // saved.
            var mru = new MRU(MRU.MruItemType.File, new RecentItemControl(), new RecentStackPanel(), null, null, null, false, true);
            // A rooted name stays as it is when MRU joins it to the user's data folder.
            mru.MruFilesFileName = file;
            mru.InitMostRecentItems();
            return mru;
        }

        private static T Create<T>(params object[] args) where T : Control
        {
            // The binding flags include NonPublic, so constructors that are not public are found
            // too; the arguments must fit one constructor's parameters.
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            // Searches depth-first: each child is tested, then searched inside, before the next
            // sibling; the result is null when nothing matches.
            foreach (Control child in parent.Controls)
            {
                var found = child as T ?? Find<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        private static IButtonControl OkButton(Control parent)
        {
            // Finds the first button, depth-first, whose DialogResult is OK; clicking such a
            // button on a modal form closes the form with that result.
            foreach (Control child in parent.Controls)
            {
                var button = child as IButtonControl;
                if (button != null && button.DialogResult == DialogResult.OK) return button;
                button = OkButton(child);
                if (button != null) return button;
            }
            return null;
        }
    }
}
