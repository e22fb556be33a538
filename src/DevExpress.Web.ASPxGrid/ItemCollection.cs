/*
 * Provides a read-only list of grid items over an internal ArrayList, with public indexing,
 * counting, enumeration and lookup, while adding is limited to the assembly.
 */
using System;
using System.Collections;
namespace DevExpress.Web.ASPxGrid {
	public class ItemCollection : ICollection {
		ArrayList items = new ArrayList();
		[ System.ComponentModel.Description("Returns an ASPxGridItem object from the ItemCollection at the specified index.") ]
		public ASPxGridItem this[ int index ] {
			get { return items[ index ] as ASPxGridItem; }
		}
		[ System.ComponentModel.Description("Returns the number of items in the ItemCollection.") ]
		public int Count { get { return items.Count; } }
		[ System.ComponentModel.Description("Returns whether access to the ItemCollection is synchronized (thread-safe).") ]
		public bool IsSynchronized { get { return items.IsSynchronized; } }
		[ System.ComponentModel.Description("Returns an object that can be used to synchronize access to the ItemCollection.") ]
		public object SyncRoot { get { return this; } }
		/// <summary>
		/// Writes items in order starting at the given index; the array throws if it runs out of
		/// room.
		/// </summary>
		public void CopyTo(Array array, int index) {
			System.Collections.IEnumerator e = GetEnumerator();
			while(e.MoveNext()) array.SetValue(e.Current, index++);
		}
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		/// <summary>
		/// A null item returns -1 without searching; an item that is not found also gives -1.
		/// </summary>
		public int IndexOf(ASPxGridItem item) {
			if(item != null) return items.IndexOf(item);
			return -1;
		}
		/// <summary>
		/// Appends without a duplicate or null check.
		/// </summary>
		internal void Add(ASPxGridItem item) { items.Add(item); }
	}
}
