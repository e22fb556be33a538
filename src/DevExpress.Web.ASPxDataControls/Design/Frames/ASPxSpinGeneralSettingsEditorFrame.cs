/*
 * Builds the general-settings page for spin editors: it hides the inherited text field and adds a
 * Number up-down box, registered with the collaboration manager after the base fields.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Web.UI;

	public class ASPxSpinGeneralSettingsEditorFrame : ASPxEditorGeneralSettingsEditorFrame	{
		private Label lNumber;
		private NumericUpDown udNumber;
		private System.ComponentModel.IContainer components = null;

		public ASPxSpinGeneralSettingsEditorFrame()	{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )	{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// udNumber ranges from -10,000,000 to 100,000,000, since the sign bit is set in the fourth
		/// int of the Minimum's bits.
		/// </summary>
		void InitializeComponent() {
			this.lNumber = new System.Windows.Forms.Label();
			this.udNumber = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// lText
			// 
			this.lText.Location = new System.Drawing.Point(224, 200);
			this.lText.Visible = false;
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(288, 200);
			this.tbText.Visible = false;
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Size = new System.Drawing.Size(363, 16);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.udNumber,
																							this.lNumber});
			// 
			// lNumber
			// 
			this.lNumber.Location = new System.Drawing.Point(90, 29);
			this.lNumber.Name = "lNumber";
			this.lNumber.Size = new System.Drawing.Size(48, 23);
			this.lNumber.TabIndex = 16;
			this.lNumber.Text = "Number:";
			this.lNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// udNumber
			// 
			this.udNumber.Location = new System.Drawing.Point(138, 30);
			this.udNumber.Maximum = new System.Decimal(new int[] {
																														100000000,
																														0,
																														0,
																														0});
			this.udNumber.Minimum = new System.Decimal(new int[] {
																														10000000,
																														0,
																														0,
																														-2147483648});
			this.udNumber.Name = "udNumber";
			this.udNumber.Size = new System.Drawing.Size(136, 21);
			this.udNumber.TabIndex = 1;
			this.udNumber.ValueChanged += new System.EventHandler(this.OnUpDownControlValueChanged);
			// 
			// ASPxSpinGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.pnlMain,
																																	this.lbCaption});
			this.Name = "ASPxSpinGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udNumber)).EndInit();
			this.ResumeLayout(false);

		}

		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
			AddCollaborator(udNumber, "Number");
		}
	}
}
