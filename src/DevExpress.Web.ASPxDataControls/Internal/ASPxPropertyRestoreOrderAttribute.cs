/*
 * Attribute for properties that carries one integer restore index; two instances are equal when
 * both are this type and hold the same index.
 */
using System;

namespace DevExpress.Web.ASPxDataControls.Internal {
	[
	AttributeUsage(AttributeTargets.Property)
	]
	public class ASPxPropertyRestoreOrderAttribute : Attribute {
		private int restoreIndex;
		public ASPxPropertyRestoreOrderAttribute(int restoreIndex) {
			this.restoreIndex = restoreIndex;
		}
		public int RestoreIndex { get { return restoreIndex; } }
		public override bool Equals(object obj) {
			if (obj == this) {
				return true;
			}
			// Subclass instances also pass the cast, so equality depends only on RestoreIndex.
			ASPxPropertyRestoreOrderAttribute attr = obj as ASPxPropertyRestoreOrderAttribute;
			return (
				(attr != null) && 
				(attr.RestoreIndex == RestoreIndex));
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}	
