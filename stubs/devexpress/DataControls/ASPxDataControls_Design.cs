// Stand-in for the vendor's designers, type editors and converters in DevExpress.Web.ASPxDataControls.Design that the
// tree names in attributes only; compile-time only, no design-time behaviour.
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

namespace DevExpress.Web.ASPxDataControls.Design {
public class ASPxBinaryImageDesigner : ASPxImageDesigner {
}
public class ASPxButtonDesigner : ASPxWebControlDesigner {
}
public class ASPxDataNavigatorDesigner : ASPxWebControlDesigner {
}
public class ASPxHyperLinkNavigateURLFieldConverter : StringConverter {
}
public class ASPxImageDesigner : ASPxWebControlDesigner {
}
public class ASPxLookupEditorDesigner : ASPxWebControlDesigner {
}
public class ASPxTypeEditor : System.Drawing.Design.UITypeEditor {
}
public class ASPxWebControlDesigner : System.Web.UI.Design.ControlDesigner {
}
public class ImageUrlEditor : System.Web.UI.Design.ImageUrlEditor {
}
public class LinkTargetConverter : StringConverter {
}
public class UIObjectEditor : System.Drawing.Design.UITypeEditor {
}
}
