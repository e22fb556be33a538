/*
 * Shows the grid's ButtonToolTips object in the shared string-properties editor, under a fixed
 * heading.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class ButtonTooltipsEditorFrame : StringsObjectEditorFrame {
		private System.ComponentModel.IContainer components = null;

		public ButtonTooltipsEditorFrame() {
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
			this.components = new System.ComponentModel.Container();
		}

		protected override object GetEditingObject() {
			// The editing object must be a grid; for any other object the cast yields null and the
			// property access throws NullReferenceException.
			return (this.EditingObject as ASPxGrid).ButtonToolTips;
		}

		protected override string GetEditingObjectName() {
			return "ButtonTooltips properties:";
		}

	}
}
