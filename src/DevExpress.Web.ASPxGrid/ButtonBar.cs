/*
 * Implements the button bar, which adds button sizing, placement, a button template and separate
 * button and editor styles to the base bar, all persisted through view state. Several getters fall
 * back to values on the owning grid when the bar's own setting is empty or zero, which ties them
 * to a bar that sits in a grid-owned collection. The button bar type is checked against the owning
 * collection before it is stored. The button template is saved as the name of its build method and
 * rebuilt from the grid's naming container on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGrid.Design;
namespace DevExpress.Web.ASPxGrid {
	[ ToolboxItem(false) ]
	public class ButtonBar : Bar {
		private LookAndFeelButtonStyle buttonStyle;
		private LookAndFeelStyle editorStyle;
		private ITemplate buttonTemplate;
		[ System.ComponentModel.Description("Returns the collection of buttons within the bar."),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  Editor(typeof(ASPxGridTypeEditor), typeof(UITypeEditor)) ]
		public ButtonBarItemCollection BarItems { get { return fBarItemCollection as ButtonBarItemCollection; } }
		internal LookAndFeelButtonStyle ButtonStyleInternal { get { return buttonStyle; } set { buttonStyle = value; } }
		internal LookAndFeelStyle EditorStyleInternal { get { return editorStyle; } set { editorStyle = value; } }
		/// <summary>
		/// Raw access to the stored type without the owner check or change notice; Custom is the
		/// default and is held as null.
		/// </summary>
		internal ButtonBarType ButtonBarTypeInternal {
			get { 
				object val = ViewState["BtnBarType"];
				if (val == null) return ButtonBarType.Custom; 
				return (ButtonBarType)val;
			}
			set { 
				if (value != ButtonBarType.Custom) ViewState["BtnBarType"] = value;
				else ViewState["BtnBarType"] = null;
			}
		}
		[ System.ComponentModel.Description("Determines the type of the Button bar."),
		  Bindable(true),
		  DefaultValue(ButtonBarType.Custom) ]
		public ButtonBarType ButtonBarType { 
			get { return ButtonBarTypeInternal; }
			set { SetButtonBarType(value); }
		}
		[ System.ComponentModel.Description("Determines the vertical indent of the Button bar."),
		  Bindable(true),
		  DefaultValue(typeof(Unit), "15px") ]
		public Unit VerticalIndent { 
			get { 
				object val = ViewState["VertIndent"];
				if (val == null) return Unit.Pixel(15);
				return (Unit)val;
			}
			set { 
				// Fifteen pixels is the default indent, so it is stored as null and the getter
				// gives it back when the key is absent.
				if (value != Unit.Pixel(15)) ViewState["VertIndent"] = value;
				else ViewState["VertIndent"] = null;
				Changed();
			}
		}
		[ System.ComponentModel.Description("Determines the vertical position of the Button bar."),
		  Bindable(true),
		  DefaultValue(VerticalPosition.Bottom) ]
		public VerticalPosition VerticalPosition { 
			get { 
				object val = ViewState["VertPos"];
				if (val == null) return VerticalPosition.Bottom;
				return (VerticalPosition)val;
			}
			set { 
				if (value != VerticalPosition.Bottom) ViewState["VertPos"] = value;
				else ViewState["VertPos"] = null;
				Changed();
			}
		}
		[ System.ComponentModel.Description("Determines the height of buttons within the Button bar."),
		  Bindable(true),
		  DefaultValue(typeof(Unit), "") ]
		public Unit BtnHeight { 
			get { 
				object val = ViewState["BtnHeight"];
				if (val == null) return Unit.Empty;
				return (Unit)val;
			}
			set { 
				if (!value.IsEmpty) ViewState["BtnHeight"] = value;
				else ViewState["BtnHeight"] = null;
				Changed();
			}
		}
		[ System.ComponentModel.Description("Determines the width of buttons within the Button bar."),
		  Bindable(true),
		  DefaultValue(typeof(Unit), "") ]
		public Unit BtnWidth { 
			get { 
				object val = ViewState["BtnWidth"];
				if (val == null) return Unit.Empty;
				return (Unit)val;
			}
			set { 
				if (!value.IsEmpty) ViewState["BtnWidth"] = value;
				else ViewState["BtnWidth"] = null;
				Changed();
			}
		}
		[ Obsolete("Don't use the BtnBackColor property; use the ButtonStyle instead"), 
		  Browsable(false),
		  DefaultValue(typeof(Color), "") ]
		public Color BtnBackColor {
			get { 
				object val = ViewState["BtnBackColor"];
				if (val == null) return Color.Empty;
				return (Color)val;
			}
			set { 
				if (!value.IsEmpty) ViewState["BtnBackColor"] = value;
				else ViewState["BtnBackColor"] = null;
				Changed();
			}
		}
		[ System.ComponentModel.Description("Determines the height of the Button bar."),
		  Bindable(true),
		  DefaultValue(typeof(Unit), "") ]
		public override Unit Height {
			get { 
				object val = ViewState["Height"];
				if (val == null) return Unit.Empty;
				return (Unit)val;
			}
			set { 
				if (value != Unit.Empty) ViewState["Height"] = value;
				else ViewState["Height"] = null;
				Changed();
			}
		}
		[ System.ComponentModel.Description("Gets the style of the button elements displayed within the button bar."),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public LookAndFeelButtonStyle ButtonStyle {
			get { 
				if (buttonStyle == null) {
					// Created on first read and tied to the grid through the owning collection, so
					// a bar read before being added gets a style with no grid.
					buttonStyle = new LookAndFeelButtonStyle((Owner != null) ? Owner.Owner : null);
					if (IsTrackingViewState) ((IStateManager)buttonStyle).TrackViewState();
				}
				return buttonStyle;
			}
		}
		[ System.ComponentModel.Description("Gets or sets the style of the editor elements displayed within the button bar."),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public LookAndFeelStyle EditorStyle { 
			get { 
				if (editorStyle == null) {
					editorStyle = new LookAndFeelStyle((Owner != null) ? Owner.Owner : null);
					if (IsTrackingViewState) ((IStateManager)editorStyle).TrackViewState();
				}
				return editorStyle;
			} 
		}
		[ Browsable(false), 
		  PersistenceMode(PersistenceMode.InnerProperty),
		  TemplateContainer(typeof(ASPxGridBarBtnCell)),
		  DefaultValue(null) ]
		public virtual ITemplate ButtonTemplate { 
			get { return buttonTemplate; } 
			set { buttonTemplate = value; }
		}
		public ButtonBar() : base() { 
			fBarType = BarType.ButtonBar;
		}
		public ButtonBar(ButtonBarType buttonBarType) : base() { 
			fBarType = BarType.ButtonBar;
			// Uses the internal setter because a new bar has no owner to check against or notify.
			ButtonBarTypeInternal = buttonBarType;
		}
		protected override void CreateItemCollection() { fBarItemCollection = new ButtonBarItemCollection(this); }
		public override void Assign(CollectionItem source) {
			ButtonBar bar = source as ButtonBar;
			if (bar != null) {
				// Goes through the public setter, so copying a Menu or Pager type into a bar whose
				// collection already has one throws.
				ButtonBarType = bar.ButtonBarType;
				VerticalIndent = bar.VerticalIndent;
				VerticalPosition = bar.VerticalPosition;
				BtnHeight = bar.BtnHeight;
				BtnWidth = bar.BtnWidth;
				// Clearing the fields makes the getters build fresh styles bound to this bar's
				// owner and tracking state before the source styles are copied in.
				buttonStyle = null;
				ButtonStyle.CopyFrom(bar.ButtonStyle);
				editorStyle = null;
				EditorStyle.CopyFrom(bar.EditorStyle);
				// The template object is shared with the source, not duplicated.
				buttonTemplate = bar.ButtonTemplate;
				fBarItemCollection.Assign(bar.BarItems);
			}
			// The base copy runs last, so it recreates the base style and copies Height and
			// BarItemSpacing after the button settings.
			base.Assign(source);
		}
		public override string ToString() {
			string[] names = Enum.GetNames(typeof(ButtonBarType));
			// Uses the type's numeric value as a position in the list of enum names.
			return names[(int)ButtonBarType];
		}
		private void SetButtonBarType(ButtonBarType value) {
			// Validation comes first, so when the collection throws the previous type stays in
			// place.
			if (Owner != null) Owner.CheckButtonBarType(this, value);
			this.ButtonBarTypeInternal = value;
			Changed();
		}
		internal Unit GetHeight() {
			// An explicit bar height wins; otherwise the button height is used, which itself falls
			// back to the grid setting.
			if (!Height.IsEmpty) return Height;
			return GetBtnHeight(); 
		}
		protected override string GetBarId() {
			// Combines the grid's render id, a fixed word and the bar's index, for example render
			// id grid1 and index 2 give grid1ButtonBar2; a bar with no owner gets an empty id.
			if (Owner != null) return Owner.Owner.RenderID + "ButtonBar" + Owner.IndexOf(this).ToString();
			return "";
		}
		protected override int GetBarItemSpacing() {
			// Zero means unset, so the grid's button bar spacing is used: bar spacing 0 with grid
			// spacing 4 gives 4, bar spacing 6 gives 6.
			if (BarItemSpacing == 0) return Owner.Owner.ButtonBarItemSpacing;
			return BarItemSpacing; 
		}
		internal Unit GetBtnWidth() {
			// An empty width defers to the grid's bar button width.
			if (BtnWidth.IsEmpty) return Owner.Owner.BarBtnWidth;
			return BtnWidth;
		}
		internal Unit GetBtnHeight() {
			// An empty height defers to the grid's bar button height.
			if (BtnHeight.IsEmpty) return Owner.Owner.BarBtnHeight;
			return BtnHeight;
		}
		#region State management
		protected override void LoadViewState(object savedState) {
			if(savedState == null) return;
			// Slot order matches SaveViewState: base state, button style, editor style, template
			// method name.
			object[] state = (object[])savedState;
			if(state[0] != null) base.LoadViewState(state[0]);
			if(state[1] != null) ((IStateManager)ButtonStyle).LoadViewState(state[1]);
			if(state[2] != null) ((IStateManager)EditorStyle).LoadViewState(state[2]);
			if(state[3] != null) {
				// Rebinds the saved method name as a build-template delegate on the grid's naming
				// container, so that container must expose a method with that name.
				BuildTemplateMethod method = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), Owner.Owner.NamingContainer, (string)state[3]);
				buttonTemplate = new CompiledTemplateBuilder(method);
			}
			Changed();
		}
		protected override object SaveViewState() {
			object baseState = base.SaveViewState();
			object buttonStyleState = null;
			object editorStyleState = null;
			object buttonTemplateState = null;
			if (buttonStyle != null) buttonStyleState = ((IStateManager)buttonStyle).SaveViewState();
			if (editorStyle != null) editorStyleState = ((IStateManager)editorStyle).SaveViewState();
			// Only compiled templates are saved; other templates are not kept in view state.
			if (buttonTemplate != null && buttonTemplate is CompiledTemplateBuilder) {
				// Reads the builder's private delegate field by reflection and keeps just the
				// target method's name, which LoadViewState resolves again.
				BuildTemplateMethod method = buttonTemplate.GetType().GetField("_buildTemplateMethod", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(buttonTemplate) as BuildTemplateMethod;
				MethodInfo methodInfo = method.Method;
				buttonTemplateState = methodInfo.GetType().GetProperty("Name", BindingFlags.Instance | BindingFlags.Public).GetValue(methodInfo, null);
			}
			if ((baseState == null) && (buttonStyleState == null) && (editorStyleState == null) && (buttonTemplateState == null)) return null;
			return new object[] {baseState, buttonStyleState, editorStyleState, buttonTemplateState };
		}
		/// <summary>
		/// Only styles that already exist start tracking here; ones created later start tracking in
		/// their getters.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			if (buttonStyle != null) ((IStateManager)buttonStyle).TrackViewState();
			if (editorStyle != null) ((IStateManager)editorStyle).TrackViewState();
		}
		#endregion
	}
}
