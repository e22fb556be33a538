// Stand-in for the vendor's design-time frame bases in DevExpress.Web.ASPxDataControls.Design.Frames (Visual Studio
// editors) that the tree's frames derive from; compile-time only, no design-time behaviour.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
public class ASPxEditorGeneralSettingsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.PropertiesEditorFrame {
	protected NumericUpDown udTabIndex;
	protected Label lText;
	protected TextBox tbText;
	public ASPxEditorGeneralSettingsEditorFrame() { }
	protected DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlGeneral;
	protected void OnUpDownControlValueChanged(object sender, EventArgs e) { }
}
public class ASPxFrame : UserControl {
	protected Panel pnlRight;
	protected Panel pnlMain;
	protected Panel pnlLeft;
	protected Label lbCaption;
	protected bool isInitializingUIControls;
	public FrameInitInfo InitInfo { get; set; }
	protected void EnableSaveButton(bool enable) { }
	protected IComponent EditingComponent { get; set; }
	protected virtual void CopyDataFromComponent() { }
	protected Splitter spVertical;
	protected void NotifyPropertyChanged() { }
	protected object fStartUpInfo;
	protected object EditingObject { get; set; }
	public ASPxFrame() { }
	protected virtual void OnApplyButtonClick() { }
	protected virtual void OnOkButtonClick() { }
	public virtual void ApplyStartUpInfo() { }
}
public class ASPxPGFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxFrame {
	protected PropertyGrid pgMain;
	public ASPxPGFrame() { }
	protected virtual void ComponentChanged(ComponentChangedEventArgs e) { }
}
public class CollectionEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxPGFrame {
	protected Panel pnlCollectionCtrls;
	protected Panel pnlListItems;
	protected Button buttonAdd;
	protected Button buttonRemove;
	public string ListItemsCaption { get; set; }
	public CollectionEditorFrame() { }
	protected ListBox lbCollection;
	protected void ReloadItemsList() { }
	protected virtual CollectionItem CreateCollectionItem() { return default(CollectionItem); }
	protected virtual string GetCollectionPropertyName() { return default(string); }
	protected virtual void FillBuffer() { }
	protected virtual void FlushBuffer() { }
	protected virtual void OnAddButtonClick() { }
	protected virtual void RemoveCollectionItem(CollectionItem item, int itemIndex) { }
	protected virtual Collection GetCollectionObject() { return default(Collection); }
	protected object fDirectEditingObject;
	protected void SetUpDownButtons(bool enable) { }
	protected void SetEnableButtons(bool enable) { }
}
public class FrameInitInfo {
	public IDesigner EditingObjectDesigner { get; set; }
	public IDesignerHost DesignerHost { get; set; }
	public ISite EditingObjectSite { get; set; }
	public object EditingObject { get; set; }
}
public class PropertiesEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxFrame {
	protected virtual void InitCollaborationManager() { }
	protected void AddCollaborator(Control control, string propertyName) { }
	protected virtual bool SendDataToEditingObject() { return default(bool); }
	protected bool fIsBufferFlushed;
	protected void ClearProperties() { }
	protected void OnUIControlKeyPress(object sender, KeyPressEventArgs e) { }
	protected void ResetCollaborationManagers() { }
	protected virtual void FillBuffer() { }
	protected virtual object GetPropertiesOwnerObject() { return default(object); }
}
public class StringsObjectEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxFrame {
	public StringsObjectEditorFrame() { }
	protected virtual object GetEditingObject() { return default(object); }
	protected virtual string GetEditingObjectName() { return default(string); }
}
}
