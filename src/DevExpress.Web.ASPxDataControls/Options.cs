/*
 * Abstract base for groups of option flags: it keeps an optional owner and, through OptionChanged,
 * hands itself to that owner after a change, while subclasses supply ClearAll and Assign.
 */
using System.ComponentModel;
using System.Drawing.Design;
namespace DevExpress.Web.ASPxDataControls {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class Options : StateManager {
		protected IOptionsOwner owner;
		public Options() : this(null) {}
		public Options(IOptionsOwner owner) {
			this.owner = owner;
		}
		public abstract void ClearAll();
		public abstract void Assign(Options source);
		protected void OptionChanged() {
			if (owner != null) owner.OptionsChanged(this);
		}
		public override string ToString() { return string.Empty; }
	}
}
