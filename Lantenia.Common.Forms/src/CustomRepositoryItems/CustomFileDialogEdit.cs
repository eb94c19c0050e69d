/*
 * Defines a TextEdit-based editor and a matching hyperlink-edit repository item, tied together
 * under the name "OpenFileDialogEdit". RegisterCustomEdit adds the pair to the DevExpress editor
 * registry with the button-edit view info and painter, so the editor is drawn as a button edit.
 * Both static constructors trigger that registration, so it is in place before either type is
 * used. The EditorTypeName overrides return the registered name, which is how the editor and its
 * repository item are matched to each other.
 */
namespace Lantenia.Common.Forms.CustomRepositoryItems
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.Drawing;

    //http://documentation.devexpress.com/#WindowsForms/DevExpressXtraEditorsRepositoryRepositoryItem_Assigntopic
    [ToolboxItem(true)]
    public class CustomFileDialogEdit : TextEdit
    {
        static CustomFileDialogEdit()
        {
            OpenFileDialogRepositoryItem.RegisterCustomEdit();
        }

        public CustomFileDialogEdit()
        {

        }

        public override string EditorTypeName
        {
            get
            {
                return OpenFileDialogRepositoryItem.CustomEditName;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new OpenFileDialogRepositoryItem Properties
        {
            // Yields null when the base repository item is of another type, because of the as
            // cast.
            get { return base.Properties as OpenFileDialogRepositoryItem; }
        }
    }

    [UserRepositoryItem("OpenFileDialogEdit")]
    public class OpenFileDialogRepositoryItem : RepositoryItemHyperLinkEdit
    {
        public const string CustomEditName = "OpenFileDialogEdit";

        static OpenFileDialogRepositoryItem()
        {
            RegisterCustomEdit();
        }

        public OpenFileDialogRepositoryItem()
        {

        }

        public override string EditorTypeName
        {
            get
            {
                return CustomEditName;
            }
        }

        public static void RegisterCustomEdit()
        {
            // No toolbox image is supplied, so the registration carries a null image.
            Image image = null;
            // Editor registration.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                CustomEditName,
                typeof(CustomFileDialogEdit),
                typeof(OpenFileDialogRepositoryItem),
                typeof(DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo),
                new ButtonEditPainter(),
                true,
                image));
        }

        public override void Assign(RepositoryItem item)
        {
            // The update bracket makes the copied settings apply as one change, and the finally
            // block guarantees that EndUpdate runs even if the copy fails.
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
