/*
 * Holds one on/off flag for each of seven status sections of the data navigator, kept by name in
 * inherited state. Setters store a flag and notify the owner through OptionChanged, while ClearAll
 * and Assign write all seven flags and notify once at the end. Every flag's declared default is
 * false, so here ClearAll leaves an instance in the same state as its defaults.
 */
using System.ComponentModel;
namespace DevExpress.Web.ASPxDataControls {
	public class BarStatusSections : Options {
		/// <summary>
		/// A null owner is allowed; changes are then stored without any notification.
		/// </summary>
		public BarStatusSections(IOptionsOwner owner) : base(owner) {}
		/// <summary>
		/// Since all seven defaults are false, this also serves as the reset-to-default path,
		/// unlike BarButtons.ClearAll, where ten flags default to true.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("Status", false, false);
			SetBooleanProperty("PageIndex", false, false);
			SetBooleanProperty("PageCount", false, false);
			SetBooleanProperty("VisibleInterval", false, false);
			SetBooleanProperty("TotalVisible", false, false);
			SetBooleanProperty("TotalRows", false, false);
			SetBooleanProperty("RecordCount", false, false);
			OptionChanged();
		}
		public override void Assign(Options source) {
			// A BarButtons or other non-matching source, or null, fails the cast and leaves this
			// object and its owner untouched.
			BarStatusSections options = source as BarStatusSections;
			if(options != null) {
				SetBooleanProperty("Status", false, options.Status);
				SetBooleanProperty("PageIndex", false, options.PageIndex);
				SetBooleanProperty("PageCount", false, options.PageCount);
				SetBooleanProperty("VisibleInterval", false, options.VisibleInterval);
				SetBooleanProperty("TotalVisible", false, options.TotalVisible);
				SetBooleanProperty("TotalRows", false, options.TotalRows);
				// A section flag missing from this list is not copied by Assign, even though it
				// has its own getter and setter.
				SetBooleanProperty("RecordCount", false, options.RecordCount);
				OptionChanged();
			}
		}

		/// <summary>
		/// DefaultValue(false) agrees with the false passed to GetBooleanProperty and
		/// SetBooleanProperty; change all three together.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.Status type is displayed within the data navigator.")
		]
		public bool Status {
			get { return GetBooleanProperty("Status", false); }
			set {
				SetBooleanProperty("Status", false, value);
				// Notifies on each assignment, whether or not the value changed.
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.PageIndex type is displayed within the data navigator.")
		]
		public bool PageIndex {
			get { return GetBooleanProperty("PageIndex", false); }
			set {
				SetBooleanProperty("PageIndex", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.PageCount type is displayed within the data navigator.")
		]
		public bool PageCount {
			get { return GetBooleanProperty("PageCount", false); }
			set {
				SetBooleanProperty("PageCount", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.VisibleInterval type is displayed within the data navigator.")
		]
		public bool VisibleInterval {
			get { return GetBooleanProperty("VisibleInterval", false); }
			set {
				SetBooleanProperty("VisibleInterval", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.TotalVisible type is displayed within the data navigator.")
		]
		public bool TotalVisible {
			get { return GetBooleanProperty("TotalVisible", false); }
			set {
				SetBooleanProperty("TotalVisible", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.TotalRows type is displayed within the data navigator.")
		]
		public bool TotalRows {
			get { return GetBooleanProperty("TotalRows", false); }
			set {
				SetBooleanProperty("TotalRows", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// RecordCount is the last section; adding another means a new block here and new lines in
		/// ClearAll and Assign.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.RecordCount type is displayed within the data navigator.")
		]
		public bool RecordCount {
			get { return GetBooleanProperty("RecordCount", false); }
			set {
				SetBooleanProperty("RecordCount", false, value);
				OptionChanged();
			}
		}
	}
}
