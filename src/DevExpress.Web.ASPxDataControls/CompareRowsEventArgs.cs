/*
 * Carries one pairwise row comparison to event handlers: the column, both rows, their values for
 * that column and the action the comparison serves. Only Handled and Result can be written, and
 * they start as false and 0.
 */
using System;
using System.Data.SqlTypes;

namespace DevExpress.Web.ASPxDataControls {
	public class CompareRowsEventArgs : EventArgs {
		private DataControllerColumn column;
		private DataControllerRow row1;
		private DataControllerRow row2;
		private object value1;
		private object value2;
		/// <summary>
		/// The Sorting initializer is always replaced by the constructor's action argument.
		/// </summary>
		private CompareRowsAction action = CompareRowsAction.Sorting;
		private bool handled = false;
		private int result = 0;

		public CompareRowsEventArgs(DataControllerColumn column, DataControllerRow row1, DataControllerRow row2, 
			object value1, object value2, CompareRowsAction action) {
			this.column = column;
			this.row1 = row1;
			this.row2 = row2;
			this.value1 = value1;
			this.value2 = value2;
			this.action = action;
		}
		public DataControllerColumn Column { get { return column; } }
		public DataControllerRow Row1 { get { return row1; } }
		public DataControllerRow Row2 { get { return row2; } }
		public object Value1 { get { return value1; } }
		public object Value2 { get { return value2; } }
		public CompareRowsAction Action { get { return action; } }
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}
		/// <summary>
		/// Not checked or clamped here; any int a handler assigns is returned unchanged.
		/// </summary>
		public int Result {
			get { return result; }
			set { result = value; }
		}
	}
}
