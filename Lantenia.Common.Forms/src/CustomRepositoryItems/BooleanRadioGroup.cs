/*
 * Provides a yes/no radio group editor for DevExpress whose edit value is a bool. The repository
 * item fills itself with one true item and one false item. Both the editor and its repository item
 * report the same editor type name, and RegisterBooleanCustomEdit uses that name as the key when
 * it adds the pair to the DevExpress editor registry. Both static constructors call that
 * registration, so it runs as soon as either type is first touched.
 */
namespace Lantenia.Common.Forms.CustomRepositoryItems
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using Properties;

    [ToolboxItem(true)]
    public class BooleanRadioGroup : RadioGroup
    {
        static BooleanRadioGroup()
        {
            RepositoryBooleanRadioGroup.RegisterBooleanCustomEdit();
        }

        public BooleanRadioGroup()
        {

        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryBooleanRadioGroup Properties
        {
            // Returns null if the underlying repository item is not a RepositoryBooleanRadioGroup,
            // because it uses a plain as cast.
            get { return base.Properties as RepositoryBooleanRadioGroup; }
        }

        public bool IsTrue()
        {
            // A null edit value counts as false. Otherwise the value's text is parsed, so "True"
            // gives true, and text that bool.Parse rejects throws a FormatException.
            return this.EditValue != null && bool.Parse(this.EditValue.ToString());
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryBooleanRadioGroup.CustomEditName;
            }
        }
    }

    [UserRepositoryItem("RegisterBooleanCustomEdit")]
    public class RepositoryBooleanRadioGroup : RepositoryItemRadioGroup
    {
        public const string CustomEditName = "BooleanCustomEdit";

        static RepositoryBooleanRadioGroup()
        {
            RegisterBooleanCustomEdit();
        }

        public RepositoryBooleanRadioGroup()
        {
            var yes = new RadioGroupItem(true, Resources.BooleanRadioGroup_Yes);
            var no = new RadioGroupItem(false, Resources.BooleanRadioGroup_No);

            this.Items.Add(yes);
            this.Items.Add(no);

            // Two columns place the yes and no items side by side on one row.
            Columns = 2;
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryBooleanRadioGroup.CustomEditName;
            }
        }

        public static void RegisterBooleanCustomEdit()
        {
            Image image = null;
            // Editor registration.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                CustomEditName,
                typeof(BooleanRadioGroup),
                typeof(RepositoryBooleanRadioGroup),
                typeof(DevExpress.XtraEditors.ViewInfo.RadioGroupViewInfo),
                new DevExpress.XtraEditors.Drawing.RadioGroupPainter(), true,
                image));
        }

        public override void Assign(RepositoryItem item)
        {
            // Wrapping the copy in BeginUpdate and EndUpdate applies the base changes as one
            // update, and the finally block ends the update even when the base Assign throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
