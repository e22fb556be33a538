/*
 * Defines the common base for grid bars: a collection item that keeps its settings in view state,
 * owns a lazily created look-and-feel style and an item collection made by subclasses, and reports
 * every relevant change up through its owning bar collection. Subclasses override the virtual
 * hooks for the item collection, height, bar id and item spacing. View state is saved as a
 * three-slot array of base state, item state and style state, and loading reads the slots in that
 * same order.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
namespace DevExpress.Web.ASPxGrid {
	public class Bar : CollectionItem {
		private LookAndFeelStyle style;
		protected BarType fBarType;
		protected GridBarItemCollectionBase fBarItemCollection;
		internal LookAndFeelStyle StyleInternal { get { return style; } set { style = value; } }
		[ Browsable(false),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public new BarCollection Owner { get { return base.Owner as BarCollection; } }
		[ Browsable(false),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public BarType BarType { get { return fBarType; } }
		[ System.ComponentModel.Description("Gets or sets the style of the grid's bars."),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public LookAndFeelStyle Style { 
			get { 
				// The style is built on first read, so reading Style always yields an object even
				// for a bar that never set one.
				if (style == null) CreateStyle();
				return style;
			} 
		}
		[ System.ComponentModel.Description("Gets or sets the height of the grid bar."),
		  Bindable(true),
		  DefaultValue(typeof(System.Web.UI.WebControls.Unit), "") ]
		public virtual Unit Height {
			// The base bar has no height of its own: the getter is always empty and assignments
			// are dropped, so only subclasses that override Height keep a value.
			get { return Unit.Empty; }
			set {}
		}
		[ System.ComponentModel.Description("Gets or sets the amount of space between the bar items in the bar."),
		  Bindable(true),
		  DefaultValue(0) ]
		public virtual int BarItemSpacing {
			get { 
				object val = ViewState["BarItemSpacing"];
				if (val == null) return 0; 
				return (int)val; 
			}
			set { 
				// Zero is the default, so it is stored as null, which removes the key from the
				// state bag and keeps it out of saved state.
				if (value != 0) ViewState["BarItemSpacing"] = value;
				else ViewState["BarItemSpacing"] = null;
				Changed();
			}
		}
		[ System.ComponentModel.Description("Determines the name of the bar."),
		  Bindable(true),
		  DefaultValue("") ]
		public string Name {
			get {
				object val = ViewState["Name"];
				if (val == null) return "";
				return (string)val;
			}
			set {
				if (value != "") ViewState["Name"] = value;
				else ViewState["Name"] = null;
			}
		}
		/// <summary>
		/// CreateItemCollection is virtual and runs here, before a subclass constructor body, so a
		/// subclass override must not depend on fields that its own constructor sets; the base
		/// version leaves the item collection null.
		/// </summary>
		protected Bar() : base() { 
			fBarType = BarType.ButtonBar;
			CreateItemCollection();
		}
		protected virtual void CreateItemCollection() {}
		internal void SetBarCollection(BarCollection owner) { base.SetCollection(owner); }
		internal void Changed() { if (Owner != null) Owner.OnBarsChanged(); }
		internal void CreateStyle() {
			// The style is tied to the grid that owns the collection, or to null when the bar is
			// not yet in a collection.
			style = new LookAndFeelStyle((Owner != null) ? Owner.Owner : null);
			// A style created after tracking has started must begin tracking too, or its changes
			// would not be saved.
			if (IsTrackingViewState) ((IStateManager)style).TrackViewState();
		}
		public override void Assign(CollectionItem source) {
			Bar bar = source as Bar;
			if (bar != null) {
				fBarType = bar.BarType;
				CreateStyle();
				// A fresh style is made before copying, so the old style's settings are replaced
				// rather than merged.
				style.CopyFrom(bar.Style);
				// Height is virtual, so this copies through the subclass override where one
				// exists.
				Height = bar.Height;
				BarItemSpacing = bar.BarItemSpacing;
			}
		}
		internal string GetBarIdCore() { return GetBarId(); }
		protected virtual string GetBarId() { return ""; }
		internal int GetBarItemSpacingCore() { return GetBarItemSpacing(); }
		protected virtual int GetBarItemSpacing() { return BarItemSpacing; }
		#region State management
		protected override void LoadViewState(object savedState) {
			if(savedState == null) return;
			object[] state = (object[])savedState;
			if(state[0] != null) base.LoadViewState(state[0]);
			if(state[1] != null) ((IStateManager)fBarItemCollection).LoadViewState(state[1]);
			if(state[2] != null) ((IStateManager)Style).LoadViewState(state[2]);
			// Owners are notified after loading so the grid reacts to the restored settings.
			Changed();
		}
		protected override object SaveViewState() {
			object baseState = base.SaveViewState();
			object itemsState = ((IStateManager)fBarItemCollection).SaveViewState();
			object styleState = null;
			if(style != null) styleState = ((IStateManager)style).SaveViewState();
			// Returning null when every part is empty lets the framework skip this bar's state
			// entirely.
			if ((baseState == null) && (itemsState == null) && (styleState == null)) return null;
			return new object[] {baseState, itemsState, styleState };
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			if(fBarItemCollection != null)	((IStateManager)fBarItemCollection).TrackViewState();
			if(style != null) ((IStateManager)style).TrackViewState();
		}
		#endregion
	}
}
