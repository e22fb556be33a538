// Stand-in for the vendor's skin serializer used by the tree's LayoutSerializer; no skins are shipped, so saving and
// restoring a layout changes nothing.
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

namespace DevExpress.Web.ASPxDataControls.Internal.Serializer {
public class ObjectSerializer {
	public SerializerType SerializerType { get; set; }
	public bool IsNeedRestoreDefaultValue { get; set; }
	public void Save(SkinWriter writer, string id) { }
	public ObjectSerializer(object obj) { }
	public void Restore(SkinReader reader, string id) { }
	public void RestoreProperty(SkinReader reader, string propertyName) { }
}
public class SkinReader {
	public SkinReader(Stream stream) { }
}
public class SkinWriter {
	public SkinWriter(Stream stream) { }
}
}
