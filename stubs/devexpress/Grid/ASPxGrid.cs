// Stand-in for the vendor runtime's grid types in namespace DevExpress.Web.ASPxGrid that part 008 uses, written from the
// tree's calls: cells, rows, columns, bar item collections, summaries, enums, delegates and event arguments.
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
using DevExpress.Web.ASPxGrid;

namespace DevExpress.Web.ASPxGrid {
public delegate void AfterSearchEventHandler(object sender, EventArgs e);
public class ASPxGridBarBtnCell : ASPxGridCell {
	public ASPxGridBarBtnCell(ASPxGrid grid, ASPxGridItem item, BarButtonType buttonType, string imageUrl, string text, Unit width, Unit height) : base(grid, item, null, width) { }
}
public class ASPxGridCell : TableCell, INamingContainer {
	public ASPxGridCell(ASPxGrid grid, ASPxGridItem item, Column column, Unit width) { Width = width; }
}
public class ASPxGridExpandBtnCell : ASPxGridCell {
	public ASPxGridExpandBtnCell(ASPxGrid grid, ASPxGridItem item, bool expanded, string imageUrl, Unit width, Unit height) : base(grid, item, null, width) { }
}
public class ASPxGridItem : TableRow, INamingContainer {
	public ItemType ItemType { get; set; }
	internal void SetRowID(string id) { ID = id; }
	public Row Row { get; set; }
}
public class ASPxGridPreviewCell : ASPxGridCell {
	public ASPxGridPreviewCell(ASPxGrid grid, ASPxGridItem item, Unit width) : base(grid, item, null, width) { }
}
public class ASPxGridRowBtnCell : ASPxGridCell {
	public ASPxGridRowBtnCell(ASPxGrid grid, ASPxGridItem item, RowButton button, string imageUrl, Unit width, Unit height) : base(grid, item, null, width) { }
}
public class ASPxGridStatusBarSectionCell : ASPxGridCell {
	public ASPxGridStatusBarSectionCell(ASPxGrid grid, ASPxGridItem item, BarStatusSectionType sectionType, string text, Unit width, Unit height) : base(grid, item, null, width) { }
}
public class ASPxGridTextCell : ASPxGridCell {
	public ASPxGridTextCell(ASPxGrid grid, ASPxGridItem item, string text, Unit width, Unit height) : base(grid, item, null, width) { }
}
public enum BarType { ButtonBar, StatusBar }
public class BeforeRowCommandEventArgs : EventArgs {
}
public delegate void BeforeRowCommandEventHandler(object sender, BeforeRowCommandEventArgs e);
public delegate void BeforeStartEditCommandEventHandler(object sender, EventArgs e);
public class BoundColumn : Column {
}
public class BoundTemplateColumn : BoundColumn {
}
// The items of a button bar and the bar's own button switches.
public class ButtonBarItemCollection : GridBarItemCollectionBase {
	BarButtons buttons;
	public ButtonBarItemCollection(ButtonBar owner) : base(owner) { }
	internal BarButtons ButtonsCore { get { return buttons ?? (buttons = new BarButtons(null)); } }
}
public enum ButtonBarType { Custom, Pager, Menu, Navigator }
public class ButtonTitles : SerialPropertyHolder {
	public ButtonTitles(ISerialPropertiesOwner owner) : base(owner) { }
	public override void Assign(SerialPropertyHolder source) { }
}
public delegate void CellClickEventHandler(object sender, EventArgs e);
public enum ClientSideInitialization { Automatic, Manual }
public class ColumnArray : ArrayList {
	public Column this[int index] { get { return (Column)base[index]; } set { base[index] = value; } }
}
public delegate void ColumnCancelEventHandler(object sender, EventArgs e);
public class ColumnCollection : Collection {
	ColumnArray columns;
	public ColumnCollection(ASPxGrid owner, ColumnArray columns) : base(owner) { this.columns = columns; }
	public Column this[int index] { get { return (Column)List[index]; } }
	public ColumnArray Columns { get { return columns; } }
	public new ASPxGrid Owner { get { return base.Owner as ASPxGrid; } }
	internal void OnColumnsChanged() { }
}
public delegate void ColumnEventHandler(object sender, EventArgs e);
public class ColumnMovingEventArgs : EventArgs {
	public ColumnMovingEventArgs(Column column, int newVisibleIndex) { Column = column; NewVisibleIndex = newVisibleIndex; }
	public Column Column { get; private set; }
	public int NewVisibleIndex { get; private set; }
	public bool Cancel { get; set; }
}
public delegate void ColumnMovingEventHandler(object sender, ColumnMovingEventArgs e);
public delegate void ColumnSortingEventHandler(object sender, EventArgs e);
public delegate void CompleteSummaryEventHandler(object sender, EventArgs e);
public delegate void CustomSummaryEventHandler(object sender, EventArgs e);
public delegate void EmbeddedControlEventHandler(object sender, EventArgs e);
public enum EvenOdd { Undefined, Odd, Even }
public enum FireCustomRenderEvents { BeforeDefaultRender, AfterDefaultRender, Never }
public enum FixedColumPosition { Left, Right }
public enum FooterMode { All, None, Summary }
public delegate void GetCellValueEventHandler(object sender, EventArgs e);
public class GetGroupingTextEventArgs : EventArgs {
}
public delegate void GetGroupingTextEventHandler(object sender, GetGroupingTextEventArgs e);
public class GetNewKeyValueEventArgs : EventArgs {
}
public delegate void GetNewKeyValueEventHandler(object sender, GetNewKeyValueEventArgs e);
public class GridBarItemCollectionBase : Collection {
	public GridBarItemCollectionBase() { }
	public GridBarItemCollectionBase(object owner) : base(owner) { }
}
public class GridStrings {
	public const string statusTextDef = "";
}
public delegate void GroupIndexEventHandler(object sender, EventArgs e);
public delegate void GroupingButtonClickEventHandler(object sender, EventArgs e);
public class GroupingIndentColumn : Column {
}
public delegate void HeaderClickEventHandler(object sender, EventArgs e);
public delegate void HeaderDragEndEventHandler(object sender, EventArgs e);
public class IndicatorColumn : Column {
}
public class InitializeNewDataSourceItemEventArgs : EventArgs {
}
public delegate void InitializeNewDataSourceItemEventHandler(object sender, InitializeNewDataSourceItemEventArgs e);
public delegate void ItemCommandEventHandler(object sender, EventArgs e);
public class ItemEventArgs : EventArgs {
}
public delegate void ItemEventHandler(object sender, ItemEventArgs e);
public enum ItemType { Item, AlternatingItem, EditItem, GroupItem, Header, Footer, GroupPanel, Search, Space, SynchSpace, Scroller, VertScroller, Title, Preview, ButtonBar, StatusBar }
public delegate void PageSizeEventHandler(object sender, EventArgs e);
public enum ProcessExistingColumns { Remove, Skip, Replace }
public class Row {
	public int Level { get; set; }
	public ArrayList SummaryValues { get; set; }
	public Row(ASPxGrid grid, Row parent, bool isGroupRow, EvenOdd evenOdd) { Parent = parent; EvenOdd = evenOdd; Level = parent != null ? parent.Level + 1 : 0; Visible = true; SummaryValues = new ArrayList(); }
	internal void SetLevel(int level) { Level = level; }
	internal void SetKeyValue(object keyValue) { KeyValue = keyValue; }
	internal void InternalSetExpanded(bool expanded) { Expanded = expanded; }
	internal void InternalSetSelected(bool selected) { Selected = selected; }
	public bool Selected { get; private set; }
	public bool Expanded { get; set; }
	public Row Parent { get; set; }
	public int Index { get; set; }
	public DataControllerRow DataControllerRow { get; set; }
	public object KeyValue { get; set; }
	public object GroupValue { get; set; }
	public EvenOdd EvenOdd { get; set; }
	public bool Visible { get; set; }
	public int SummaryCount { get; set; }
}
public class RowBtnBaseColumn : Column {
}
public class RowBtnColumn : RowBtnBaseColumn {
}
public enum RowButton { Empty, Edit, Delete, Insert, Update, Cancel, Select }
public delegate void RowButtonClickEventHandler(object sender, EventArgs e);
public delegate void RowClickEventHandler(object sender, EventArgs e);
public class RowCommandEventArgs : EventArgs {
}
public delegate void RowCommandEventHandler(object sender, RowCommandEventArgs e);
public delegate void RowEventHandler(object sender, EventArgs e);
public delegate void SearchButtonClickEventHandler(object sender, EventArgs e);
public class StatusBar : Bar {
	public StatusBar() { fBarType = BarType.StatusBar; }
	public StatusBarType StatusBarType { get { object v = ViewState["StatusBarType"]; return v != null ? (StatusBarType)v : StatusBarType.Custom; } set { ViewState["StatusBarType"] = value; } }
}
public enum StatusBarType { Summary, Custom, Status }
public class SummaryItem {
	public bool Valid { get; set; }
	public SummaryItemType SummaryType { get; set; }
}
public class SummaryItemCollection : Collection {
	public SummaryItemCollection(ASPxGrid owner, bool isTotal) : base(owner) { }
	public SummaryItem this[int index] { get { return (SummaryItem)List[index]; } }
}
public enum SummaryItemType { None, Sum, Min, Max, Count, Average, Custom }
public class TemplateColumn : Column {
}
public class TemplatePatternControl : Control {
	public TemplatePatternControl(string id, Control container, ITemplate template) { ID = id; if(template != null) template.InstantiateIn(this); }
}
public delegate void ValidateColumnValueEventHandler(object sender, EventArgs e);
public enum VerticalPosition { Top, Bottom }
}
