/*
 * Holds a grid's bars, each collection fixed to one bar kind through the two typed subclasses that
 * also narrow the indexer and Add methods. Insertion rejects bars of the wrong kind and enforces
 * that some bar types appear at most once. Inserts and other changes are forwarded to the owning
 * grid's OnBarsChanged.
 */
using System;
using System.Web;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
namespace DevExpress.Web.ASPxGrid {
	public class ButtonBarCollection : BarCollection {
		public ButtonBarCollection() : base(BarType.ButtonBar) { }
		internal ButtonBarCollection(ASPxGrid owner) : base(owner, BarType.ButtonBar) { }
		public override Type GetItemType() { return typeof(ButtonBar); }
		[ System.ComponentModel.Description("Returns the ButtonBar object from the ButtonBarCollection at the specified index.") ]
		public ButtonBar this[int index] { get { return List[index] as ButtonBar; } }
		public void Add(ButtonBar bar) { base.Add(bar); }
		public void AddAt(int index, ButtonBar bar) { base.AddAt(index, bar); }
	}
	public class StatusBarCollection : BarCollection {
		public StatusBarCollection() : base(BarType.StatusBar) { }
		internal StatusBarCollection(ASPxGrid owner) : base(owner, BarType.StatusBar) { }
		public override Type GetItemType() { return typeof(StatusBar); }
		[ System.ComponentModel.Description("Returns a StatusBar object from the StatusBarCollection at the specified index.") ]
		public StatusBar this[int index] { get { return List[index] as StatusBar; } }
		public void Add(StatusBar bar) { base.Add(bar); }
		public void AddAt(int index, StatusBar bar) { base.AddAt(index, bar); }
	}
	public class BarCollection : Collection {
		private BarType barType;
		[ System.ComponentModel.Description("Returns the ASPxGrid control to which the bar collection belongs.") ]
		public ASPxGrid Owner { get { return base.Owner as ASPxGrid; } }
		[ System.ComponentModel.Description("Returns the type of bars the collection contains.") ]
		public BarType BarType { get { return barType; } }
		protected BarCollection(BarType barType) { this.barType = barType; }
		protected BarCollection(ASPxGrid owner, BarType barType) : base(owner) {
			this.barType = barType;
		}
		public override void Assign(Collection source) {
			// A source that is not a bar collection is ignored, leaving this collection untouched,
			// including its bar type.
			if(source is BarCollection) {
				barType = (source as BarCollection).BarType;
				base.Assign(source);
			}
		}
		/// <summary>
		/// Values that are not bars skip the checks and go straight to the base insert.
		/// </summary>
		protected override void OnInsert(int index, object value) {
			Bar bar = value as Bar;
			if(bar != null) {
				// Check runs before the base insert, so a rejected bar is never added.
				if(bar.BarType != barType) throw new ArgumentException("The type of bar does not match the type of bar collection.");
				if(bar is ButtonBar) CheckButtonBarType(bar as ButtonBar, (bar as ButtonBar).ButtonBarType);
				if(bar is StatusBar) CheckStatusBarType(bar as StatusBar, (bar as StatusBar).StatusBarType);
			}
			base.OnInsert (index, value);
		}
		protected override void OnInsertComplete(int index, object value) {
			base.OnInsertComplete(index, value);
			OnBarsChanged();
		}
		internal void CheckButtonBarType(ButtonBar bar, ButtonBarType type) {
			// Only Menu and Pager are limited to one per collection. Skipping the bar itself lets
			// a bar already in the list keep or re-set its own type, while a new bar of an
			// existing type throws.
			if(type == ButtonBarType.Menu || type == ButtonBarType.Pager)
				for(int i = 0; i < List.Count; i++) 
					if((List[i] as ButtonBar).ButtonBarType == type && List[i] != bar)
						throw new HttpException(string.Format("The collection of ButtonBars can contain only one bar of type {0}.", type));
		}
		internal void CheckStatusBarType(StatusBar bar, StatusBarType type) {
			// Only Summary status bars are limited to one per collection; other status bar types
			// may repeat.
			if(type == StatusBarType.Summary)
				for(int i = 0; i < List.Count; i++) 
					if((List[i] as StatusBar).StatusBarType == type && List[i] != bar)
						throw new HttpException(string.Format("The collection of StatusBars can contain only one bar of type {0}.", type));
		}
		/// <summary>
		/// Generic collection changes are routed to the same notification as inserts, so the grid
		/// hears of every change.
		/// </summary>
		protected override void OnChanged() { OnBarsChanged(); }
		internal void OnBarsChanged() {
			if(Owner != null) Owner.OnBarsChanged();
		}
		/// <summary>
		/// Returns the first bar whose name matches, or null. An empty search string matches the
		/// first bar with no name, since Name returns an empty string when unset.
		/// </summary>
		public Bar GetBarByName(string barName) {
			for(int i = 0; i < List.Count; i++)
				if((List[i] as Bar).Name == barName) return List[i] as Bar;
			return null;
		}
	}
}
