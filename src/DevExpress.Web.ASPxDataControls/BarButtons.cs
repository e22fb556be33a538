/*
 * Holds one on/off flag for each of eighteen data navigator buttons, stored by name through the
 * inherited GetBooleanProperty and SetBooleanProperty calls. Every public setter stores its flag
 * and then calls OptionChanged, which passes this object to the owner given to the constructor, if
 * there is one. ClearAll and Assign write all eighteen flags first and notify only once at the
 * end, so the owner sees a single change for a bulk update. Each flag's name string and default
 * value appear in ClearAll, Assign, the getter, the setter and the DefaultValue attribute, and all
 * of them must be edited together.
 */
using System.ComponentModel;
namespace DevExpress.Web.ASPxDataControls {
	public class BarButtons : Options {
		/// <summary>
		/// The owner may be null; OptionChanged then does nothing, so flags can still be set on a
		/// free-standing instance.
		/// </summary>
		public BarButtons(IOptionsOwner owner) : base(owner) {}
		/// <summary>
		/// Writes false to every flag, including the ten whose declared default is true, so after
		/// this call all buttons read false rather than returning to their defaults.
		/// </summary>
		public override void ClearAll() {
			// The middle argument repeats the default used by the getter and DefaultValue; the
			// last argument, false, is the value that gets stored.
			SetBooleanProperty("MoveFirst", true, false);
			SetBooleanProperty("MovePrevPage", false, false);
			SetBooleanProperty("MovePrev", true, false);
			SetBooleanProperty("ChangePageSize", false, false);
			SetBooleanProperty("MoveNext", true, false);
			SetBooleanProperty("MoveNextPage", false, false);
			SetBooleanProperty("MoveLast", true, false);
			SetBooleanProperty("PageIndexes", false, false);
			SetBooleanProperty("GoToPage", false, false);
			SetBooleanProperty("SelectPage", false, false);
			SetBooleanProperty("InsertRow", true, false);
			SetBooleanProperty("AppendRow", false, false);
			SetBooleanProperty("EditRow", true, false);
			SetBooleanProperty("DeleteRow", true, false);
			SetBooleanProperty("Refresh", true, false);
			SetBooleanProperty("Post", true, false);
			SetBooleanProperty("Cancel", true, false);
			SetBooleanProperty("Search", false, false);
			// Raised once after all eighteen writes, so the owner never observes a half-cleared
			// set of flags.
			OptionChanged();
		}
		public override void Assign(Options source) {
			// A source that is not a BarButtons, including null, makes the cast yield null, and
			// the method returns without copying or notifying.
			BarButtons options = source as BarButtons;
			if(options != null) {
				// Copies flag by flag through the source's getters; a flag added to the class but
				// left out of this list is not copied and keeps the target's current value.
				SetBooleanProperty("MoveFirst", true, options.MoveFirst);
				SetBooleanProperty("MovePrevPage", false, options.MovePrevPage);
				SetBooleanProperty("MovePrev", true, options.MovePrev);
				SetBooleanProperty("ChangePageSize", false, options.ChangePageSize);
				SetBooleanProperty("MoveNext", true, options.MoveNext);
				SetBooleanProperty("MoveNextPage", false, options.MoveNextPage);
				SetBooleanProperty("MoveLast", true, options.MoveLast);
				SetBooleanProperty("PageIndexes", false, options.PageIndexes);
				SetBooleanProperty("GoToPage", false, options.GoToPage);
				SetBooleanProperty("SelectPage", false, options.SelectPage);
				SetBooleanProperty("InsertRow", true, options.InsertRow);
				SetBooleanProperty("AppendRow", false, options.AppendRow);
				SetBooleanProperty("EditRow", true, options.EditRow);
				SetBooleanProperty("DeleteRow", true, options.DeleteRow);
				SetBooleanProperty("Refresh", true, options.Refresh);
				SetBooleanProperty("Post", true, options.Post);
				SetBooleanProperty("Cancel", true, options.Cancel);
				SetBooleanProperty("Search", false, options.Search);
				OptionChanged();
			}
		}

