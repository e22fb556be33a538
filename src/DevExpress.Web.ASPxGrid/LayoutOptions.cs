/*
 * Holds the grid's layout and rendering switches as named values kept by the Options base class,
 * with one string key per property. Each getter reads its key using the same default shown in its
 * DefaultValue attribute. Each setter writes the key with that default and then calls
 * OptionChanged. ClearAll turns every option off in one batch, and Assign copies values from
 * another LayoutOptions. Both write through the base accessors and raise OptionChanged only once,
 * at the end, instead of once per property.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Security.Permissions;
using System.CodeDom;

using DevExpress.Data.Browsing;
using DevExpress.Design;
using DevExpress.Design.UI;
using DevExpress.Design.SmartTag;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGridControls;	   

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Each property's string key is its own name and must be spelled the same in the getter, the
	/// setter, ClearAll and Assign, or those members would read and write different stored entries.
	/// </summary>
	public class LayoutOptions : Options {
		/// <summary>
		/// DefaultValue tells the designer which value counts as the default and need not be
		/// persisted, and NotifyParentProperty(true) makes the designer treat a change here as a
		/// change of the owning property; the literal true in this attribute must match the default
		/// passed to GetBooleanProperty and SetBooleanProperty below.
		/// </summary>
		[
		DescriptionAttribute("Gets or sets a value indicating whether the Group Panel is truncated to the width of the ASPxGrid control."),
		DefaultValue(true),
		NotifyParentProperty(true)	
		]
		public bool FixGroupPanelWidth {
			// The second argument is the same default as the attribute, so the property and its
			// designer default agree.
			get { return GetBooleanProperty("FixGroupPanelWidth", true); }
			set {
				SetBooleanProperty("FixGroupPanelWidth", true, value);
				// OptionChanged runs after the value is stored, so whatever it triggers sees the
				// new value; the setter calls it unconditionally, even when the assigned value
				// equals the current one.
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value indicating whether the Status Bar is truncated to the width of the ASPxGrid control. "),
		DefaultValue(true),
		NotifyParentProperty(true)	
		]
		public bool FixStatusBarWidth {
			get { return GetBooleanProperty("FixStatusBarWidth", true); }
			set {
				SetBooleanProperty("FixStatusBarWidth", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value indicating whether empty rows are shown."),
		DefaultValue(true),
		NotifyParentProperty(true)	
		]
		public bool ShowEmptyRows {
			get { return GetBooleanProperty("ShowEmptyRows", true); }
			set {
				SetBooleanProperty("ShowEmptyRows", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value specifying whether a colon and blanks are used to separate captions from values within Status Bar sections."),
		DefaultValue(true),
		NotifyParentProperty(true)	
		]
		public bool ShowSBCaptionsSeparator {
			get { return GetBooleanProperty("ShowSBCaptionsSeparator", true); }
			set {
				SetBooleanProperty("ShowSBCaptionsSeparator", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value specifying whether all the grid items are rendered into the same table."),
		DefaultValue(false),
		NotifyParentProperty(true)	
		]
		public bool RenderInSingleTable {
			get { return GetBooleanProperty("RenderInSingleTable", false); }
			set {
				SetBooleanProperty("RenderInSingleTable", false, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Determines whether a border with a specified color and style is drawn around the focused row."),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool ShowFocusedBorder {
			get { return GetBooleanProperty("ShowFocusedBorder", false); }
			set {
				SetBooleanProperty("ShowFocusedBorder", false, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Determines whether internal WebControls are created for rendering the grid. "),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool DirectRender {
			get { return GetBooleanProperty("DirectRender", false); }
			set {
				SetBooleanProperty("DirectRender", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Hidden from the property grid by Browsable(false) and marked obsolete with a warning
		/// rather than an error (second argument false), so existing code still compiles; unlike
		/// the visible options it carries no NotifyParentProperty.
		/// </summary>
		[
		Obsolete("Don't use the FlatStyle property; use the LookAndFeel object's properties instead", false),
		Browsable(false),
		DefaultValue(false),
		]
		public bool FlatStyle {
			get { return GetBooleanProperty("FlatStyle", false); }
			set {
				SetBooleanProperty("FlatStyle", false, value);
				OptionChanged();
			}
		}
		[
		Obsolete("Don't use the HotTrack property; use the LookAndFeel object's properties instead", false),
		Browsable(false),
		DefaultValue(false),
		]
		public bool HotTrack {
			get { return GetBooleanProperty("HotTrack", false); }
			set {
				SetBooleanProperty("HotTrack", false, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Determines whether arrows are displayed when a column header is being dragged. "),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool ShowArrowsOnHeaderDragging {
			get { return GetBooleanProperty("ShowArrowsOnHeaderDragging", true); }
			set {
				SetBooleanProperty("ShowArrowsOnHeaderDragging", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Determines whether the browser selection is disabled."),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool DisableSelection {
			get { return GetBooleanProperty("DisableSelection", true); }
			set {
				SetBooleanProperty("DisableSelection", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Determines whether right spaces within data grid cells are truncated."),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool TruncateRightSpaces {
			get { return GetBooleanProperty("TruncateRightSpaces", false); }
			set {
				SetBooleanProperty("TruncateRightSpaces", false, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Determines whether style properties are automatically initialized by the grid."),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool InitializeDefStylesProps {
			get { return GetBooleanProperty("InitializeDefStylesProps", true); }
			set {
				SetBooleanProperty("InitializeDefStylesProps", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value specifying the manner in which the data displayed within the grid is scrolled."),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool NativeScrolling {
			get { return GetBooleanProperty("NativeScrolling", false); }
			set {
				SetBooleanProperty("NativeScrolling", false, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value specifying whether the contents of the templates defined for bar buttons are placed in a standard button element or rendered directly into a cell."),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool InstantiateTemplatesInButtons {
			get { return GetBooleanProperty("InstantiateTemplatesInButtons", true); }
			set {
				SetBooleanProperty("InstantiateTemplatesInButtons", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value specifying whether preview sections are displayed within rows that contain empty values in the previewed data field."),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool ShowEmptyPreview {
			get { return GetBooleanProperty("ShowEmptyPreview", false); }
			set {
				SetBooleanProperty("ShowEmptyPreview", false, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value specifying whether tooltips are shown which display the full version of the contents for the grid's data cells which have truncated content."),
		DefaultValue(BooleanEx.Auto),
		NotifyParentProperty(true)
		]
		public BooleanEx ShowCellTooltips {
			// Unlike the plain booleans this option has three states and goes through the enum
			// accessors, so the stored value is cast back to BooleanEx; Auto is its default in the
			// attribute, getter and setter alike.
			get { return (BooleanEx)GetEnumProperty("ShowCellTooltips", BooleanEx.Auto); }
			set {
				SetEnumProperty("ShowCellTooltips", BooleanEx.Auto, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value that specifies whether the vertical borders of column headers and the borders of their corresponding data cells are forcedly synchronized using an auxiliary client script."),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool SynchronizeVerticalScrollArea {
			get { return GetBooleanProperty("SynchronizeVerticalScrollArea", true); }
			set {
				SetBooleanProperty("SynchronizeVerticalScrollArea", true, value);
				OptionChanged();
			}
		}
		[
		DescriptionAttribute("Gets or sets a value that specifies whether the grid automatically corrects the borders of grouping related elements."),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool CorrectGroupItemBorders {
			get { return GetBooleanProperty("CorrectGroupItemBorders", true); }
			set {
				SetBooleanProperty("CorrectGroupItemBorders", true, value);
				OptionChanged();
			}
		}
		public LayoutOptions() {
		}
		/// <summary>
		/// Hands the owner to the Options base class; the parameterless constructor above passes
		/// none.
		/// </summary>
		public LayoutOptions(IOptionsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Sets every option to false rather than to its default: FixGroupPanelWidth, whose default
		/// is true, ends up false too, and ShowCellTooltips becomes BooleanEx.False instead of
		/// Auto.
		/// </summary>
		public override void ClearAll() {
			// Calls base.SetBooleanProperty directly instead of the property setters, which would
			// each raise OptionChanged; the single call at the end covers the whole batch.
			base.SetBooleanProperty("FixGroupPanelWidth", true, false);
			base.SetBooleanProperty("FixStatusBarWidth", true, false);
			base.SetBooleanProperty("ShowEmptyRows", true, false);
			base.SetBooleanProperty("ShowSBCaptionsSeparator", true, false);
			base.SetBooleanProperty("RenderInSingleTable", false, false);
			base.SetBooleanProperty("ShowFocusedBorder", false, false);
			base.SetBooleanProperty("DirectRender", false, false);
			base.SetBooleanProperty("FlatStyle", false, false);
			base.SetBooleanProperty("HotTrack", false, false);
			base.SetBooleanProperty("ShowArrowsOnHeaderDragging", true, false);
			base.SetBooleanProperty("DisableSelection", true, false);
			base.SetBooleanProperty("TruncateRightSpaces", false, false);
			base.SetBooleanProperty("InitializeDefStylesProps", true, false);
			base.SetBooleanProperty("NativeScrolling", false, false);
			base.SetBooleanProperty("InstantiateTemplatesInButtons", true, false);
			base.SetBooleanProperty("ShowEmptyPreview", false, false);
			// The enum option is cleared to BooleanEx.False, the counterpart of false for the
			// boolean options.
			base.SetEnumProperty("ShowCellTooltips", BooleanEx.Auto, BooleanEx.False);
			base.SetBooleanProperty("SynchronizeVerticalScrollArea", true, false);
			base.SetBooleanProperty("CorrectGroupItemBorders", true, false);
			// One notification after all the writes, so listeners see only the fully cleared
			// state.
			OptionChanged();
		}
		/// <summary>
		/// Copies option values only when source is a LayoutOptions; a null source or any other
		/// Options subclass makes the `as` cast yield null, so nothing is written and no
		/// OptionChanged is raised.
		/// </summary>
		public override void Assign(Options source) {
			LayoutOptions src = source as LayoutOptions;
			if(src != null) {
				// Values are read through the source's public getters and written through the base
				// setter with the same default the matching property setter uses, which avoids the
				// per-property OptionChanged calls.
				base.SetBooleanProperty("FixGroupPanelWidth", true, src.FixGroupPanelWidth);
				base.SetBooleanProperty("FixStatusBarWidth", true, src.FixStatusBarWidth);
				base.SetBooleanProperty("ShowEmptyRows", true, src.ShowEmptyRows);
				base.SetBooleanProperty("ShowSBCaptionsSeparator",true, src.ShowSBCaptionsSeparator);
				base.SetBooleanProperty("RenderInSingleTable",false, src.RenderInSingleTable);
				base.SetBooleanProperty("ShowFocusedBorder", false, src.ShowFocusedBorder);
				base.SetBooleanProperty("DirectRender",false, src.DirectRender);
				base.SetBooleanProperty("ShowArrowsOnHeaderDragging",true, src.ShowArrowsOnHeaderDragging);
				base.SetBooleanProperty("DisableSelection",true, src.DisableSelection);
				base.SetBooleanProperty("TruncateRightSpaces",false, src.TruncateRightSpaces);
				base.SetBooleanProperty("InitializeDefStylesProps",true, src.InitializeDefStylesProps);
				base.SetBooleanProperty("NativeScrolling",false, src.NativeScrolling);
				base.SetBooleanProperty("InstantiateTemplatesInButtons", true, src.InstantiateTemplatesInButtons);
				base.SetBooleanProperty("ShowEmptyPreview", false, src.ShowEmptyPreview);
				// Copied through the enum setter, so all three states, Auto, True and False, carry
				// across unchanged.
				base.SetEnumProperty("ShowCellTooltips", BooleanEx.Auto, src.ShowCellTooltips);
				base.SetBooleanProperty("SynchronizeVerticalScrollArea", true, src.SynchronizeVerticalScrollArea);
				base.SetBooleanProperty("CorrectGroupItemBorders", true, src.CorrectGroupItemBorders);
				// Raised once after the copy, and only on the path where the source was a
				// LayoutOptions.
				OptionChanged();
			}
		}
	}
}
