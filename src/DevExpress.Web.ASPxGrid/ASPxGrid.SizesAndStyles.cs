/*
 * Keeps the grid's overall height and width consistent with its parts and resolves the effective
 * styles for its elements. Height and width are each split into a fixed-unit sum and a percentage
 * share, which are combined as fixed * 100 / (100 - percent). Setting Height can change PageSize
 * so that a whole number of rows fits. Setting Width rescales the column widths. CalcHeight and
 * CalcWidth work the other way and rebuild the grid size from rows and columns. The flags
 * inSetHeight, inSetWidth and inCorrectColumnWidthChanging stop these paths from re-entering one
 * another.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Resources;
using System.ComponentModel.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Globalization;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid {

		#region Properties.Grid
		/// <summary>
		/// With no look-and-feel controller the grid's own ImageFilesPath is used; otherwise the
		/// base resolution applies.
		/// </summary>
		protected override string GetImageFilesPath() {
			if(LookAndFeelControllerInternal == null) return ImageFilesPath;
			return base.GetImageFilesPath();
		}
		/// <summary>
		/// These Core wrappers give internal callers access to the protected base members.
		/// </summary>
		internal string GetScriptFilesPathCore() {
			return base.GetScriptFilesPath();
		}
		internal CultureInfo GetCurrentCultureCore() {
			return base.GetCurrentCulture();
		}

		protected override string GetScriptFilesPath() {
			if(LookAndFeelControllerInternal == null) return ScriptFilesPath;
			return base.GetScriptFilesPath();
		}
		internal string GetImageFullNameCore(string name, string defaultName, bool forScript) {
			return GetImageFullName(name, defaultName, forScript);
		}
		#endregion

		#region Internal properties

		/// <summary>
		/// A header with no height of its own takes ItemHeight.
		/// </summary>
		internal Unit GetHeaderHeight() {
			if(!HeaderHeight.IsEmpty) return HeaderHeight;
			return ItemHeight;
		}
		/// <summary>
		/// The fallback footer is 4 pixels taller than a pixel ItemHeight, so 20px gives 24px; a
		/// non-pixel ItemHeight is returned unchanged.
		/// </summary>
		internal Unit GetFooterHeight() {
			if(!FooterHeight.IsEmpty) return FooterHeight;
			if(!Utils.UnitIsPixel(ItemHeight)) return ItemHeight;
			return Unit.Pixel((int)ItemHeight.Value + 4);
		}
		/// <summary>
		/// Same fallback as the footer but 3 pixels taller, so 20px gives 23px.
		/// </summary>
		internal Unit GetSearchItemHeight() {
			if(!SearchItemHeight.IsEmpty) return SearchItemHeight;
			if(!Utils.UnitIsPixel(ItemHeight)) return ItemHeight;
			return Unit.Pixel((int)ItemHeight.Value + 3);
		}
		/// <summary>
		/// An empty ScrollBarSize defers to the look-and-feel element settings.
		/// </summary>
		internal Unit GetScrollBarSize() {
			if(ScrollBarSize.IsEmpty)
				return LookAndFeel.GetActualElementsSettings().ScrollBarSize;
			return ScrollBarSize;
		}

		/// <summary>
		/// Sums the header, footer and search-item heights, counting only the units whose
		/// percentage-ness matches the flag. The test (Type == Percentage) == percentage selects
		/// percent units when the flag is true and all other units when it is false. Calling it
		/// twice therefore splits the total into a fixed part and a percent part.
		/// </summary>
		private double GetInternalControlsHeight(bool percentage) {
			double controlHeight = 0;
			if(AppearanceOptions.ShowHeaders)
				if(GetHeaderHeight().Type == UnitType.Percentage == percentage)
					controlHeight += GetHeaderHeight().Value;
			if(AppearanceOptions.ShowFooter)
				if(GetFooterHeight().Type == UnitType.Percentage == percentage)
					controlHeight += GetFooterHeight().Value;
			if(AppearanceOptions.ShowSearchItem)
				if(GetSearchItemHeight().Type == UnitType.Percentage == percentage)
					controlHeight += GetSearchItemHeight().Value;
			return controlHeight;
		}
		/// <summary>
		/// Extends the split to the title, group panel, non-native horizontal scroll bar, status
		/// bars, and button bars with their vertical indents. Internal controls are added only on
		/// request.
		/// </summary>
		private double GetControlsHeight(bool percentage, bool includeInternalControls) {
			double controlHeight = 0;
			if(AppearanceOptions.ShowTitle)
				if(TitleHeight.Type == UnitType.Percentage == percentage)
					controlHeight += TitleHeight.Value;
			if(AppearanceOptions.ShowGroupPanel)
				if(GroupPanelHeight.Type == UnitType.Percentage == percentage)
					controlHeight += GroupPanelHeight.Value;
			if(includeInternalControls)
				controlHeight += GetInternalControlsHeight(percentage);
			if(IsHorzScrollBarShown() && !IsNativeScrolling())
				if(GetScrollBarSize().Type == UnitType.Percentage == percentage)
					controlHeight += GetScrollBarSize().Value;
			int i;
			for(i = 0; i < StatusBars.Count; i++)
				if(StatusBars[i].Height.Type == UnitType.Percentage == percentage)
					controlHeight += StatusBars[i].Height.Value;
			for(i = 0; i < ButtonBars.Count; i++) {
				ButtonBar bar = ButtonBars[i];
				if(bar.GetHeight().Type == UnitType.Percentage == percentage)
					controlHeight += bar.GetHeight().Value;
				if(bar.VerticalIndent.Type == UnitType.Percentage == percentage)
					controlHeight += bar.VerticalIndent.Value;
			}
			return controlHeight;
		}
		/// <summary>
		/// Height sync depends on the SynchronizeWidth behavior option. It needs a non-empty,
		/// non-percentage height, a positive PageSize, and either no vertical scroll bar or
		/// client-side mode.
		/// </summary>
		private bool ShouldSynchronizeHeight(Unit height) {
			return BehaviorOptions.SynchronizeWidth && !height.IsEmpty && height.Type != UnitType.Percentage
				   && (!IsVertScrollBarShown() || IsClientSideModeInternal()) && PageSize > 0;
		}
		/// <summary>
		/// Returns false at the first status bar whose height fails CheckHeightUnit against the
		/// sample, which is passed by ref.
		/// </summary>
		private bool CheckStatusBarsHeight(ref Unit sampleHeight) {
			for(int i = 0; i < StatusBars.Count; i++) {
				StatusBar bar = StatusBars[i];
				if(!CheckHeightUnit(ref sampleHeight, bar.Height)) return false;
			}
			return true;
		}
		/// <summary>
		/// Each button bar checks both its height and its vertical indent.
		/// </summary>
		private bool CheckButtonBarsHeight(ref Unit sampleHeight) {
			for(int i = 0; i < ButtonBars.Count; i++) {
				ButtonBar bar = ButtonBars[i];
				if(!CheckHeightUnit(ref sampleHeight, bar.GetHeight()) || !CheckHeightUnit(ref sampleHeight, bar.VerticalIndent))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Returns true only when every shown element's height passes CheckHeightUnit against the
		/// given height. excludeScrolledItems skips item, header, footer, search and preview
		/// heights. Preview must also share ItemHeight's unit type, because the two are added
		/// together as one row height.
		/// </summary>
		private bool HeightUnitsIdentic(Unit height, bool excludeScrolledItems) {
			if(!excludeScrolledItems && !CheckHeightUnit(ref height, ItemHeight)) return false;
			if(AppearanceOptions.ShowTitle && !CheckHeightUnit(ref height, TitleHeight)) return false;
			if(AppearanceOptions.ShowGroupPanel && !CheckHeightUnit(ref height, GroupPanelHeight)) return false;
			if(AppearanceOptions.ShowHeaders && !excludeScrolledItems && !CheckHeightUnit(ref height, GetHeaderHeight())) return false;
			if(AppearanceOptions.ShowFooter && !excludeScrolledItems && !CheckHeightUnit(ref height, GetFooterHeight())) return false;
			if(AppearanceOptions.ShowSearchItem && !excludeScrolledItems && !CheckHeightUnit(ref height, GetSearchItemHeight())) return false;
			if(AppearanceOptions.ShowPreview && !excludeScrolledItems
				&& (!CheckHeightUnit(ref height, PreviewHeight) || PreviewHeight.Type != ItemHeight.Type)) return false;
			if(IsHorzScrollBarShown() && !IsNativeScrolling() && !CheckHeightUnit(ref height, GetScrollBarSize())) return false;
			if(!CheckStatusBarsHeight(ref height)) return false;
			return CheckButtonBarsHeight(ref height);
		}
		/// <summary>
		/// Exposes PropertyChanged to protected internal callers.
		/// </summary>
		protected internal void PropertyChangedCore(string propName) {
			PropertyChanged(propName);
		}
		/// <summary>
		/// inSetHeight is raised for the whole method so that CalcHeight returns early while Height
		/// is being assigned.
		/// </summary>
		private void SetHeight(Unit value) {
			inSetHeight = true;
			if(this.Page != null && !value.IsEmpty && HeightUnitsIdentic(value, false)) {
				double staticHeight = GetControlsHeight(false, true);
				double percentHeight = GetControlsHeight(true, true);
				Unit rowHeight = ItemHeight;
				if(AppearanceOptions.ShowPreview) rowHeight = Utils.UnitAdd(rowHeight, PreviewHeight);
				// Smallest height that still fits one row. Example: 60px of fixed controls, no
				// percent parts and a 20px row give (60 + 20) * 100 / 100 = 80, so a request for
				// 50 is raised to 80.
				double suggestedHeight = (staticHeight +
					(rowHeight.Type != UnitType.Percentage ? rowHeight.Value : 0)) * 100 /
					(100 - (percentHeight + (rowHeight.Type == UnitType.Percentage ? rowHeight.Value : 0)));
				if(value.Value < suggestedHeight)
					value = new Unit(suggestedHeight, value.Type);
				// Snaps the height to a whole number of rows and sets PageSize to that number of
				// rows.
				if(ShouldSynchronizeHeight(value) && percentHeight >= 0 && percentHeight < 100) {
					if(rowHeight.Type != UnitType.Percentage) {
						// Pixels left for rows after the percent share and fixed controls.
						// Example: value 310, static 60, percent 0, row 20 gives 250, PageSize 12,
						// and the height becomes (240 + 60) = 300.
						double desiredHeight = value.Value * (100 - percentHeight) / 100 - staticHeight;
						if(desiredHeight > 0) {
							PageSize = (int)(desiredHeight / rowHeight.Value);
							desiredHeight = PageSize * rowHeight.Value;
							value = new Unit((desiredHeight + staticHeight) * 100 / (100 - percentHeight), value.Type);
						}
					} else {
						// With percentage rows, the percent left for rows is 100 minus the fixed
						// controls as a share of the value, minus the other percent parts.
						double desiredHeight = 100 - 100 * staticHeight / value.Value - percentHeight;
						if(desiredHeight >= 0 && desiredHeight < 100) {
							object oldPageSize = PageSize;
							PageSize = (int)(desiredHeight / rowHeight.Value);
							// PageSize is raised as a changed property here, with its old value.
							PropertyChanged(this, "PageSize", oldPageSize, PageSize);
							desiredHeight = PageSize * rowHeight.Value;
							// The height is rebuilt from the rows' percent plus the other percent
							// parts, plus the fixed controls.
							value = new Unit(value.Value * (desiredHeight + percentHeight) / 100 + staticHeight, value.Type);
						}
					}
				}
			}
			// An empty unit is stored as null.
			if(value != Unit.Empty) ViewState["Height"] = value;
			else ViewState["Height"] = null;
			inSetHeight = false;
		}

		/// <summary>
		/// PageSize times the row height, where the row height includes the preview when it is
		/// shown.
		/// </summary>
		private double GetItemsHeight() {
			Unit itemHeight = ItemHeight;
			if(AppearanceOptions.ShowPreview) itemHeight = Utils.UnitAdd(itemHeight, PreviewHeight);
			return PageSize * itemHeight.Value;
		}
		/// <summary>
		/// Inverse of SetHeight: derives Height from PageSize and the control heights. It returns
		/// early while any height or bar sync is running.
		/// </summary>
		private void CalcHeight() {
			if(this.Page == null || !ShouldSynchronizeHeight(Height) || !HeightUnitsIdentic(Height, false) ||
				inSetHeight || inBarsSynchronization)
				return;
			double staticHeight = GetControlsHeight(false, true);
			double percentHeight = GetControlsHeight(true, true);
			// Rows join the fixed sum or the percent sum according to ItemHeight's unit type.
			if(ItemHeight.Type != UnitType.Percentage) {
				staticHeight += GetItemsHeight();
			} else {
				percentHeight += GetItemsHeight();
			}
			if(percentHeight >= 0 && percentHeight < 100) {
				// Example: 60px of controls plus 10 rows of 20px gives 260 fixed pixels and 0
				// percent, so the height is 260. The result is capped at Int16.MaxValue (32767).
				double newHeight = staticHeight * 100 / (100 - percentHeight);
				if(newHeight > Int16.MaxValue) newHeight = Int16.MaxValue;
				// Written to ViewState directly, so SetHeight does not recompute PageSize.
				ViewState["Height"] = new Unit(newHeight, Height.Type);
				PropertyChanged(this, "Height", null, null);
			}
		}

		/// <summary>
		/// Fixed-unit width of non-column parts: indicator, visible row-button columns, one
		/// GroupRowIndent per group column, and a non-native vertical scroll bar.
		/// </summary>
		private double GetControlsWidth(ColumnArray columnArray) {
			double controlWidth = 0;
			if(AppearanceOptions.ShowIndicator)
				if(IndicatorWidth.Type != UnitType.Percentage)
					controlWidth += IndicatorWidth.Value;
			for(int i = 0; i < columnArray.Count; i++) {
				Column column = columnArray[i];
				if(column is RowBtnBaseColumn && column.VisibleIndex >= 0)
					if(column.Width.Type != UnitType.Percentage)
						controlWidth += column.Width.Value;
			}
			if(groupColumns != null)
				if(GroupRowIndent.Type != UnitType.Percentage)
					controlWidth += groupColumns.Count * GroupRowIndent.Value;
			if(IsVertScrollBarShown() && !IsNativeScrolling())
				if(GetScrollBarSize().Type != UnitType.Percentage)
					controlWidth += GetScrollBarSize().Value;
			return controlWidth;
		}
		/// <summary>
		/// Sums percentage widths of visible columns from startIndex to endIndex inclusive. It can
		/// also add percentage-typed indicator, group indent and scroll bar widths.
		/// </summary>
		private double GetColumnsPercentWidth(ColumnArray columnsArray, int startIndex, int endIndex,
			bool includeControlElements) {
			double columnsWidth = 0;
			for(int i = startIndex; i <= endIndex; i++) {
				Column column = columnsArray[i];
				if(column.VisibleIndex >= 0)
					if(column.Width.Type == UnitType.Percentage)
						columnsWidth += column.Width.Value;
			}
			if(includeControlElements) {
				if(AppearanceOptions.ShowIndicator)
					if(IndicatorWidth.Type == UnitType.Percentage)
						columnsWidth += IndicatorWidth.Value;
				if(groupColumns != null)
					if(GroupRowIndent.Type == UnitType.Percentage)
						columnsWidth += groupColumns.Count * GroupRowIndent.Value;
				if(IsVertScrollBarShown() && !IsNativeScrolling())
					if(GetScrollBarSize().Type == UnitType.Percentage)
						columnsWidth += GetScrollBarSize().Value;
			}
			return columnsWidth;
		}
		/// <summary>
		/// Row-button columns are skipped here because GetControlsWidth already counts them. With
		/// AutoGenerateColumns, hidden columns are counted too.
		/// </summary>
		private double GetColumnsWidth(ColumnArray columnsArray, int startIndex, int endIndex) {
			double columnsWidth = 0;
			for(int i = startIndex; i <= endIndex; i++) {
				Column column = columnsArray[i];
				if(column is RowBtnBaseColumn) continue;
				if(column.VisibleIndex >= 0 || AutoGenerateColumns)
					if(column.Width.Type != UnitType.Percentage)
						columnsWidth += column.Width.Value;
			}
			return columnsWidth;
		}
		private bool IsAnyColumnVisible(ColumnArray columnsArray) {
			for(int i = 0; i < columnsArray.Count; i++)
				if(columnsArray[i].VisibleIndex >= 0 || AutoGenerateColumns) return true;
			return false;
		}
		/// <summary>
		/// SynchronizeWidth first rescales the columns. The width is then rebuilt from the new
		/// column widths, so rounding in the columns carries through to the stored value.
		/// </summary>
		private void SetWidth(Unit value) {
			if(Width == value) return;
			if(SynchronizeWidth(value)) {
				ColumnArray columnArray = GetColumnArray();
				double controlsWidth = GetControlsWidth(columnArray);
				double columnsPercentWidth = GetColumnsPercentWidth(columnArray, 0, columnArray.Count - 1, true);
				double columnsWidth = GetColumnsWidth(columnArray, 0, columnArray.Count - 1);
				double totalWidth = controlsWidth + columnsWidth;
				if(totalWidth > 0) {
					// Example: 20px of controls plus 380px of columns with 20% in percentage
					// columns gives round(400 * 100 / 80) = 500.
					totalWidth = Math.Round(columnsPercentWidth > 0 && columnsPercentWidth < 100 ?
						(totalWidth > 0 ? totalWidth : 1) * 100 / (100 - columnsPercentWidth) : totalWidth);
					value = new Unit(totalWidth, value.Type);
				}
			}
			if(value != Unit.Empty) ViewState["Width"] = value;
			else ViewState["Width"] = null;
		}
		/// <summary>
		/// Rescales each visible column so that the columns fill the requested width. Returns true
		/// only if the widths were changed. inSetWidth blocks CalcWidth and
		/// CorrectColumnWidthChanging meanwhile.
		/// </summary>
		private bool SynchronizeWidth(Unit value) {
			inSetWidth = true;
			bool result = false;
			// The column set must exist before the widths can be read.
			if(!columnSetCreated && !inCreateColumns) CreateColumnSet(false);
			ColumnArray columnArray = GetColumnArray();
			if(this.Page != null && ShouldSynchronizeWidth(value) && WidthUnitsIdentic(columnArray, value, true) &&
				columnArray.Count > 0 && IsAnyColumnVisible(columnArray)) {
				double columnCount = columnArray.Count;
				double controlsWidth = GetControlsWidth(columnArray);
				double columnsPercentWidth = GetColumnsPercentWidth(columnArray, 0, columnArray.Count - 1, true);
				// Minimum width is the control width plus one unit per column.
				double totalWidth = controlsWidth + columnCount;
				if(value.Value < totalWidth)
					value = new Unit(totalWidth, value.Type);
				double columnsWidth = GetColumnsWidth(columnArray, 0, columnArray.Count - 1);
				double initialWidth = controlsWidth + columnsWidth;
				// initialWidth is the current width taken by columns, with any percent share
				// folded into the whole and the controls then removed.
				initialWidth = columnsPercentWidth > 0 && columnsPercentWidth < 100 ?
					(initialWidth > 0 ? initialWidth : 1) * 100 / (100 - columnsPercentWidth) : initialWidth;
				initialWidth -= controlsWidth;
				double desiredWidth = value.Value - controlsWidth;
				if(initialWidth > 0 && desiredWidth > 0) {
					for(int i = 0; i < columnArray.Count; i++) {
						Column column = columnArray[i];
						if(column is RowBtnColumn) continue;
						if(column.VisibleIndex >= 0 || AutoGenerateColumns) {
							// Example: 20px of controls, two 200px columns and a requested width
							// of 620 give 400 to 600, so each column becomes 300. Each column
							// keeps its unit type, and columns that are RowBtnColumn are left as
							// they are.
							column.Width = new Unit(Math.Round(column.Width.Value * desiredWidth / initialWidth), column.Width.Type);
							if(!AutoGenerateColumns)
								PropertyChanged(column, "Width", null, null);
						}
					}
					result = true;
				}
			}
			inSetWidth = false;
			return result;
		}
		/// <summary>
		/// Applies under either SynchronizeWidth or KeepWidth. The width must be non-empty and
		/// non-percentage, with no horizontal scroll bar shown directly.
		/// </summary>
		private bool ShouldSynchronizeWidth(Unit width) {
			return (BehaviorOptions.SynchronizeWidth || behaviorOptions.KeepWidth) &&
				 !width.IsEmpty && width.Type != UnitType.Percentage && !IsHorzScrollBarShownDirectly();
		}
		/// <summary>
		/// The sample type is the grid width's type, or the first column's when that width is
		/// empty. Every column, and the shown indicator, group indent and scroll bar, must be
		/// non-empty and of the sample type, or percentage when allowed.
		/// </summary>
		private bool WidthUnitsIdentic(ColumnArray columnArray, Unit width, bool allowPercentage) {
			UnitType sampleType = width.Type;
			if(columnArray.Count > 0) {
				sampleType = !width.IsEmpty ? width.Type : columnArray[0].Width.Type;
				for(int i = 0; i < columnArray.Count; i++) {
					if(columnArray[i].Width.IsEmpty) return false;
					if(sampleType == columnArray[i].Width.Type) continue;
					if(columnArray[i].Width.Type == UnitType.Percentage && allowPercentage) continue;
					return false;
				}
			}
			if(AppearanceOptions.ShowIndicator) {
				if(IndicatorWidth.IsEmpty || (sampleType != IndicatorWidth.Type &&
					(IndicatorWidth.Type != UnitType.Percentage || !allowPercentage)))
					return false;
			}
			if(groupColumns != null) {
				if(GroupRowIndent.IsEmpty || (sampleType != GroupRowIndent.Type &&
					(GroupRowIndent.Type != UnitType.Percentage || !allowPercentage)))
					return false;
			}
			if(IsVertScrollBarShown() && !IsNativeScrolling()) {
				if(GetScrollBarSize().IsEmpty || (sampleType != GetScrollBarSize().Type &&
					(GetScrollBarSize().Type != UnitType.Percentage || !allowPercentage)))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Inverse of SetWidth: rebuilds Width from the columns. It returns early during view-state
		/// load, width setting, column creation or width correction.
		/// </summary>
		internal void CalcWidth() {
			ColumnArray columnArray = GetColumnArray();
			if(this.Page == null || !ShouldSynchronizeWidth(Width) || inLoadViewState || inSetWidth ||
				inCorrectColumnWidthChanging || inCreateColumns || !columnsInitialized ||
				!WidthUnitsIdentic(columnArray, Width, true))
				return;
			if(AutoGenerateColumns) {
				SynchronizeWidth(Width);
				return;
			}
			double columnsPercentWidth = GetColumnsPercentWidth(columnArray, 0, columnArray.Count - 1, true);
			if(columnsPercentWidth >= 0 && columnsPercentWidth < 100) {
				ViewState["Width"] = new Unit((GetControlsWidth(columnArray) + GetColumnsWidth(columnArray, 0,
					columnArray.Count - 1)) * 100 / (100 - columnsPercentWidth), Width.Type);
				PropertyChanged(this, "Width", null, null);
			}
		}
		/// <summary>
		/// Adds a pixel delta but never drops the column below MinWidth. It returns the change
		/// actually made before rounding. Example: 50px, MinWidth 30 and compensation -30 give 30px
		/// and return -20.
		/// </summary>
		private double ApplyColumnPixelCompensation(Column column, double compensation) {
			double oldValue = column.Width.Value;
			int minWidth = column.MinWidth;
			double newValue = (oldValue + compensation) > minWidth ? oldValue + compensation : minWidth;
			column.Width = Unit.Pixel((int)Math.Round(newValue));
			return newValue - oldValue;
		}
		/// <summary>
		/// Adds percentage points and returns their pixel size against the grid width. Example:
		/// width 800 and compensation 5 return 40.
		/// </summary>
		private double ApplyColumnPercentCompensation(Column column, double compensation) {
			double oldValue = column.Width.Value;
			column.Width = Unit.Percentage(oldValue + compensation);
			return Width.Value * compensation / 100;
		}
		/// <summary>
		/// Under KeepWidth, spreads delta pixels over the other non-fixed visible columns in
		/// proportion to their widths. The adopting column takes what remains. The return value is
		/// the part that could not be placed, for example because of MinWidth.
		/// </summary>
		internal double CorrectColumnWidthChanging(Column changedColumn, double delta, bool resizeRightColumns) {
			if(!BehaviorOptions.KeepWidth || this.Page == null || inLoadViewState || inSetWidth ||
				inCreateColumns || !WidthUnitsIdentic(Columns.Columns, Width, true) || inCorrectColumnWidthChanging)
				return 0;
			inCorrectColumnWidthChanging = true;
			// VisibleIndex is used as a position in visibleColumns.
			int startResizingIndex = changedColumn != null ? changedColumn.VisibleIndex : -1;
			Column adoptingColumn = null;
			// The adopting column is the last visible column that is neither fixed nor the changed
			// one. Every column after it is therefore skipped by the loop below.
			for(int i = 0; i < visibleColumns.Count; i++) {
				Column column = visibleColumns[i];
				if(!column.FixedWidth && column != changedColumn)
					adoptingColumn = column;
			}
			if(adoptingColumn != null) {
				// When resizing to the right of a changed column that sits at or before the
				// adopting column, the range starts just after the changed column; otherwise it
				// starts at 0.
				int fromIndex = resizeRightColumns && changedColumn != null &&
					startResizingIndex <= adoptingColumn.VisibleIndex ? startResizingIndex + 1 : 0;
				double gridWidth = Width.Value;
				double deltaPercent = delta / gridWidth * 100;
				int toIndex = adoptingColumn.VisibleIndex;
				double columnsPixelWidth = GetColumnsWidth(visibleColumns, fromIndex, toIndex);
				double columnsPercentWidth = GetColumnsPercentWidth(visibleColumns, fromIndex, toIndex, true);
				// Percentage widths are turned into pixels so that both shares use one total.
				columnsPixelWidth += columnsPercentWidth / 100 * gridWidth;
				columnsPercentWidth = columnsPixelWidth / gridWidth * 100;
				for(int i = fromIndex; i < visibleColumns.Count; i++) {
					Column column = visibleColumns[i];
					if(column.FixedWidth || column == changedColumn || column == adoptingColumn) continue;
					double columnWidth = column.Width.Value;
					if(column.Width.Type == UnitType.Percentage) {
						double compensation = Math.Round(deltaPercent / columnsPercentWidth * columnWidth);
						delta -= ApplyColumnPercentCompensation(column, compensation);
						deltaPercent -= compensation;
					} else {
						// Each pixel column takes its share of the remaining delta over the
						// remaining width. Example: delta 30 over 100px and 200px (the adopter)
						// gives round(30 * 100 / 300) = 10. The adopter then receives the
						// remaining 20.
						delta -= ApplyColumnPixelCompensation(column, Math.Round(delta / columnsPixelWidth * columnWidth));
						columnsPixelWidth -= columnWidth;
					}
				}
				// The adopting column absorbs the leftover.
				if(adoptingColumn.Width.Type == UnitType.Percentage)
					delta -= ApplyColumnPercentCompensation(adoptingColumn, Math.Round(deltaPercent));
				else
					delta -= ApplyColumnPixelCompensation(adoptingColumn, delta);
			}
			inCorrectColumnWidthChanging = false;
			return delta;
		}
		#endregion

		#region Actual properties
		/// <summary>
		/// applyStdStyles false selects the client-side style variants.
		/// </summary>
		private LookAndFeelButtonStyle GetActualButtonStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualButtonClientSideStyle(this);
			return LookAndFeel.GetActualButtonStyle(this);
		}
		private LookAndFeelStyle GetActualEditorStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualEditorClientSideStyle(this);
			return LookAndFeel.GetActualEditorStyle(this);
		}
		private LookAndFeelStyle GetActualLabelStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualLabelClientSideStyle(this);
			return LookAndFeel.GetActualLabelStyle(this);
		}
		internal LookAndFeelStyle GetActualPanelStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualPanelClientSideStyle(this);
			return LookAndFeel.GetActualPanelStyle(this);
		}
		internal LookAndFeelStyle GetActualTitleBaseStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualTitleClientSideStyle(this);
			return LookAndFeel.GetActualTitleStyle(this);
		}
		internal LookAndFeelStyle GetActualDataItemBaseStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualDataItemClientSideStyle(this);
			return LookAndFeel.GetActualDataItemStyle(this);
		}
		internal LookAndFeelStyle GetActualDataCellBaseStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualDataCellClientSideStyle(this);
			return LookAndFeel.GetActualDataCellStyle(this);
		}
		internal LookAndFeelStyle GetActualGroupItemBaseStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualGroupItemClientSideStyle(this);
			return LookAndFeel.GetActualGroupItemStyle(this);
		}
		internal LookAndFeelStyle GetActualPreviewStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualPreviewClientSideStyle(this);
			return LookAndFeel.GetActualPreviewStyle(this);
		}
		internal LookAndFeelStyle GetActualFooterItemBaseStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualFooterClientSideStyle(this);
			return LookAndFeel.GetActualFooterStyle(this);
		}
		internal LookAndFeelStyle GetActualFooterCellBaseStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualFooterCellClientSideStyle(this);
			return LookAndFeel.GetActualFooterCellStyle(this);
		}
		internal LookAndFeelStyle GetActualSearchItemBaseStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualSearchItemClientSideStyle(this);
			return LookAndFeel.GetActualSearchItemStyle(this);
		}
		internal LookAndFeelStyle GetActualStatusSectionStyle(bool applyStdStyles) {
			if(!applyStdStyles) return LookAndFeel.GetActualStatusSectionClientSideStyle(this);
			return LookAndFeel.GetActualStatusSectionStyle(this);
		}
		/// <summary>
		/// Each call builds a new style: button style first, then any headerStyle settings copied
		/// over it.
		/// </summary>
		internal LookAndFeelButtonStyle GetActualHeaderStyle(bool applyStdStyles) {
			LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
			buttonStyle.Assign(GetActualButtonStyle(applyStdStyles));
			if(headerStyle != null)
				buttonStyle.CopyFrom(headerStyle);
			return buttonStyle;
		}
		/// <summary>
		/// Layered on the header style, so grouped headers inherit header overrides before their
		/// own.
		/// </summary>
		internal LookAndFeelButtonStyle GetActualGroupedHeaderStyle(bool applyStdStyles) {
			LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
			buttonStyle.Assign(GetActualHeaderStyle(applyStdStyles));
			if(groupedHeaderStyle != null)
				buttonStyle.CopyFrom(groupedHeaderStyle);
			return buttonStyle;
		}
		private LookAndFeelButtonStyle GetActualExpandBtnStyle(bool applyStdStyles) {
			LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
			buttonStyle.Assign(GetActualButtonStyle(applyStdStyles));
			if(expandBtnStyle != null)
				buttonStyle.CopyFrom(expandBtnStyle);
			return buttonStyle;
		}
		internal LookAndFeelButtonStyle GetActualRowBtnStyle(bool applyStdStyles) {
			LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
			buttonStyle.Assign(GetActualButtonStyle(applyStdStyles));
			if(rowBtnStyle != null)
				buttonStyle.CopyFrom(rowBtnStyle);
			return buttonStyle;
		}
		private LookAndFeelButtonStyle GetActualBarBtnStyle(bool applyStdStyles) {
			LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
			buttonStyle.Assign(GetActualButtonStyle(applyStdStyles));
			if(barBtnStyle != null)
				buttonStyle.CopyFrom(barBtnStyle);
			return buttonStyle;
		}
		#endregion
	}
}
