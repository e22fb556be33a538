/*
 * Edits a collection of navigator bar buttons and lets the user pick the button type before adding
 * one. CopyDataFromComponent refills the drop-down with every BarButtonType name.
 * CreateCollectionItem parses the selected name back into the enum and has DataNavigatorManager
 * build the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;


using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class BarItemsCollectionEdtorFrame : CollectionEditorFrame {
		private System.Windows.Forms.Label lBarButtonType;
		private System.Windows.Forms.ComboBox cbBarButtonType;

		private ASPxGrid EditingGrid {
			get { return (EditingObject as ASPxGrid); }
		}

		private System.ComponentModel.IContainer components = null;
		public BarItemsCollectionEdtorFrame() {
			InitializeComponent();
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			this.lBarButtonType = new System.Windows.Forms.Label();
			this.cbBarButtonType = new System.Windows.Forms.ComboBox();
			this.pnlListItems.SuspendLayout();
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(12, 32);
			this.buttonAdd.Size = new System.Drawing.Size(97, 23);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(116, 32);
			this.buttonRemove.Size = new System.Drawing.Size(97, 23);
			// 
			// lbCollection
			// 
			this.lbCollection.Size = new System.Drawing.Size(201, 329);
			// 
			// pnlListItems
			// 
			this.pnlListItems.Location = new System.Drawing.Point(6, 0);
			this.pnlListItems.Size = new System.Drawing.Size(252, 353);
			// 
			// pnlCollectionCtrls
			// 
			this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.cbBarButtonType,
																							 this.lBarButtonType});
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 353);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 56);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(324, 391);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(264, 409);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 409);
			// 
			// pnlRight
			// 
			this.pnlRight.Size = new System.Drawing.Size(324, 409);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(591, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(591, 429);
			// 
			// lBarButtonType
			// 
			this.lBarButtonType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.lBarButtonType.AutoSize = true;
			this.lBarButtonType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lBarButtonType.Location = new System.Drawing.Point(12, 9);
			this.lBarButtonType.Name = "lBarButtonType";
			this.lBarButtonType.Size = new System.Drawing.Size(82, 14);
			this.lBarButtonType.TabIndex = 4;
			this.lBarButtonType.Text = "BarButtonType:";
			this.lBarButtonType.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// cbBarButtonType
			// 
			this.cbBarButtonType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbBarButtonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBarButtonType.Location = new System.Drawing.Point(102, 6);
			this.cbBarButtonType.Name = "cbBarButtonType";
			this.cbBarButtonType.Size = new System.Drawing.Size(111, 21);
			this.cbBarButtonType.TabIndex = 2;
			// 
			// BarItemsCollectionEdtorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "BarItemsCollectionEdtorFrame";
			this.Size = new System.Drawing.Size(591, 453);
			this.Load += new System.EventHandler(this.BarItemsCollectionEdtorFrame_Load);
			this.pnlListItems.ResumeLayout(false);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#region implement CollectionEditorFrame
		protected override Collection GetCollectionObject() {
			// The collection is the directly edited object itself, not a property read from the
			// grid.
			return fDirectEditingObject as Collection;
		}
		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			FillComboBox();
		}
		public void FillComboBox() {
			cbBarButtonType.Items.Clear();
			cbBarButtonType.Items.AddRange(Enum.GetNames(typeof(BarButtonType)));
			// Selecting the first name keeps SelectedItem non-null, which Enum.Parse in
			// CreateCollectionItem needs.
			cbBarButtonType.SelectedIndex = 0;
		}
		protected override CollectionItem CreateCollectionItem() {
			BarButtonType barType = (BarButtonType)Enum.Parse(typeof(BarButtonType), cbBarButtonType.SelectedItem as string);
			return DataNavigatorManager.CreateNavigatorBarButton(barType);
		}
		private void BarItemsCollectionEdtorFrame_Load(object sender, EventArgs e) {
			this.ListItemsCaption = "BarItems";
		}
		#endregion		
	}
}
