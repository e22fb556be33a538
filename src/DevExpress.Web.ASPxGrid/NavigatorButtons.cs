/*
 * Stores which of seventeen Navigator bar buttons are shown, each as a boolean kept by the
 * inherited GetBooleanProperty/SetBooleanProperty under its property name. Thirteen default to
 * true, and GoToPage, SelectPage, AppendRow and Search default to false. Every setter calls
 * OptionChanged after storing. ClearAll and Assign write the stored values directly and call
 * OptionChanged once at the end. GetResolvedBarButtons turns these flags into a BarButtons built
 * from a ButtonBarItemCollection, and AssignFrom reads them back, with Ok here paired with Post on
 * the BarButtons side.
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

	public class NavigatorButtons : Options {
		/// <summary>
		/// The internal constructor means only code in this assembly creates instances, each handed
		/// an ASPxGrid as the owner for the Options base.
		/// </summary>
		internal NavigatorButtons(ASPxGrid owner) : base(owner) {}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the MoveFirst button is displayed within the Navigator bar.")
		]
		public bool MoveFirst {
			// The default true here must agree with the DefaultValue(true) attribute and with the
			// default passed in the setter, ClearAll, Assign and AssignFrom, since designers use
			// the attribute to decide whether the value differs from the default.
			get { return GetBooleanProperty("MoveFirst", true); }
			set {
				SetBooleanProperty("MoveFirst", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the MovePrevPage button is displayed within the Navigator bar.")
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
		"Gets or sets a value indicating whether the MovePrev button is displayed within the Navigator bar.")
		]
		public bool MovePrev {
			get { return GetBooleanProperty("MovePrev", true); }
			set {
				SetBooleanProperty("MovePrev", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Determines whether the PageSize edit and the ChangePageSize button are displayed within the Navigator bar.")
		]
		public bool ChangePageSize {
			get { return GetBooleanProperty("ChangePageSize", true); }
			set {
				SetBooleanProperty("ChangePageSize", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the MoveNext button is displayed within the Navigator bar.")
		]
		public bool MoveNext {
			get { return GetBooleanProperty("MoveNext", true); }
			set {
				SetBooleanProperty("MoveNext", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the MoveNextPage button is displayed within the Navigator bar.")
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
		"Gets or sets a value indicating whether the MoveLast button is displayed within the Navigator bar.")
		]
		public bool MoveLast {
			get { return GetBooleanProperty("MoveLast", true); }
			set {
				SetBooleanProperty("MoveLast", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Indicates whether the GoToPage button is displayed within the Navigator bar.")
		]
		public bool GoToPage {
			// GoToPage defaults to false here while PagerButtons.GoToPage defaults to true; the
			// two are separate flags on separate objects.
			get { return GetBooleanProperty("GoToPage", false); }
			set {
				SetBooleanProperty("GoToPage", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Indicates whether the SelectPage combo box is displayed within the Navigator bar.")
		]
		public bool SelectPage {
			get { return GetBooleanProperty("SelectPage", false); }
			set {
				SetBooleanProperty("SelectPage", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Determines whether the InsertRow button is displayed within the Navigator bar.")
		]
		public bool InsertRow {
			// With the defaults, InsertRow is true and AppendRow is false, so of the two only
			// InsertRow is shown until AppendRow is set.
			get { return GetBooleanProperty("InsertRow", true); }
			set {
				SetBooleanProperty("InsertRow", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description(
		"Determines whether the AppendRow button is displayed within the Navigator bar.")
		]
		public bool AppendRow {
			get { return GetBooleanProperty("AppendRow", false); }
			set {
				SetBooleanProperty("AppendRow", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Determines whether the EditRow button is displayed within the Navigator bar.")
		]
		public bool EditRow {
			get { return GetBooleanProperty("EditRow", true); }
			set {
				SetBooleanProperty("EditRow", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Determines whether the DeleteRow button is displayed within the Navigator bar.")
		]
		public bool DeleteRow {
			get { return GetBooleanProperty("DeleteRow", true); }
			set {
				SetBooleanProperty("DeleteRow", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the Refresh button is displayed within the Navigator bar.")
		]
		public bool Refresh {
			get { return GetBooleanProperty("Refresh", true); }
			set {
				SetBooleanProperty("Refresh", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the Ok button is displayed within the Navigator bar when editing a row.")
		]
		public bool Ok {
			// Stored under the key Ok, but exchanged with BarButtons.Post in GetResolvedBarButtons
			// and AssignFrom.
			get { return GetBooleanProperty("Ok", true); }
			set {
				SetBooleanProperty("Ok", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description(
		"Determines whether the Cancel button is displayed within the Navigator bar when editing a row.")
		]
		public bool Cancel {
			get { return GetBooleanProperty("Cancel", true); }
			set {
				SetBooleanProperty("Cancel", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description(
		"Gets or sets a value indicating whether the Search button is displayed within the Navigator bar.")
		]
		public bool Search {
			get { return GetBooleanProperty("Search", false); }
			set {
				SetBooleanProperty("Search", false, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Turns every button off, including the thirteen whose default is true, so afterwards all
		/// seventeen getters return false; OptionChanged runs once after all writes.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("MoveFirst", true, false);
			SetBooleanProperty("MovePrevPage", true, false);
			SetBooleanProperty("MovePrev", true, false);
			SetBooleanProperty("ChangePageSize", true, false);
			SetBooleanProperty("MoveNext", true, false);
			SetBooleanProperty("MoveNextPage", true, false);
			SetBooleanProperty("MoveLast", true, false);
			SetBooleanProperty("GoToPage", false, false);
			SetBooleanProperty("SelectPage", false, false);
			SetBooleanProperty("InsertRow", true, false);
			SetBooleanProperty("AppendRow", false, false);
			SetBooleanProperty("EditRow", true, false);
			SetBooleanProperty("DeleteRow", true, false);
			SetBooleanProperty("Refresh", true, false);
			SetBooleanProperty("Ok", true, false);
			SetBooleanProperty("Cancel", true, false);
			SetBooleanProperty("Search", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Copies the seventeen flags only from another NavigatorButtons; any other Options type
		/// leaves this object unchanged and calls no OptionChanged.
		/// </summary>
		public override void Assign(Options source) {
			NavigatorButtons src = source as NavigatorButtons;
			if(src != null) {
				SetBooleanProperty("MoveFirst", true, src.MoveFirst);
				SetBooleanProperty("MovePrevPage", true, src.MovePrevPage);
				SetBooleanProperty("MovePrev", true, src.MovePrev);
				SetBooleanProperty("ChangePageSize", true, src.ChangePageSize);
				SetBooleanProperty("MoveNext", true, src.MoveNext);
				SetBooleanProperty("MoveNextPage", true, src.MoveNextPage);
				SetBooleanProperty("MoveLast", true, src.MoveLast);
				SetBooleanProperty("GoToPage", false, src.GoToPage);
				SetBooleanProperty("SelectPage", false, src.SelectPage);
				SetBooleanProperty("InsertRow", true, src.InsertRow);
				SetBooleanProperty("AppendRow", false, src.AppendRow);
				SetBooleanProperty("EditRow", true, src.EditRow);
				SetBooleanProperty("DeleteRow", true, src.DeleteRow);
				SetBooleanProperty("Refresh", true, src.Refresh);
				SetBooleanProperty("Ok", true, src.Ok);
				SetBooleanProperty("Cancel", true, src.Cancel);
				SetBooleanProperty("Search", false, src.Search);
				OptionChanged();
			}
		}
		/// <summary>
		/// Builds a new BarButtons with a null owner, starts it from items.ButtonsCore, then
		/// overwrites the seventeen navigator flags with this object's values, so those flags come
		/// from here and anything else Assign set stays as it was.
		/// </summary>
		internal BarButtons GetResolvedBarButtons(ButtonBarItemCollection items) {
			BarButtons result = new BarButtons(null);
			// Assign runs first so that the seventeen assignments below have the last word on
			// these flags.
			result.Assign(items.ButtonsCore);
			result.MoveFirst = MoveFirst;
			result.MovePrevPage = MovePrevPage;
			result.MovePrev = MovePrev;
			result.ChangePageSize = ChangePageSize;
			result.MoveNext = MoveNext;
			result.MoveNextPage = MoveNextPage;
			result.MoveLast = MoveLast;
			result.GoToPage = GoToPage;
			result.SelectPage = SelectPage;
			result.InsertRow = InsertRow;
			result.AppendRow = AppendRow;
			result.EditRow = EditRow;
			result.DeleteRow = DeleteRow;
			result.Refresh = Refresh;
			// Ok maps to Post, and AssignFrom maps it back: with Ok false, result.Post is false,
			// and AssignFrom on that result stores false under Ok.
			result.Post = Ok;
			result.Cancel = Cancel;
			result.Search = Search;
			return result;
		}
		/// <summary>
		/// ClearAll runs first and calls OptionChanged itself, so OptionChanged is called twice,
		/// once with every flag false and once at the end with the copied values. A null source
		/// throws NullReferenceException at the first read, after ClearAll has already turned every
		/// flag off.
		/// </summary>
		internal void AssignFrom(BarButtons source) {
			ClearAll();
			SetBooleanProperty("MoveFirst", true, source.MoveFirst);
			SetBooleanProperty("MovePrevPage", true, source.MovePrevPage);
			SetBooleanProperty("MovePrev", true, source.MovePrev);
			SetBooleanProperty("ChangePageSize", true, source.ChangePageSize);
			SetBooleanProperty("MoveNext", true, source.MoveNext);
			SetBooleanProperty("MoveNextPage", true, source.MoveNextPage);
			SetBooleanProperty("MoveLast", true, source.MoveLast);
			SetBooleanProperty("GoToPage", false, source.GoToPage);
			SetBooleanProperty("SelectPage", false, source.SelectPage);
			SetBooleanProperty("InsertRow", true, source.InsertRow);
			SetBooleanProperty("AppendRow", false, source.AppendRow);
			SetBooleanProperty("EditRow", true, source.EditRow);
			SetBooleanProperty("DeleteRow", true, source.DeleteRow);
			SetBooleanProperty("Refresh", true, source.Refresh);
			SetBooleanProperty("Ok", true, source.Post);
			SetBooleanProperty("Cancel", true, source.Cancel);
			SetBooleanProperty("Search", false, source.Search);
			OptionChanged();
		}
	}
}
