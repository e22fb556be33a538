/*
 * Provides a drop-down lookup editor whose settings object is a LookupProperties. Before data
 * binding, pre-rendering and building the client script object, it asks those properties to bind
 * their list data and then hands off to the base class. Only the data-binding path forwards its
 * rebind flag; the other two paths always pass false. Subscribers to ListDataBinding are kept in
 * the control's Events list and are invoked through OnListDataBinding. On the client the control
 * maps to the ASPxClientLookup script class.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxLookup
	[DesignerAttribute(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxLookupEditorDesigner))]
	public class ASPxLookup : ASPxDropDownListBase {
		#region Properties
		/// <summary>
		/// Gets or sets the properties specific to the <b>ASPxLookup</b> control.
		/// </summary>
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Category("Properties"), Description("Gets or sets the properties specific to the .")]
		new public LookupProperties EditorProperties {
			// The cast returns null when the stored properties are not LookupProperties. The
			// internal constructor can cause this because it accepts any EditorProperties.
			get { return base.EditorProperties as LookupProperties; }
			set { base.EditorProperties = value; }
		}
		#endregion

		#region Events 
		/// <summary>
		/// This static object is the key for the handler entry in Events. Every instance shares the
		/// key but keeps its own handler list.
		/// </summary>
		private static readonly object EventListDataBinding = new object();
		[Category("Data"), Description("Occurs when the lookup editor binds to the data source specified by the LookupProperties.ListDataSource property.")]
		public event EventHandler ListDataBinding {
			add { Events.AddHandler(EventListDataBinding, value); }
			remove { Events.RemoveHandler(EventListDataBinding, value); }
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the ASPxLookup class.
		/// </summary>
		public ASPxLookup() : base() {}
		internal ASPxLookup(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) {}

		/// <summary>
		/// The list data is bound before the base binding runs. The rebind flag is passed through,
		/// so a forced rebind reaches the list as well.
		/// </summary>
		protected override void DataBindInternal(bool rebind, bool lockValue) {
			EditorProperties.ListDataBind(rebind);
			base.DataBindInternal(rebind, lockValue);
		}

		/// <summary>
		/// Passes false, unlike DataBindInternal, which forwards its caller's rebind flag.
		/// </summary>
		protected override void PreRenderInternal(bool editMode) {
			EditorProperties.ListDataBind(false);
			base.PreRenderInternal(editMode);
		}

		/// <summary>
		/// The list is bound before the base builds the script, so the client object is created
		/// after list binding.
		/// </summary>
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			EditorProperties.ListDataBind(false);
			return base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
		}

		protected override EditorProperties CreateEditorProperties() {
			return new LookupProperties(this);
		}

		/// <summary>
		/// This can be true only at design time, and only when there is neither a list data source
		/// nor a default item. At run time it is always false.
		/// </summary>
		protected override bool HasUnboundItem() {
			return DesignTime && EditorProperties.ListDataSource == null && !HasDefaultItem();
		}

		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientLookup";
		}

		#region Event Raising 
		/// <summary>
		/// Events returns null when no handler is attached, so the event is raised only when there
		/// are subscribers.
		/// </summary>
		protected internal void OnListDataBinding(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventListDataBinding];
			if(handler != null) handler(this, e);
		}
		#endregion

	}
	#endregion
}
