/*
 * Stores which of five Pager bar elements are shown as booleans in the inherited property store;
 * four default to true and SelectPage defaults to false. Setters call OptionChanged after each
 * write, while ClearAll and Assign write directly and call it once. GetResolvedBarButtons and
 * AssignFrom convert these five flags to and from BarButtons, the type NavigatorButtons also uses,
 * touching only the five pager flags.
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

	public class PagerButtons : Options {
		internal PagerButtons(ASPxGrid owner) : base(owner) {}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the MovePrevPage button is displayed within the Pager bar.")
		]
		public bool MovePrevPage {
			get { return GetBooleanProperty("MovePrevPage", true); }
			set {
				SetBooleanProperty("MovePrevPage", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the MoveNextPage button is displayed within the Pager bar.")
		]
		public bool MoveNextPage {
			get { return GetBooleanProperty("MoveNextPage", true); }
			set {
				SetBooleanProperty("MoveNextPage", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the PageIndex buttons are displayed within the Pager bar.")
		]
		public bool PageIndexes {
			get { return GetBooleanProperty("PageIndexes", true); }
			set {
				SetBooleanProperty("PageIndexes", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the GoToPage button is displayed within the Pager bar.")
		]
		public bool GoToPage {
			// GoToPage defaults to true here, unlike NavigatorButtons.GoToPage; the true must stay
			// the same in the attribute, getter, setter, ClearAll, Assign and AssignFrom.
			get { return GetBooleanProperty("GoToPage", true); }
			set {
				SetBooleanProperty("GoToPage", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the SelectPage combo box is displayed within the Pager bar.")
		]
		public bool SelectPage {
			get { return GetBooleanProperty("SelectPage", false); }
			set {
				SetBooleanProperty("SelectPage", false, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// All five become false, so the getters return false even for the four flags whose default
		/// is true.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("MovePrevPage", true, false);
			SetBooleanProperty("MoveNextPage", true, false);
			SetBooleanProperty("PageIndexes", true, false);
			SetBooleanProperty("GoToPage", true, false);
			SetBooleanProperty("SelectPage", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Only a PagerButtons source is copied; any other type leaves the flags as they are and
		/// calls no OptionChanged.
		/// </summary>
		public override void Assign(Options source) {
			PagerButtons src = source as PagerButtons;
			if(src != null) {
				SetBooleanProperty("MovePrevPage", true, src.MovePrevPage);
				SetBooleanProperty("MoveNextPage", true, src.MoveNextPage);
				SetBooleanProperty("PageIndexes", true, src.PageIndexes);
				SetBooleanProperty("GoToPage", true, src.GoToPage);
				SetBooleanProperty("SelectPage", false, src.SelectPage);
				OptionChanged();
			}
		}
		/// <summary>
		/// Starts a null-owner BarButtons from items.ButtonsCore and overrides only MovePrevPage,
		/// MoveNextPage, PageIndexes, GoToPage and SelectPage, so every other BarButtons setting,
		/// such as MoveFirst, keeps whatever Assign gave it.
		/// </summary>
		internal BarButtons GetResolvedBarButtons(ButtonBarItemCollection items) {
			BarButtons result = new BarButtons(null);
			result.Assign(items.ButtonsCore);
			result.MovePrevPage = MovePrevPage;
			result.MoveNextPage = MoveNextPage;
			result.PageIndexes = PageIndexes;
			result.GoToPage = GoToPage;
			result.SelectPage = SelectPage;
			return result;
		}
		/// <summary>
		/// ClearAll first calls OptionChanged with all five flags false, then the five values from
		/// source are stored and OptionChanged runs again; a null source throws after ClearAll has
		/// already cleared the flags.
		/// </summary>
		internal void AssignFrom(BarButtons source) {
			ClearAll();
			SetBooleanProperty("MovePrevPage", true, source.MovePrevPage);
			SetBooleanProperty("MoveNextPage", true, source.MoveNextPage);
			SetBooleanProperty("PageIndexes", true, source.PageIndexes);
			SetBooleanProperty("GoToPage", true, source.GoToPage);
			SetBooleanProperty("SelectPage", false, source.SelectPage);
			OptionChanged();
		}
	}
}
