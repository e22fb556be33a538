/*
 * Keeps, on the server, the names of client-side script handlers attached to grid columns, with
 * one set for template columns, a larger set for bound template columns and a separate set for row
 * button columns. Each property reads and writes its handler through the inherited GetEventHandler
 * and SetEventHandler, keyed by a string equal to the property name. Assign copies handlers
 * between instances. Each override runs the base Assign first and then copies its own handlers
 * only when the source is its own type or a subclass, so a derived instance adds its extra
 * handlers on top of what the base level copied.
 */
using System.ComponentModel;
using System.Web.UI;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Five of these properties are declared with new and hide inherited members of the same name.
	/// The other five, from BindCell on, are added by this class.
	/// </summary>
	public class ASPxGridTemplateColumnClientSideEvents : ClientSideEvents {
		public ASPxGridTemplateColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) {}

		/// <summary>
		/// InnerProperty persistence writes a set handler as a nested element inside the events
		/// element in page markup. NotifyParentProperty makes a designer change mark the owning
		/// property as changed.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderCell event.")]
		public new ClientSideEventHandler CustomRenderCell {
			// The getter and setter share one key string. If the two strings drifted apart, a
			// handler would be stored under one name and read back from another.
			get { return GetEventHandler("CustomRenderCell"); }
			set { SetEventHandler("CustomRenderCell", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderEditCell event.")]
		public new ClientSideEventHandler CustomRenderEditCell {
			get { return GetEventHandler("CustomRenderEditCell"); }
			set { SetEventHandler("CustomRenderEditCell", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderHeader event.")]
		public new ClientSideEventHandler CustomRenderHeader {
			get { return GetEventHandler("CustomRenderHeader"); }
			set { SetEventHandler("CustomRenderHeader", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderFooter event.")]
		public new ClientSideEventHandler CustomRenderFooter {
			get { return GetEventHandler("CustomRenderFooter"); }
			set { SetEventHandler("CustomRenderFooter", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client column's ASPxClientGridColumn.CustomRenderSelection event.")]
		public new ClientSideEventHandler CustomRenderSelection {
			get { return GetEventHandler("CustomRenderSelection"); }
			set { SetEventHandler("CustomRenderSelection", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.BindCell event.")]
		public ClientSideEventHandler BindCell {
			get { return GetEventHandler("BindCell"); }
			set { SetEventHandler("BindCell", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.BindEditCell event.")]
		public ClientSideEventHandler BindEditCell {
			get { return GetEventHandler("BindEditCell"); }
			set { SetEventHandler("BindEditCell", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGridColumn.FocusEditor event.")]
		public ClientSideEventHandler GetCellValue {
			get { return GetEventHandler("GetCellValue"); }
			set { SetEventHandler("GetCellValue", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.GetEditValue event.")]
		public ClientSideEventHandler GetEditValue {
			get { return GetEventHandler("GetEditValue"); }
			set { SetEventHandler("GetEditValue", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.FocusEditor event.")]
		public ClientSideEventHandler FocusEditor {
			get { return GetEventHandler("FocusEditor"); }
			set { SetEventHandler("FocusEditor", value); }
		}

		/// <summary>
		/// The base Assign runs first, and then this level's ten handlers are overwritten from the
		/// source. If the source is another ClientSideEvents type, the cast yields null: only the
		/// base state is copied and these ten handlers keep their current values.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridTemplateColumnClientSideEvents events = source as ASPxGridTemplateColumnClientSideEvents;
			if(events != null) {
				// Copies go through the properties, so each value reaches SetEventHandler the same
				// way a direct assignment by the page would.
				this.CustomRenderCell = events.CustomRenderCell;
				this.CustomRenderEditCell = events.CustomRenderEditCell;
				this.CustomRenderHeader = events.CustomRenderHeader;
				this.CustomRenderFooter = events.CustomRenderFooter;
				this.CustomRenderSelection = events.CustomRenderSelection;
				this.BindCell = events.BindCell;
				this.BindEditCell = events.BindEditCell;
				this.GetCellValue = events.GetCellValue;
				this.GetEditValue = events.GetEditValue;
				this.FocusEditor = events.FocusEditor;
			}
		}
	}

	/// <summary>
	/// Adds group-row handlers to the template set. Because this class derives from the template
	/// class, the template Assign's cast succeeds when an instance of it is the source.
	/// </summary>
	public class ASPxGridBoundTemplateColumnClientSideEvents : ASPxGridTemplateColumnClientSideEvents {		
		public ASPxGridBoundTemplateColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) {}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.CustomRenderGroupItem event.")]
		public ClientSideEventHandler CustomRenderGroupItem {
			get { return GetEventHandler("CustomRenderGroupItem"); }
			set { SetEventHandler("CustomRenderGroupItem", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.BindGroupingCell event.")]
		public ClientSideEventHandler BindGroupingCell {
			get { return GetEventHandler("BindGroupingCell"); }
			set { SetEventHandler("BindGroupingCell", value); }
		}

		/// <summary>
		/// Example: assigning a plain template-column events object into a bound one runs the
		/// template Assign, which copies the ten template handlers. The cast here then returns
		/// null, so CustomRenderGroupItem and BindGroupingCell keep their previous values.
		/// Assigning in the other direction copies only the ten template handlers.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridBoundTemplateColumnClientSideEvents events = source as ASPxGridBoundTemplateColumnClientSideEvents;
			if(events != null) {
				this.CustomRenderGroupItem = events.CustomRenderGroupItem;
				this.BindGroupingCell = events.BindGroupingCell;
			}
		}
	}
		
	/// <summary>
	/// Derives directly from ClientSideEvents, not from the template class. None of the template
	/// handlers exist here, and an Assign from a template-column source copies only the base state.
	/// </summary>
	public class ASPxGridRowBtnColumnClientSideEvents : ClientSideEvents {		
		public ASPxGridRowBtnColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) {}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client row button column's ASPxClientGridColumn.CustomRenderRowBtn event.")]
		public ClientSideEventHandler CustomRenderRowBtn {
			get { return GetEventHandler("CustomRenderRowBtn"); }
			set { SetEventHandler("CustomRenderRowBtn", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client row button column's ASPxClientGridColumn.BindRowBtn event.")]
		public ClientSideEventHandler BindRowBtn {
			get { return GetEventHandler("BindRowBtn"); }
			set { SetEventHandler("BindRowBtn", value); }
		}

		/// <summary>
		/// Same order as the template Assign: base state first, then the two row button handlers,
		/// but only when the source is a row button events object.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridRowBtnColumnClientSideEvents events = source as ASPxGridRowBtnColumnClientSideEvents;
			if(events != null) {
				this.CustomRenderRowBtn = events.CustomRenderRowBtn;
				this.BindRowBtn = events.BindRowBtn;
			}
		}
	}
}
