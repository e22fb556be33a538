/*
 * Holds two client-side mode flags that choose whether entering edit mode and posting data changes
 * cause a postback. Each flag is kept in the Options property store under a string key with a
 * default of false. Every write, whether through a setter, ClearAll or Assign, is followed by
 * OptionChanged.
 */
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
	public class ClientSideModeOptions : Options {
		public ClientSideModeOptions() {}
		public ClientSideModeOptions(IOptionsOwner owner) : base(owner) {}
		/// <summary>
		/// Resets both flags to false and raises a single OptionChanged for the pair.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("PostBackOnEnteringEditMode", false, false);
			SetBooleanProperty("PostbackOnPostingDataChanges", false, false);
			OptionChanged();
		}
		/// <summary>
		/// A source of any other Options type is ignored, and OptionChanged is not raised.
		/// </summary>
		public override void Assign(Options source) {
			ClientSideModeOptions options = source as ClientSideModeOptions;
			if(options != null) {
				SetBooleanProperty("PostBackOnEnteringEditMode", false, options.PostBackOnEnteringEditMode);
				SetBooleanProperty("PostbackOnPostingDataChanges", false, options.PostBackOnPostingDataChanges);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the processing of the data controller when it switches to DataMode.Edit mode should be handled on the client side or on the server side.")
		]
		public bool PostBackOnEnteringEditMode {
			get { return GetBooleanProperty("PostBackOnEnteringEditMode", false); }
			set {
				SetBooleanProperty("PostBackOnEnteringEditMode", false, value);
				OptionChanged();
			}
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether data changes posted by the data controller are processed on the server side or client side.")
		]
		public bool PostBackOnPostingDataChanges {
			// The store key spells "Postback" with a lower-case b; ClearAll, Assign and both
			// accessors use that same key, so all reads and writes meet.
			get { return GetBooleanProperty("PostbackOnPostingDataChanges", false); }
			set {
				SetBooleanProperty("PostbackOnPostingDataChanges", false, value);
				OptionChanged();
			}
		}
	}
}
