/*
 * Exposes a public view of grid rows that can only be read, backed by a RowArray, which is an
 * ArrayList with a Row-typed indexer; adding and removing are internal, so only assembly code
 * changes the contents. The indexer, enumeration and CopyTo all follow the list's current order.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Collections;
	using System.ComponentModel;

	public class RowCollection : ICollection {
		private ASPxGrid owner = null;
		private RowArray rows = new RowArray();
		internal RowCollection(ASPxGrid owner) {
			this.owner = owner;
		}
		[Description("Provides indexed access to rows by their indexes.")]
		public Row this [int index] { get { return rows[index]; } }
		[Description("Gets the number of rows in the RowCollection.")]
		public int Count { get { return rows.Count; } }
		[Description("Gets a value indicating whether access to the RowCollection is synchronized (thread-safe).")]
		public bool IsSynchronized { get { return rows.IsSynchronized; } }
		[Description("Gets an object that can be used to synchronize access to the row collection.")]
		public object SyncRoot { get { return this; } }
		/// <summary>
		/// Rows are written one by one starting at index; Array.SetValue throws once the array runs
		/// out of room, and slots already written stay filled.
		/// </summary>
		public void CopyTo(Array array, int index) {
			IEnumerator rowsEnumerator = GetEnumerator();
			while(rowsEnumerator.MoveNext())
				array.SetValue(rowsEnumerator.Current, index++);
		}
		public IEnumerator GetEnumerator() {
			return rows.GetEnumerator();
		}
		public int IndexOf(Row row) {
			if(row != null)
				return rows.IndexOf(row);
			else
				return -1;
		}
		internal void Add(Row row) {
			AddAt(-1, row);
		}
		/// <summary>
		/// An index of -1 appends; any other value goes to ArrayList.Insert, which accepts 0
		/// through Count.
		/// </summary>
		internal void AddAt(int index, Row row) {
			if(index == -1)
				rows.Add(row);
			else
				rows.Insert(index, row);
		}
		/// <summary>
		/// A null row or one not in the collection gives IndexOf -1, and nothing is removed.
		/// </summary>
		internal void Remove(Row row) {
			int index = IndexOf(row);
			if(index >= 0)
				RemoveAt(index);
		}
		internal void RemoveAt(int index) {
			if(index < 0 || index >= rows.Count)
				throw new ArgumentOutOfRangeException();
			rows.RemoveAt(index);
		}
	}

	internal class RowArray : ArrayList {
		public RowArray() : base() { }
		internal new Row this[int index] {
			get { return (Row)base[index]; }
			set { base[index] = value;  }
		}
	}
}
