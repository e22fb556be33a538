/*
 * Stores which of seven Status Bar sections are shown, each as a boolean in the inherited property
 * store under its own name. Status, VisibleInterval, TotalVisible and TotalRows default to true,
 * and PageIndex, PageCount and RecordCount default to false. Setters call OptionChanged after each
 * write, while ClearAll and Assign write directly and call it once. GetResolvedStatusSections
 * copies the flags into a new BarStatusSections, and AssignFrom reads them back property for
 * property under the same names.
 */
namespace DevExpress.Web.ASPxGrid {
	using System.Web;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing.Design;
	using System.ComponentModel.Design;
	using System.Security.Permissions;
	using System.ComponentModel.Design.Serialization;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxTextControls;
	using DevExpress.Web.ASPclientControls;
	using DevExpress.Web.ASPxClasses;

	public class StatusBarSections : Options {
		internal StatusBarSections(ASPxGrid owner) : base(owner) {}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the Status section of the Status Bar is displayed.")
		]
		public bool Status {
			// Each default here must match the DefaultValue attribute and the default passed in
			// the setter, ClearAll, Assign and AssignFrom, since designers use the attribute to
			// decide whether the value differs from the default.
			get { return GetBooleanProperty("Status", true); }
			set {
				SetBooleanProperty("Status", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the PageIndex section of the Status Bar is displayed.")
		]
		public bool PageIndex {
			get { return GetBooleanProperty("PageIndex", false); }
			set {
				SetBooleanProperty("PageIndex", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the VisibleInterval section of the Status Bar is displayed.")
		]
		public bool VisibleInterval {
			get { return GetBooleanProperty("VisibleInterval", true); }
			set {
				SetBooleanProperty("VisibleInterval", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the PageCount section of the Status Bar is displayed.")
		]
		public bool PageCount {
			get { return GetBooleanProperty("PageCount", false); }
			set {
				SetBooleanProperty("PageCount", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the TotalVisible section of the Status Bar is displayed.")
		]
		public bool TotalVisible {
			get { return GetBooleanProperty("TotalVisible", true); }
			set {
				SetBooleanProperty("TotalVisible", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the TotalRows section of the StatusBar is displayed.")
		]
		public bool TotalRows {
			get { return GetBooleanProperty("TotalRows", true); }
			set {
				SetBooleanProperty("TotalRows", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the RecordCount section of the Status Bar is displayed.")
		]
		public bool RecordCount {
			get { return GetBooleanProperty("RecordCount", false); }
			set {
				SetBooleanProperty("RecordCount", false, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Every section becomes false, including the four whose default is true, and OptionChanged
		/// runs once after all seven writes.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("Status", true, false);
			SetBooleanProperty("PageIndex", false, false);
			SetBooleanProperty("VisibleInterval", true, false);
			SetBooleanProperty("PageCount", false, false);
			SetBooleanProperty("TotalVisible", true, false);
			SetBooleanProperty("TotalRows", true, false);
			SetBooleanProperty("RecordCount", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Copies only from another StatusBarSections; any other Options type leaves the flags as
		/// they are and calls no OptionChanged.
		/// </summary>
		public override void Assign(Options source) {
			StatusBarSections src = source as StatusBarSections;
			if(src != null) {
				SetBooleanProperty("Status", true, src.Status);
				SetBooleanProperty("PageIndex", false, src.PageIndex);
				SetBooleanProperty("VisibleInterval", true, src.VisibleInterval);
				SetBooleanProperty("PageCount", false, src.PageCount);
				SetBooleanProperty("TotalVisible", true, src.TotalVisible);
				SetBooleanProperty("TotalRows", true, src.TotalRows);
				SetBooleanProperty("RecordCount", false, src.RecordCount);
				OptionChanged();
			}
		}
		/// <summary>
		/// Unlike the button classes, no template collection is used: a new null-owner
		/// BarStatusSections is cleared first and then all seven flags are set from this object, so
		/// its seven sections equal this object's getters whatever it started with.
		/// </summary>
		internal BarStatusSections GetResolvedStatusSections() {
			BarStatusSections result = new BarStatusSections(null);
			result.ClearAll();
			result.Status = Status;
			result.PageIndex = PageIndex;
			result.VisibleInterval = VisibleInterval;
			result.PageCount = PageCount;
			result.TotalVisible = TotalVisible;
			result.TotalRows = TotalRows;
			result.RecordCount = RecordCount;
			return result;
		}
		/// <summary>
		/// ClearAll first calls OptionChanged with every section false, then the seven values are
		/// copied and OptionChanged runs again; a null source throws at the first read after the
		/// sections have already been cleared.
		/// </summary>
		internal void AssignFrom(BarStatusSections source) {
			ClearAll();
			SetBooleanProperty("Status", true, source.Status);
			SetBooleanProperty("PageIndex", false, source.PageIndex);
			SetBooleanProperty("VisibleInterval", true, source.VisibleInterval);
			SetBooleanProperty("PageCount", false, source.PageCount);
			SetBooleanProperty("TotalVisible", true, source.TotalVisible);
			SetBooleanProperty("TotalRows", true, source.TotalRows);
			SetBooleanProperty("RecordCount", false, source.RecordCount);
			OptionChanged();
		}
	}
}
