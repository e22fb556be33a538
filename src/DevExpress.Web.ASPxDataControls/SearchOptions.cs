/*
 * Holds the grid's search settings, six flags plus a partial-match mode, in the property store
 * inherited from Options. Each getter returns a default when no value is stored. Each setter
 * writes through SetBooleanProperty or SetEnumProperty and then calls OptionChanged so the owner
 * can react. ClearAll and Assign write several values first and raise a single notification at the
 * end.
 */
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
	public class SearchOptions : Options {
		public SearchOptions(IOptionsOwner owner) : base(owner) {}
		/// <summary>
		/// Turns every flag off and sets PartialSearch to Off instead of restoring defaults, so a
		/// cleared object differs from a fresh one, whose getters report true for five flags and
		/// BeginsWith for the mode.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("StartFromFirst", true, false);
			SetBooleanProperty("SearchForward", true, false);
			SetBooleanProperty("KeepSearching", true, false);
			SetBooleanProperty("CycleSearching", true, false);
			SetBooleanProperty("IgnoreCase", true, false);
			SetBooleanProperty("IncrementalSearch", true, false);
			SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, PartialSearchMode.Off);
			OptionChanged();
		}
		/// <summary>
		/// Copies all seven values from another SearchOptions. When source is null or a different
		/// Options type, nothing changes and no change notification is raised.
		/// </summary>
		public override void Assign(Options source) {
			SearchOptions options = source as SearchOptions;
			if(options != null) {
				SetBooleanProperty("StartFromFirst", true, options.StartFromFirst);
				SetBooleanProperty("SearchForward", true, options.SearchForward);
				SetBooleanProperty("KeepSearching", true, options.KeepSearching);
				SetBooleanProperty("CycleSearching", true, options.CycleSearching);
				SetBooleanProperty("IgnoreCase", true, options.IgnoreCase);
				SetBooleanProperty("IncrementalSearch", false, options.IncrementalSearch);
				SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, options.PartialSearch);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether a new search starts from the beginning of the search range or from the focused row. ")
		]
		public bool StartFromFirst {
			// The second argument to GetBooleanProperty and SetBooleanProperty is the default,
			// matching the DefaultValue attribute. The getter returns it when nothing is stored.
			get { return GetBooleanProperty("StartFromFirst", true); }
			set {
				SetBooleanProperty("StartFromFirst", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies the search direction.")
		]
		public bool SearchForward {
			get { return GetBooleanProperty("SearchForward", true); }
			set {
				SetBooleanProperty("SearchForward", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the \"Find Next\" mode is available. ")
		]
		public bool KeepSearching {
			get { return GetBooleanProperty("KeepSearching", true); }
			set {
				SetBooleanProperty("KeepSearching", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether a search continues when it reaches a search range boundary.")
		]
		public bool CycleSearching {
			get { return GetBooleanProperty("CycleSearching", true); }
			set {
				SetBooleanProperty("CycleSearching", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the search is case-sensitive.")
		]
		public bool IgnoreCase {
			get { return GetBooleanProperty("IgnoreCase", true); }
			set {
				SetBooleanProperty("IgnoreCase", true, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether incremental searches are allowed.")
		]
		public bool IncrementalSearch {
			// Unlike the other flags, this one defaults to false in both the getter and the
			// setter.
			get { return GetBooleanProperty("IncrementalSearch", false); }
			set {
				SetBooleanProperty("IncrementalSearch", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(PartialSearchMode.BeginsWith),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies the manner in which the partial search can be performed.")
		]
		public PartialSearchMode PartialSearch {
			// The value read from the store is cast back to PartialSearchMode, with BeginsWith as
			// the fallback.
			get { return (PartialSearchMode)GetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith); }
			set {
				SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, value);
				OptionChanged();
			}
		}
	}
}
