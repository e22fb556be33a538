/*
 * Abstract base for property groups that report changes to an optional owner through Changed,
 * including after view state is loaded.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.ComponentModel;
	using System.Web.UI;

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class SerialPropertyHolder : StateManager {
		protected ISerialPropertiesOwner owner;
		public SerialPropertyHolder(ISerialPropertiesOwner owner) {
			this.owner = owner;
		}
		public override string ToString() {
			return string.Empty;
		}
		public abstract void Assign(SerialPropertyHolder source);
		protected void Changed() {
			if(owner != null) owner.SerialPropertiesChanged(this);
		}
		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);
			// Only a non-null saved state triggers Changed, so a load with nothing stored does not
			// notify the owner.
			if(savedState != null)
				Changed();
		}
	}
}
