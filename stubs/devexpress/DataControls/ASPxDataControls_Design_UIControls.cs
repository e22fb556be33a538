// Stand-in for the vendor's design-time control Bevel used by the tree's frames; compile-time only.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design.UIControls {
public class Bevel : Control {
	public string Caption { get; set; }
}
}
