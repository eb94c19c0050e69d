/*
 * Shows one object of type T as a vertical property grid with every row expanded, and adds a
 * right-click menu to copy the grid or export it to a file. Right-clicking opens the menu. Copy
 * writes the grid as CSV into memory and puts it on the clipboard. Export asks for a file name
 * through a save dialog and picks the format from the file's extension. The last folder chosen is
 * remembered between exports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

using DevExpress.XtraPrinting;
using Lantenia.Common;
using Lantenia.Common.Controllers;
using Lantenia.Common.IO;
using Lantenia.Reports;
using Lantenia.Common.Forms.IO;
using DevExpress.Export;
using Localization;

namespace Lantenia.GridAndChartControls
{
	/// <summary>
	/// T is limited to reference types so that Populate can check its argument against null.
	/// </summary>
	public class PropertyGridControlBase<T> : PropertyGridControl where T:class
	{
		BarManager barManager1;
		PopupMenu popupMenu1;
		BarButtonItem CopyToClipboard;
		BarButtonItem ExportToFile;
		private string decimalSeparator; 
		private Lantenia.Common.Controllers.FileDialogController fileDialogController;
		/// <summary>
		/// Last folder picked in the save dialog. It is set on the dialog before each export and
		/// read back after a successful pick, so the next export opens in the same folder.
		/// </summary>
		private string dir;
		public PropertyGridControlBase()
		{
			this.decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// Changed values keep the normal record font, so edited cells do not look different
			// from the rest.
			this.Appearance.ModifiedRecordValue.Font = new Font(this.ViewInfo.PaintAppearance.RecordValue.GetFont(), DefaultFont.Style);
			this.Appearance.ModifiedRecordValue.Options.UseFont = true;
			this.OptionsBehavior.AllowDynamicRowLoading = false; //Почему-то была ошибка: значение не попадает во фрейм при DynamicRowLoading
			this.OptionsBehavior.CopyToClipboardWithRowHeaders = true;					
			RepositoryItemTextEdit rep = new RepositoryItemTextEdit();
			rep.DisplayFormat.FormatType = FormatType.Numeric;
			rep.DisplayFormat.FormatString = StringPool.LookupString(5575);
			this.RepositoryItems.Add(rep);
			// Every property of type double is shown through the numeric-format editor registered
			// just above.
			this.DefaultEditors.Add(new DefaultEditor(Type.GetType("System.Double"), rep));
			string XLSFilter = FileSelectionFilterFactory.CreateFilter(FilterType.Excel);
			string XLSXFilter = FileSelectionFilterFactory.CreateFilter(FilterType.Excel_Open_XML);
			string TextFilter = FileSelectionFilterFactory.CreateFilter(FilterType.Text_Files);
			FileDialogView fileDialogView = new FileDialogView(
				new FileDialogEventArgs(
				StringPool.LookupString(1027),
				"",
				StringPool.LookupString(643),
				new List<String>(){ XLSFilter,XLSXFilter,TextFilter},
				DialogType.Save,dir)
				);
			this.fileDialogController = new Lantenia.Common.Controllers.FileDialogController(fileDialogView);
			InitializeComponent();
			// The handler is attached after InitializeComponent, so popupMenu1 already exists when
			// the first click arrives.
			this.MouseDown+=new MouseEventHandler(OnMouseDown);
		}
		public void Populate(T data)
		{
			// Passing null clears the grid, and the expansion step is skipped because there are no
			// rows.
			this.SelectedObject = data;
			if(data != null)
			{
				this.ExpandAllRows();
			}
		}
		public void Reset()
		{
			this.SelectedObject = null;
		}	
		void InitializeComponent()
		{
			this.barManager1 = new BarManager();
			this.barManager1.Form = this;
			this.popupMenu1 = new PopupMenu(barManager1);
			this.CopyToClipboard = new BarButtonItem(barManager1, StringPool.LookupString(5469));
			this.CopyToClipboard.ItemClick += new ItemClickEventHandler(BarButtonItemClick);
			this.ExportToFile = new BarButtonItem(barManager1, StringPool.LookupString(5504));
			this.ExportToFile.ItemClick += new ItemClickEventHandler(ExportToBar);
			this.popupMenu1.AddItems(new BarItem[] {CopyToClipboard});
			this.popupMenu1.AddItems(new BarItem[] {ExportToFile});
		}
		void OnMouseDown(object sender, MouseEventArgs e)
		{
			//Если коснулись правой кнопкой
			if (e.Button == MouseButtons.Right) 
			{
				// e.Location is in control coordinates, so it is converted to the screen
				// coordinates that ShowPopup expects.
				popupMenu1.ShowPopup(this.PointToScreen(e.Location));
			} 
		}

		private void BarButtonItemClick(Object sender,ItemClickEventArgs e)
		{
			ClipboardOptions options=new ClipboardOptions(false);
			options.ClipboardMode=ClipboardMode.PlainText;
			options.CopyCollapsedData= DefaultBoolean.True;		
			MemoryStream memory=new MemoryStream(); 
			// The CSV output stays in the memory stream, and that stream object is what goes on
			// the clipboard under the comma-separated-value format.
			this.Export(ExportTarget.Csv, memory); 			
			Clipboard.SetData(DataFormats.CommaSeparatedValue, memory); 
		}
		private void ExportToBar(Object sender,ItemClickEventArgs e)
		{
			
			this.fileDialogController.View.Dir = this.dir;
			string fileName = this.fileDialogController.GetFileName();
			// A null name means the dialog was cancelled, so nothing is exported and the
			// remembered folder stays unchanged.
			if(fileName!=null)
			{
				this.dir = this.fileDialogController.View.Dir;
				string ext=Path.GetExtension(fileName);
				try
				{
					// Any extension that matches none of the three pooled strings falls through,
					// and no file is written.
					if(ext==StringPool.LookupString(625))
					{
						this.ExportToText(fileName,new TextExportOptions(){TextExportMode = TextExportMode.Value});
					}
					else
					if(ext==StringPool.LookupString(634))
					{
						this.ExportToXls(fileName, new XlsExportOptions{RawDataMode=true});
					}
					else
					if(ext==StringPool.LookupString(643))
					{
						this.ExportToXlsx(fileName, new XlsxExportOptions{RawDataMode=true});
					}
				}
				catch(Exception exception)
				{
					// Export errors are shown in a message box instead of escaping the menu click
					// handler.
					DialogResult result=XtraMessageBox.Show(exception.Message);
				}
			}
		}

	}
}