		/// <summary>
		/// NotifyParentProperty(true) makes the designer treat a change to this flag as a change to
		/// the containing options property, and DefaultValue(true) lets it skip persisting the flag
		/// while the flag is true.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveFirst type is displayed within the data navigator.")
		]
		public bool MoveFirst {
			// Passes true, matching DefaultValue above; if the two ever differ, a value the
			// designer chooses not to persist would read back as something else.
			get { return GetBooleanProperty("MoveFirst", true); }
			set {
				SetBooleanProperty("MoveFirst", true, value);
				// Runs on every assignment, even when the new value equals the old one, so setting
				// n flags one by one raises n notifications where Assign raises one.
				OptionChanged();
			}
		}
		/// <summary>
		/// The page-step flags MovePrevPage and MoveNextPage default to false, while MovePrev and
		/// MoveNext default to true; ClearAll ignores this difference.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MovePrevPage type is displayed within the data navigator.")
		]
		public bool MovePrevPage {
			get { return GetBooleanProperty("MovePrevPage", false); }
			set {
				SetBooleanProperty("MovePrevPage", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MovePrev type is displayed within the data navigator.")
		]
		public bool MovePrev {
			get { return GetBooleanProperty("MovePrev", true); }
			set {
				SetBooleanProperty("MovePrev", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.ChangePageSize type is displayed within the data navigator.")
		]
		public bool ChangePageSize {
			get { return GetBooleanProperty("ChangePageSize", false); }
			set {
				SetBooleanProperty("ChangePageSize", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveNext type is displayed within the data navigator.")
		]
		public bool MoveNext {
			get { return GetBooleanProperty("MoveNext", true); }
			set {
				SetBooleanProperty("MoveNext", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveNextPage type is displayed within the data navigator.")
		]
		public bool MoveNextPage {
			get { return GetBooleanProperty("MoveNextPage", false); }
			set {
				SetBooleanProperty("MoveNextPage", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveLast type is displayed within the data navigator.")
		]
		public bool MoveLast {
			get { return GetBooleanProperty("MoveLast", true); }
			set {
				SetBooleanProperty("MoveLast", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// PageIndexes, GoToPage and SelectPage all default to false, so a fresh instance reports
		/// false for all three until one is set.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.PageIndexes type is displayed within the data navigator.")
		]
		public bool PageIndexes {
			get { return GetBooleanProperty("PageIndexes", false); }
			set {
				SetBooleanProperty("PageIndexes", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.GoToPage type is displayed within the data navigator.")
		]
		public bool GoToPage {
			get { return GetBooleanProperty("GoToPage", false); }
			set {
				SetBooleanProperty("GoToPage", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.SelectPage type is displayed within the data navigator.")
		]
		public bool SelectPage {
			get { return GetBooleanProperty("SelectPage", false); }
			set {
				SetBooleanProperty("SelectPage", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// InsertRow defaults to true and AppendRow to false; the two flags are independent, and
		/// nothing here keeps them exclusive.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.InsertRow type is displayed within the data navigator.")
		]
		public bool InsertRow {
			get { return GetBooleanProperty("InsertRow", true); }
			set {
				SetBooleanProperty("InsertRow", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.AppendRow type is displayed within the data navigator.")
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
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.EditRow type is displayed within the data navigator.")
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
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.DeleteRow type is displayed within the data navigator.")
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
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Refresh type is displayed within the data navigator.")
		]
		public bool Refresh {
			get { return GetBooleanProperty("Refresh", true); }
			set {
				SetBooleanProperty("Refresh", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Post and Cancel both default to true and are set independently; clearing one leaves the
		/// other as it was.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Post type is displayed within the data navigator.")
		]
		public bool Post {
			get { return GetBooleanProperty("Post", true); }
			set {
				SetBooleanProperty("Post", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Cancel type is displayed within the data navigator.")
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
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Search type is displayed within the data navigator.")
		]
		public bool Search {
			get { return GetBooleanProperty("Search", false); }
			set {
				SetBooleanProperty("Search", false, value);
				OptionChanged();
			}
		}
	}
}
