// Stand-in for the vendor's serialization-visibility enum that the tree puts in namespace System.ComponentModel.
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

namespace System.ComponentModel {
public enum ASPxSerializationVisiblity { Visible, LayoutVisible, Hidden }
}
