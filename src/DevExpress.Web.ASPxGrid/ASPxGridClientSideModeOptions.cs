/*
 * Holds two client-side grid flags, PostBackOnSortingAndGrouping and PostBackOnPageSizeChanging,
 * each kept through the inherited GetBooleanProperty/SetBooleanProperty pair under its own name
 * with false as the default. Every setter, ClearAll and Assign finish by calling OptionChanged.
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
	
	public class ASPxGridClientSideModeOptions : ClientSideModeOptions {
		public ASPxGridClientSideModeOptions() : base() { }
		public ASPxGridClientSideModeOptions(IOptionsOwner owner) : base(owner) { }
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the processing of any sorting or grouping that is applied to the data in the grid should be performed on the client side or on the server side.")
		]
		public bool PostBackOnSortingAndGrouping {
			// The key string and the default false are repeated in the setter, ClearAll and
			// Assign, so a rename has to change all of them.
			get { return GetBooleanProperty("PostBackOnSortingAndGrouping", false); }
			set {
				SetBooleanProperty("PostBackOnSortingAndGrouping", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the processing of the grid's page size being changed should be performed on the client side or server side.")
		]
		public bool PostBackOnPageSizeChanging {
			get { return GetBooleanProperty("PostBackOnPageSizeChanging", false); }
			set {
				SetBooleanProperty("PostBackOnPageSizeChanging", false, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Both flags become false with one OptionChanged at the end, where going through the two
		/// setters would call it twice.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("PostBackOnSortingAndGrouping", false, false);
			SetBooleanProperty("PostBackOnPageSizeChanging", false, false);
			OptionChanged();
		}
		/// <summary>
		/// The two flags are copied only when source is also an ASPxGridClientSideModeOptions, with
		/// one OptionChanged after both; base.Assign runs for any source type.
		/// </summary>
		public override void Assign(Options source) {
			ASPxGridClientSideModeOptions src = source as ASPxGridClientSideModeOptions;
			if(src != null) {
				SetBooleanProperty("PostBackOnSortingAndGrouping", false, src.PostBackOnSortingAndGrouping);
				SetBooleanProperty("PostBackOnPageSizeChanging", false, src.PostBackOnPageSizeChanging);
				OptionChanged();
			}
			base.Assign(source);
		}
	}
}
