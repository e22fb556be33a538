/*
 * Holds the seven customizable captions of a bar's status sections in the inherited ViewState,
 * using one scheme throughout. A getter returns the stored caption, or its default text when the
 * key holds null. A setter stores null for a value equal to that default and then calls Changed().
 * Assign copies every caption from another instance through those setters.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.ComponentModel;
	
	public class BarStatusSectionCaptions: SerialPropertyHolder {
		/// <summary>
		/// Each default text is written as a literal three times per property: in DefaultValue, the
		/// getter and the setter. Changing one without the others makes the getter's fallback
		/// disagree with the attribute, or makes the setter store the default as a custom value.
		/// </summary>
		[
		NotifyParentProperty(true),
		Description("Gets or sets the caption for the BarStatusSectionType.Status status section."),
		DefaultValue("Status"),
		Bindable(true)
		]
		public string BarStatusSectionCaptionStatus {
			get { object obj = ViewState["SBStatusCptn"]; return obj == null? "Status": (string) obj; }
			// Example: setting "State" stores it, while setting "Status" stores null and reads
			// back as "Status". Setting null also reads back as "Status". The equality test is
			// case-sensitive.
			set { ViewState["SBStatusCptn"] = value == "Status"? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the caption for the BarStatusSectionType.PageIndex status section."),
		DefaultValue("Current page"),
		Bindable(true)
		]
		public string BarStatusSectionCaptionPageIndex {
			get { object obj = ViewState["SBPgIndCptn"]; return obj == null? "Current page": (string) obj; }
			set { ViewState["SBPgIndCptn"] = value == "Current page"? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the caption for the BarStatusSectionType.VisibleInterval status section."),
		DefaultValue("Visible on the page"),
		Bindable(true)
		]
		public string BarStatusSectionCaptionVisibleInterval {
			get { object obj = ViewState["SBVisIntCptn"]; return obj == null? "Visible on the page": (string) obj; }
			set { ViewState["SBVisIntCptn"] = value == "Visible on the page"? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the caption for the BarStatusSectionType.PageCount status section."),
		DefaultValue("Page count"),
		Bindable(true)
		]
		public string BarStatusSectionCaptionPageCount {
			get { object obj = ViewState["SBPgCountCptn"]; return obj == null? "Page count": (string) obj; }
			set { ViewState["SBPgCountCptn"] = value == "Page count"? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the caption for the BarStatusSectionType.TotalVisible status section."),
		DefaultValue("Total visible"),
		Bindable(true)
		]
		public string BarStatusSectionCaptionTotalVisible {
			get { object obj = ViewState["SBTotalVisCptn"]; return obj == null? "Total visible": (string) obj; }
			set { ViewState["SBTotalVisCptn"] = value == "Total visible"? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the caption for the BarStatusSectionType.TotalRows status section."),
		DefaultValue("Total rows"),
		Bindable(true)
		]
		public string BarStatusSectionCaptionTotalRows {
			get { object obj = ViewState["SBTotalRowsCptn"]; return obj == null? "Total rows": (string) obj; }
			set { ViewState["SBTotalRowsCptn"] = value == "Total rows"? null: value; Changed(); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets or sets the caption for the BarStatusSectionType.RecordCount status section."),
		DefaultValue("Record count"),
		Bindable(true)
		]
		public string BarStatusSectionCaptionRecordCount {
			get { object obj = ViewState["SBRecCountCptn"]; return obj == null? "Record count": (string) obj; }
			set { ViewState["SBRecCountCptn"] = value == "Record count"? null: value; Changed(); }
		}

		/// <summary>
		/// Forwards the owner to the base; every caption starts at its default.
		/// </summary>
		public BarStatusSectionCaptions(ISerialPropertiesOwner owner): base(owner) {
		}

		public override void Assign(SerialPropertyHolder source) {
			BarStatusSectionCaptions sc = source as BarStatusSectionCaptions;
			// A source that is not BarStatusSectionCaptions, or null, is ignored. Otherwise,
			// captions the source left at default reset this instance's customized ones, with one
			// Changed() call per copied caption.
			if (sc != null) {
				BarStatusSectionCaptionStatus = sc.BarStatusSectionCaptionStatus;
				BarStatusSectionCaptionPageIndex = sc.BarStatusSectionCaptionPageIndex;
				BarStatusSectionCaptionVisibleInterval = sc.BarStatusSectionCaptionVisibleInterval;
				BarStatusSectionCaptionPageCount = sc.BarStatusSectionCaptionPageCount;
				BarStatusSectionCaptionTotalVisible = sc.BarStatusSectionCaptionTotalVisible;
				BarStatusSectionCaptionTotalRows = sc.BarStatusSectionCaptionTotalRows;
				BarStatusSectionCaptionRecordCount = sc.BarStatusSectionCaptionRecordCount;
			}
		}
	}
}
