// Stand-in for the vendor's grid designers and type editors that the tree names in attributes only; compile-time only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid;

namespace DevExpress.Web.ASPxGrid.Design {
public class ASPxGridDataMemberEditor : System.Drawing.Design.UITypeEditor {
}
public class ASPxGridDesigner : DevExpress.Web.ASPxDataControls.Design.ASPxWebControlDesigner {
	public void TemplateVerbsInvalidate() { }
}
public class ASPxGridTypeEditor : System.Drawing.Design.UITypeEditor {
}
}
