/*
 * Supplies the auto-format preview for the grid in two steps the base frame drives.
 * GetInitializeScript returns C# source that fills the preview grid with a small generated data
 * set. GetControlsPersist strips preview-only attributes from the grid markup before it is kept.
 * The script refers to the grid by PreviewCtrl.ID, so the preview control must have an ID. When
 * the grid has no columns, the script switches on auto-generation with four sample columns, and
 * GetControlsPersist removes exactly those injected settings so they are not saved with the
 * format.
 */
using System;
using System.ComponentModel;
using System.Data; 
using System.Windows.Forms;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Design.Frames;
using Column = DevExpress.Web.ASPxGrid.Column;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class ASPxGridAutoFormatFrame : AutoFormatDesignerFrame {
		private System.ComponentModel.IContainer components = null;
		public ASPxGridAutoFormatFrame() {
			InitializeComponent();
		}
		protected ASPxGrid PreviewGrid {
			get { return PreviewCtrl as ASPxGrid; }
		}
		/// <summary>
		/// The returned text is source run by the base frame. For bound columns it adds one table
		/// column per distinct DataField. A bound column with an empty DataField takes the name the
		/// table assigned to the column just added, and gets a blank header. DataKeyField ends up
		/// as the last field added. With no columns, four fixed columns are added, the first serves
		/// as key and preview field, and auto-generation is switched on.
		/// </summary>
		protected override string GetInitializeScript() {
			// Ten rows are generated, and each cell holds the row index followed by the column
			// index, so row 2, column 3 reads "23".
			return
			@"DataSet dataSet = new DataSet();
dataSet.Tables.Add(""tempTable"");
if(" + PreviewCtrl.ID + @".Columns.Count > 0) {
for(int i = 0; i < " + PreviewCtrl.ID + @".Columns.Count; i++) {
DevExpress.Web.ASPxGrid.BoundColumn column = " + PreviewCtrl.ID + @".Columns[i] as DevExpress.Web.ASPxGrid.BoundColumn;
if(column != null)if(!dataSet.Tables[0].Columns.Contains(column.DataField)) {

dataSet.Tables[0].Columns.Add(column.DataField);
if(column.DataField == """") {
column.DataField = dataSet.Tables[0].Columns[dataSet.Tables[0].Columns.Count-1].ColumnName;
column.HeaderText = "" "";
}
" + PreviewCtrl.ID + @".DataKeyField = column.DataField;
}}
}
else {
dataSet.Tables[0].Columns.Add(""Column1"");
dataSet.Tables[0].Columns.Add(""Column2"");
dataSet.Tables[0].Columns.Add(""Column3"");
dataSet.Tables[0].Columns.Add(""Column4"");
" + PreviewCtrl.ID + @".DataKeyField = ""Column1"";
" + PreviewCtrl.ID + @".PreviewField = ""Column1"";
" + PreviewCtrl.ID + @".Width = Unit.Percentage(100);
" + PreviewCtrl.ID + @".DataMember = """";
" + PreviewCtrl.ID + @".AutoGenerateColumns = true;
}"
			+
			@"ArrayList al = new ArrayList();
for(int j = 0; j < 10; j++) {
al.Clear();
for(int i = 0; i < dataSet.Tables[0].Columns.Count; i++) {
al.Add(j.ToString() + i.ToString());
}
dataSet.Tables[0].Rows.Add(al.ToArray());
}
" + PreviewCtrl.ID + @".DataSource = dataSet;
Page.DataBind();
";
		}
		/// <summary>
		/// The key field, preview field, auto-generation flag and GroupSummary block are removed
		/// only when the grid has no columns, matching what the script set in that case. DataMember
		/// is removed in every case.
		/// </summary>
		protected override string GetControlsPersist() {
			string ctrlPersist = base.GetControlsPersist();
			if(PreviewGrid.Columns.Count == 0) {
				ctrlPersist = RemoveDataKeyField(ctrlPersist);
				ctrlPersist = RemoveGroupSummary(ctrlPersist);
				ctrlPersist = RemoveAutoGenerateColumns(ctrlPersist);
				ctrlPersist = RemovePreviewField(ctrlPersist);
			}
			ctrlPersist = RemoveDataMember(ctrlPersist);
			return ctrlPersist;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )	{
			if( disposing )	{
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each Remove method deletes every match of one attribute: its name, a quoted value with
		/// no inner quotes, and one optional trailing space. For example, DataKeyField="Column1"
		/// Width becomes Width.
		/// </summary>
		private string RemoveDataKeyField(string ctrlPersist) {
			const string strRemove = @"DataKeyField=""[^""]*"" ?";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRemove);
			return regex.Replace(ctrlPersist, "");
		}
		private string RemoveDataMember(string ctrlPersist) {
			// This pattern also takes the leading space and puts back a single space, so a
			// DataMember="" b becomes a b without losing the separator.
			const string strRemove = @" DataMember=""[^""]*"" ?";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRemove);
			return regex.Replace(ctrlPersist, @" ");
		}
		private string RemoveGroupSummary(string ctrlPersist) {
			// [\W\w]* matches any character including newlines and is greedy, so the match runs
			// from the first <GroupSummary to the last /GroupSummary> in the text.
			const string strRemove = @"<GroupSummary[\W\w]*/GroupSummary>";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRemove);
			return regex.Replace(ctrlPersist, "");
		}
		private string RemoveAutoGenerateColumns(string ctrlPersist) {
			const string strRemove = @"AutoGenerateColumns=""[^""]*"" ?";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRemove);
			return regex.Replace(ctrlPersist, "");
		}
		private string RemovePreviewField(string ctrlPersist) {
			const string strRemove = @"PreviewField=""[^""]*"" ?";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRemove);
			return regex.Replace(ctrlPersist, "");
		}
		private void InitializeComponent() {
			// 
			// ASPxGridAutoFormatFrame
			// 
			this.components = new System.ComponentModel.Container();
		}
	}
}
