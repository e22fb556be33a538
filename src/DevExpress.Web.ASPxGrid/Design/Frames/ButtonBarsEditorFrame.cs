/*
 * Edits the grid's ButtonBars collection with the shared collection editor. It gives the base
 * frame the collection property name and sets the list caption when the frame loads. All listing,
 * adding and removing of bars is left to the base frame.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class ButtonBarsEditorFrame : CollectionEditorFrame {		
		private System.ComponentModel.IContainer components = null;

		public ButtonBarsEditorFrame() {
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
		private void InitializeComponent() {
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonBarsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ButtonBarsEditorFrame";
			this.Load += new System.EventHandler(this.ButtonBarsEditorFrame_Load);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		protected override string GetCollectionPropertyName() {
			return "ButtonBars";
		}

		private void ButtonBarsEditorFrame_Load(object sender, EventArgs e) {
			this.ListItemsCaption = "Button Bars";
		}
	}
}
