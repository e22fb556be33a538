/*
 * Base for option objects that keep their values in a private StateBag and take part in ASP.NET
 * view state through IStateManager. Typed get and set helpers pass the bag, key and default to the
 * matching Utils method. The interface members forward to protected virtual methods that
 * subclasses can extend. Tracking is switched on in the constructor, so values set after that are
 * recorded as changes.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.Drawing;
	using System.Web.UI.WebControls;

	using DevExpress.Web.ASPxDataControls.Internal;

	public class StateManager: IStateManager {
		/// <summary>
		/// Subclasses reach the bag here; the typed helpers below also read and write it.
		/// </summary>
		protected StateBag ViewState { get { return stateBag; } }

		StateBag stateBag;
		/// <summary>
		/// Set only by TrackViewState and never cleared, so it is true from the end of the
		/// constructor on.
		/// </summary>
		bool marked;

		public StateManager() {
			stateBag = new StateBag();
			// A StateBag marks items dirty only while tracking, so starting tracking here means
			// every value set later counts as a change and goes into SaveViewState.
			TrackViewState();
		}

		#region Save\Load\GetProperty methods
		protected object GetObjectProperty(string key, object defaultValue) {
			return Utils.GetObjectProperty(ViewState, key, defaultValue);
		}
		protected void SetObjectProperty(string key, object defaultValue, object value) {
			Utils.SetObjectProperty(ViewState, key, defaultValue, value);
		}
		protected object GetEnumProperty(string key, object defaultValue) {
			return Utils.GetEnumProperty(ViewState, key, defaultValue);
		}
		protected void SetEnumProperty(string key, object defaultValue, object value) {
			Utils.SetEnumProperty(ViewState, key, defaultValue, value);
		}
		protected bool GetBooleanProperty(string key, bool defaultValue) {
			return Utils.GetBooleanProperty(ViewState, key, defaultValue);
		}
		protected void SetBooleanProperty(string key, bool defaultValue, bool value) {
			Utils.SetBooleanProperty(ViewState, key, defaultValue, value);
		}
		protected string GetStringProperty(string key, string defaultValue) {
			return Utils.GetStringProperty(ViewState, key, defaultValue);
		}
		protected void SetStringProperty(string key, string defaultValue, string value) {
			Utils.SetStringProperty(ViewState, key, defaultValue, value);
		}
		protected int GetIntProperty(string key, int defaultValue) {
			return Utils.GetIntProperty(ViewState, key, defaultValue);
		}
		protected void SetIntProperty(string key, int defaultValue, int value) {
			Utils.SetIntProperty(ViewState, key, defaultValue, value);
		}
		protected decimal GetDecimalProperty(string key, decimal defaultValue) {
			return Utils.GetDecimalProperty(ViewState, key, defaultValue);
		}
		protected void SetDecimalProperty(string key, decimal defaultValue, decimal value) {
			Utils.SetDecimalProperty(ViewState, key, defaultValue, value);
		}
		protected Unit GetUnitProperty(string key, Unit defaultValue) {
			return Utils.GetUnitProperty(ViewState, key, defaultValue);
		}
		protected void SetUnitProperty(string key, Unit defaultValue, Unit value) {
			Utils.SetUnitProperty(ViewState, key, defaultValue, value);
		}
		protected Color GetColorProperty(string key, Color defaultValue) {
			return Utils.GetColorProperty(ViewState, key, defaultValue);
		}
		protected void SetColorProperty(string key, Color defaultValue, Color value) {
			Utils.SetColorProperty(ViewState, key, defaultValue, value);
		}
		#endregion
		#region IStateManager
		/// <summary>
		/// Explicit implementation keeps these members off the public surface and routes each one
		/// to its protected counterpart, which subclasses can override.
		/// </summary>
		bool IStateManager.IsTrackingViewState { get { return IsTrackingViewState; } }
		void IStateManager.LoadViewState(object savedState) { LoadViewState(savedState); }
		object IStateManager.SaveViewState() { return SaveViewState(); }
		void IStateManager.TrackViewState() { TrackViewState(); }
		#endregion
		protected bool IsTrackingViewState { get { return marked; } }
		/// <summary>
		/// A null state means nothing was saved, so current values are left untouched.
		/// </summary>
		protected virtual void LoadViewState(object savedState) {
			if(savedState != null) ((IStateManager)ViewState).LoadViewState(savedState);
		}
		protected virtual object SaveViewState() {
			return ((IStateManager)ViewState).SaveViewState();
		}
		/// <summary>
		/// Both the local flag and the bag's own tracking are switched on, so IsTrackingViewState
		/// agrees with the bag.
		/// </summary>
		protected virtual void TrackViewState() {
			marked = true;
			((IStateManager)ViewState).TrackViewState();
		}
	}
}
