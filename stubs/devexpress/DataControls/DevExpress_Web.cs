// Stand-in for the vendor runtime's Collection and CollectionItem (namespace DevExpress.Web), written from the tree's
// calls: an owned list of items whose view state is the list of its items' StateManager states (with their types
// where the collection asks for them).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web {
// A list of CollectionItem objects owned by a control or option set; its view state is the list of its items' states.
public class Collection : CollectionBase, IStateManager {
	object owner;
	bool tracking;
	protected Collection() { }
	protected Collection(object owner) { this.owner = owner; }
	public object Owner { get { return owner; } }
	public void Add(CollectionItem item) { List.Add(item); }
	public void AddAt(int index, CollectionItem item) { List.Insert(index, item); }
	public int IndexOf(CollectionItem item) { return List.IndexOf(item); }
	public virtual Type GetItemType() { return typeof(CollectionItem); }
	public virtual void Assign(Collection source) {
		Clear();
		foreach(CollectionItem item in source) {
			CollectionItem copy = (CollectionItem)Activator.CreateInstance(item.GetType(), true);
			Add(copy);
			copy.Assign(item);
		}
	}
	protected virtual void OnChanged() { }
	protected virtual bool NeedSaveCollectionItemType() { return false; }
	protected override void OnInsertComplete(int index, object value) {
		((CollectionItem)value).SetCollection(this);
		if(tracking) ((IStateManager)value).TrackViewState();
		OnChanged();
	}
	protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
	protected override void OnClearComplete() { OnChanged(); }
	bool IStateManager.IsTrackingViewState { get { return tracking; } }
	void IStateManager.TrackViewState() {
		tracking = true;
		foreach(IStateManager item in List) item.TrackViewState();
	}
	object IStateManager.SaveViewState() {
		object[] states = new object[Count];
		for(int i = 0; i < Count; i++) {
			states[i] = ((IStateManager)List[i]).SaveViewState();
			if(NeedSaveCollectionItemType()) states[i] = new Pair(List[i].GetType().AssemblyQualifiedName, states[i]);
		}
		return states;
	}
	// Items beyond those the page created again (such as items bound from data) are created from the saved state.
	void IStateManager.LoadViewState(object state) {
		object[] states = state as object[];
		if(states == null) return;
		for(int i = 0; i < states.Length; i++) {
			Pair typed = NeedSaveCollectionItemType() ? (Pair)states[i] : null;
			if(i >= Count) Add((CollectionItem)Activator.CreateInstance(typed != null ? Type.GetType((string)typed.First) : GetItemType(), true));
			((IStateManager)List[i]).LoadViewState(typed != null ? typed.Second : states[i]);
		}
	}
}
// One item of a Collection: view state through the tree's StateManager.
public class CollectionItem : StateManager {
	Collection collection;
	public CollectionItem() { }
	public Collection Owner { get { return collection; } }
	public virtual int Index { get { return collection != null ? collection.IndexOf(this) : -1; } }
	public virtual void Assign(CollectionItem source) { }
	protected internal void SetCollection(Collection collection) { this.collection = collection; }
	protected class Utils : DevExpress.Web.ASPxDataControls.Internal.Utils { }
}
}
