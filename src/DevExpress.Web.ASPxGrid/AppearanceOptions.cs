/*
 * Holds boolean switches that show or hide parts of the grid, stored in the property storage
 * inherited from Options. Each property passes its key and its default value to GetBooleanProperty
 * and SetBooleanProperty. Every setter then calls OptionChanged, so each single assignment
 * produces one notification. ClearAll and Assign write the storage directly instead of going
 * through the setters, and they call OptionChanged once at the end rather than once per switch.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Compilation;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class AppearanceOptions : Options {
		public AppearanceOptions() {}
		public AppearanceOptions(IOptionsOwner owner) : base(owner) {}

		[NotifyParentProperty(true), DefaultValue(true),
		Description("Gets or sets a value indicating whether the GroupPanel is displayed.")]
		public bool ShowGroupPanel {
			// The default true here must match the DefaultValue attribute and the value passed by
			// the setter, ClearAll and Assign for the same key. Each switch repeats its default in
			// all four places, and changing it in only one would leave them inconsistent.
			get { return GetBooleanProperty("ShowGroupPanel", true);}
			set {
				// OptionChanged is called on every assignment, even when the new value equals the
				// old one, because no comparison is made first.
				SetBooleanProperty("ShowGroupPanel", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether column headers are displayed in the ASPxGrid control.")]
		public bool ShowHeaders {
			get { return GetBooleanProperty("ShowHeaders", true);}
			set {
				SetBooleanProperty("ShowHeaders", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(false), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the footer section is displayed within the ASPxGrid control.")]
		public bool ShowFooter {
			// This switch defaults to false, unlike ShowHeaders above. The same false appears in
			// its setter, ClearAll and Assign.
			get { return GetBooleanProperty("ShowFooter", false);}
			set {
				SetBooleanProperty("ShowFooter", false, value);
				OptionChanged();
			}
		}	
		[DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the StatusBar panel of the ASPxGrid control is displayed.")]
		public bool ShowStatusBar {
			get { return GetBooleanProperty("ShowStatusBar", true);}
			set {
				SetBooleanProperty("ShowStatusBar", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(false), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Pager bar is displayed in the ASPxGrid control.")]
		public bool ShowPager {
			get { return GetBooleanProperty("ShowPager", false);}
			set {
				SetBooleanProperty("ShowPager", false, value);
				OptionChanged();
			}
		}	
		[DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Navigator bar is displayed in the ASPxGrid control.")]
		public bool ShowNavigator {
			get { return GetBooleanProperty("ShowNavigator", true);}
			set {
				SetBooleanProperty("ShowNavigator", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Indicator panel is displayed in the APSxGrid control.")]
		public bool ShowIndicator {
			get { return GetBooleanProperty("ShowIndicator", true);}
			set {
				SetBooleanProperty("ShowIndicator", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(false), NotifyParentProperty(true),
		Description("Determines whether the search item is displayed.")]
		public bool ShowSearchItem {
			get { return GetBooleanProperty("ShowSearchItem", false);}
			set {
				SetBooleanProperty("ShowSearchItem", false, value);
				OptionChanged();
			}
		}	
		[DefaultValue(false), NotifyParentProperty(true),
		Description("Determines whether Preview sections are displayed.")]
		public bool ShowPreview {
			get { return GetBooleanProperty("ShowPreview", false);}
			set {
				SetBooleanProperty("ShowPreview", false, value);
				OptionChanged();
			}
		}	
		[DefaultValue(false), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Title section is displayed within the ASPxGrid.")]
		public bool ShowTitle {
			get { return GetBooleanProperty("ShowTitle", false);}
			set {
				SetBooleanProperty("ShowTitle", false, value);
				OptionChanged();
			}
		}	

		/// <summary>
		/// Turns every switch off, including the five whose default is true. After the call,
		/// ShowHeaders, for example, reads false rather than its default of true.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("ShowGroupPanel", true, false);
			SetBooleanProperty("ShowHeaders", true, false);
			SetBooleanProperty("ShowFooter", false, false);
			SetBooleanProperty("ShowStatusBar", true, false);
			SetBooleanProperty("ShowPager", false, false);
			SetBooleanProperty("ShowNavigator", true, false);	
			SetBooleanProperty("ShowIndicator", true, false);
			SetBooleanProperty("ShowSearchItem", false, false);	
			SetBooleanProperty("ShowPreview", false, false);	
			SetBooleanProperty("ShowTitle", false, false);		
			// Only one notification is sent for the whole reset, because the writes above bypass
			// the property setters.
			OptionChanged();
		}
		/// <summary>
		/// Copies the ten switches from another AppearanceOptions by reading the source's getters.
		/// If the source is of any other type, nothing changes and OptionChanged is not called. No
		/// base Assign is called, so only these ten values are copied.
		/// </summary>
		public override void Assign(Options source) {
			AppearanceOptions opt = source as AppearanceOptions;
			if(opt != null) {
				SetBooleanProperty("ShowGroupPanel", true, opt.ShowGroupPanel);
				SetBooleanProperty("ShowHeaders", true, opt.ShowHeaders);
				SetBooleanProperty("ShowFooter", false, opt.ShowFooter);
				SetBooleanProperty("ShowStatusBar", true, opt.ShowStatusBar);
				SetBooleanProperty("ShowPager", false, opt.ShowPager);
				SetBooleanProperty("ShowNavigator", true, opt.ShowNavigator);	
				SetBooleanProperty("ShowIndicator", true, opt.ShowIndicator);
				SetBooleanProperty("ShowSearchItem", false, opt.ShowSearchItem);	
				SetBooleanProperty("ShowPreview", false, opt.ShowPreview);	
				SetBooleanProperty("ShowTitle", false, opt.ShowTitle);	
				// A single notification after all ten writes, so the owner is told once, when the
				// copied state is complete.
				OptionChanged();
			}
		}
	}
}
