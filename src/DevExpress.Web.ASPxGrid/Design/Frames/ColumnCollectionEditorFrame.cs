/*
 * Edits the grid's Columns collection together with its AutoGenerateColumns flag, keeping
 * auto-generation and explicit columns from existing together. A drop-down offers four column
 * classes. CreateCollectionItem creates the chosen class by name, and Retrieve Columns asks the
 * grid to build columns itself. AutoGenerateColumns is buffered alongside the base frame's buffer.
 * Adding or removing a column tells the grid designer to refresh its template verbs.
 */
using System;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class ColumnCollectionEditorFrame : CollectionEditorFrame {
		private const string ColumnsPropertyName = "Columns";
		private System.Windows.Forms.Label labelTypes;
		private System.Windows.Forms.ComboBox typesList;
		private System.Windows.Forms.Button buttonRetrieve;
		private System.Windows.Forms.CheckBox cbAutoGenerateColumns;
		private System.Windows.Forms.Panel pnlCollectionTop;
		/// <summary>
		/// Copy of AutoGenerateColumns taken in FillBuffer and written back to the grid in
		/// FlushBuffer.
		/// </summary>
		bool bufferAutoGenerateColumns;

		private ASPxGrid EditingGrid {
			get { return (this.InitInfo.EditingObject as ASPxGrid); }
		}
		private ASPxGridDesigner EditingGridDesigner {
			get { return (this.InitInfo.EditingObjectDesigner as ASPxGridDesigner); }
		}
		private System.ComponentModel.IContainer components = null;

		public ColumnCollectionEditorFrame() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.labelTypes = new System.Windows.Forms.Label();
			this.typesList = new System.Windows.Forms.ComboBox();
			this.buttonRetrieve = new System.Windows.Forms.Button();
			this.cbAutoGenerateColumns = new System.Windows.Forms.CheckBox();
			this.pnlCollectionTop = new System.Windows.Forms.Panel();
			this.pnlListItems.SuspendLayout();
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlCollectionTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(12, 51);
			this.buttonAdd.Size = new System.Drawing.Size(102, 23);
			this.buttonAdd.TabIndex = 3;
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(119, 51);
			this.buttonRemove.Size = new System.Drawing.Size(97, 23);
			this.buttonRemove.TabIndex = 4;
			// 
			// lbCollection
			// 
			this.lbCollection.Size = new System.Drawing.Size(201, 290);
			this.lbCollection.TabIndex = 0;
			// 
			// pnlListItems
			// 
			this.pnlListItems.Location = new System.Drawing.Point(6, 24);
			this.pnlListItems.Size = new System.Drawing.Size(252, 316);
			// 
			// pnlCollectionCtrls
			// 
			this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.typesList,
																							 this.buttonRetrieve,
																							 this.labelTypes});
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 340);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 102);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(381, 424);
			this.pgMain.TabIndex = 9;
			this.pgMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgMain_PropertyValueChanged);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.pnlCollectionTop});
			this.pnlLeft.Size = new System.Drawing.Size(264, 442);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 442);
			// 
			// pnlRight
			// 
			this.pnlRight.Size = new System.Drawing.Size(381, 442);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(648, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(648, 462);
			// 
			// labelTypes
			// 
			this.labelTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTypes.AutoSize = true;
			this.labelTypes.Location = new System.Drawing.Point(13, 6);
			this.labelTypes.Name = "labelTypes";
			this.labelTypes.Size = new System.Drawing.Size(107, 14);
			this.labelTypes.TabIndex = 20;
			this.labelTypes.Text = "Select Column Type:";
			this.labelTypes.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// typesList
			// 
			this.typesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.typesList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.typesList.Location = new System.Drawing.Point(12, 22);
			this.typesList.Name = "typesList";
			this.typesList.Size = new System.Drawing.Size(204, 21);
			this.typesList.TabIndex = 2;
			// 
			// buttonRetrieve
			// 
			this.buttonRetrieve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRetrieve.Location = new System.Drawing.Point(12, 79);
			this.buttonRetrieve.Name = "buttonRetrieve";
			this.buttonRetrieve.Size = new System.Drawing.Size(204, 23);
			this.buttonRetrieve.TabIndex = 5;
			this.buttonRetrieve.Text = "Retrieve Columns";
			this.buttonRetrieve.Click += new System.EventHandler(this.buttonRetrieve_Click);
			// 
			// cbAutoGenerateColumns
			// 
			this.cbAutoGenerateColumns.Location = new System.Drawing.Point(12, 0);
			this.cbAutoGenerateColumns.Name = "cbAutoGenerateColumns";
			this.cbAutoGenerateColumns.Size = new System.Drawing.Size(144, 24);
			this.cbAutoGenerateColumns.TabIndex = 1;
			this.cbAutoGenerateColumns.Text = "Auto Generate Columns";
			this.cbAutoGenerateColumns.CheckedChanged += new System.EventHandler(this.cbAutoGenerateColumns_CheckedChanged);
			// 
			// pnlCollectionTop
			// 
			this.pnlCollectionTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.cbAutoGenerateColumns});
			this.pnlCollectionTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCollectionTop.Location = new System.Drawing.Point(6, 0);
			this.pnlCollectionTop.Name = "pnlCollectionTop";
			this.pnlCollectionTop.Size = new System.Drawing.Size(252, 24);
			this.pnlCollectionTop.TabIndex = 19;
			// 
			// ColumnCollectionEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ColumnCollectionEditorFrame";
			this.Size = new System.Drawing.Size(672, 510);
			this.Load += new System.EventHandler(this.ColumnCollectionEditorFrame_Load);
			this.pnlListItems.ResumeLayout(false);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlCollectionTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region overrides

		protected override string GetCollectionPropertyName() {
			return ColumnsPropertyName;
		}
		private void ColumnCollectionEditorFrame_Load(object sender, System.EventArgs e) {
			FillTypesList();
			this.ListItemsCaption = ColumnsPropertyName;
			SetEnableUpDownButtons();
		}
		protected override void FillBuffer() {
			base.FillBuffer();
			bufferAutoGenerateColumns = EditingGrid.AutoGenerateColumns;
		}
		protected override void FlushBuffer() {
			base.FlushBuffer();
			EditingGrid.AutoGenerateColumns = bufferAutoGenerateColumns;
		}
		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			this.ListItemsCaption = "Columns:";
			cbAutoGenerateColumns.Checked = EditingGrid.AutoGenerateColumns;
		}
		#endregion
		#region local methods
		public void FillTypesList() {
			Type type;
			type = typeof(BoundColumn);
			typesList.Items.Add(type.Name);
			type = typeof(BoundTemplateColumn);
			typesList.Items.Add(type.Name);
			type = typeof(TemplateColumn);
			typesList.Items.Add(type.Name);
			type = typeof(RowBtnColumn);
			typesList.Items.Add(type.Name);
			typesList.SelectedIndex = 0;
		}
		#endregion
		#region events
		private void cbAutoGenerateColumns_CheckedChanged(object sender, System.EventArgs e) {
			// Skips changes made while the base frame loads controls, such as the assignment in
			// CopyDataFromComponent.
			if(isInitializingUIControls)
				return;
			((CheckBox)sender).Invalidate();
			((CheckBox)sender).Update();
			// Turning auto-generation on while columns exist asks the user. Yes clears the columns
			// and reloads the list. No unchecks the box, which re-enters this handler with Checked
			// false before this call continues.
			if(cbAutoGenerateColumns.Checked && EditingGrid.Columns.Count > 0) {
				if(MessageBox.Show("Note that the AutoGenerateColumns property cannot be set to True if the column collection contains columns.\nDo you want the column collection to be cleared automatically?", "Caution!",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
					EditingGrid.Columns.Clear();
					ReloadItemsList();
				}
				else {
					cbAutoGenerateColumns.Checked = false;
				}
			}
			// The grid always receives the box's final state, so answering No leaves the flag
			// false.
			EditingGrid.AutoGenerateColumns = cbAutoGenerateColumns.Checked;
			NotifyPropertyChanged();
			EnableSaveButton(true);
		}
		#endregion
		/// <summary>
		/// Up and down buttons are enabled only while AutoGenerateColumns is false.
		/// </summary>
		private void SetEnableUpDownButtons() {
			SetUpDownButtons(!EditingGrid.AutoGenerateColumns);
		}
		protected override CollectionItem CreateCollectionItem() {
			// ProcessAutoGenerateColumns unchecks the box, and the box's handler normally writes
			// false to the grid, so the add goes ahead. It returns true, and no item is created,
			// only when the grid flag is still set, for example when the box was already unchecked
			// and no change event fired.
			if(ProcessAutoGenerateColumns())
				return null;
			string className = "DevExpress.Web.ASPxGrid.";
			// The type is found by adding the namespace to the selected name, so BoundColumn
			// becomes DevExpress.Web.ASPxGrid.BoundColumn. Type.GetType given no assembly name
			// searches only the calling assembly and mscorlib.
			Column column = (Column)Activator.CreateInstance(Type.GetType(className + typesList.SelectedItem.ToString()));
			return column;
		}
		
		protected override void OnAddButtonClick() {
			base.OnAddButtonClick();
			EditingGridDesigner.TemplateVerbsInvalidate();
		}

		protected override void RemoveCollectionItem(CollectionItem item, int itemIndex) {
			base.RemoveCollectionItem(item, itemIndex);
			EditingGridDesigner.TemplateVerbsInvalidate();
		}
		
		private void buttonRetrieve_Click(object sender, System.EventArgs e) {
			if(ProcessAutoGenerateColumns())
				return;
			// A positive result enables the editing buttons. The list is reloaded and the change
			// reported in every case.
			int rows = EditingGrid.RetrieveColumns(ProcessExistingColumns.Skip);
			if(rows > 0)
				SetEnableButtons(true);
			ReloadItemsList();
			NotifyPropertyChanged();
			EnableSaveButton(true);
		}
		private bool ProcessAutoGenerateColumns() {
			if(EditingGrid.AutoGenerateColumns)
				cbAutoGenerateColumns.Checked = false;
			return EditingGrid.AutoGenerateColumns;
		}

		private void pgMain_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e) {
			// Only a VisibleIndex change reloads the item list; other property edits leave it as
			// it is.
			if(e.ChangedItem.PropertyDescriptor.Name == "VisibleIndex")
				ReloadItemsList();
		}
	}
}
