/*
 * Builds the JavaScript text that sets up the grid's client-side object. It emits style objects
 * for headers, buttons and items, "use" flags for each template that is set, calls that add the
 * grid's button and status bars, an array describing every server-created row, and the total
 * summary values. It also registers the look-and-feel styles with the page as startup scripts.
 * Each Create...Script method takes the client variable name and returns statements ending in
 * ";\n" for the caller to join. CreateStartupScript wraps InitializeClientScriptObject(ScriptID)
 * with Utils.MakeJavascript, and GetStartupScriptKey prefixes RenderID with a constant key.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Text;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, 
		IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, 
		IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		#region Scripting

		/// <summary>
		/// Emits one creation statement for each non-null style field, in field order, and returns
		/// an empty string when every field is null. The header and grouped-header base styles are
		/// written only when createHeaderStyleScript is true, while their hot-track and pressed
		/// styles are written whenever the style exists.
		/// </summary>
		string CreateStylesScript(string gridVar, bool createHeaderStyleScript) {
			StringBuilder builder = new StringBuilder();
			if (headerStyle != null) {
				if(createHeaderStyleScript)
					builder.Append(Utils.GetCreateStyleScript(headerStyle, gridVar + ".headerStyle"));
				builder.Append(Utils.GetCreateStyleScript(headerStyle.HotTrackStyle, gridVar + ".headerHotTrackStyle"));
				builder.Append(Utils.GetCreateStyleScript(headerStyle.PressedStyle, gridVar + ".headerPressedStyle"));
			}
			if (groupedHeaderStyle != null) {
				if(createHeaderStyleScript)
					builder.Append(Utils.GetCreateStyleScript(groupedHeaderStyle, gridVar + ".groupedHeaderStyle"));
				builder.Append(Utils.GetCreateStyleScript(groupedHeaderStyle.HotTrackStyle, gridVar + ".groupedHeaderHotTrackStyle"));
				builder.Append(Utils.GetCreateStyleScript(groupedHeaderStyle.PressedStyle, gridVar + ".groupedHeaderPressedStyle"));
			}
			if(expandBtnStyle != null) {
				builder.Append(Utils.GetCreateStyleScript(expandBtnStyle, gridVar + ".expandBtnStyle"));
				builder.Append(Utils.GetCreateStyleScript(expandBtnStyle.HotTrackStyle, gridVar + ".expandBtnHotTrackStyle"));
				builder.Append(Utils.GetCreateStyleScript(expandBtnStyle.PressedStyle, gridVar + ".expandBtnPressedStyle"));
			}
			if(rowBtnStyle != null) {
				builder.Append(Utils.GetCreateStyleScript(rowBtnStyle, gridVar + ".rowBtnStyle"));
				builder.Append(Utils.GetCreateStyleScript(rowBtnStyle.HotTrackStyle, gridVar + ".rowBtnHotTrackStyle"));
				builder.Append(Utils.GetCreateStyleScript(rowBtnStyle.PressedStyle, gridVar + ".rowBtnPressedStyle"));
			}
			if(searchBtnStyle != null) {
				builder.Append(Utils.GetCreateStyleScript(searchBtnStyle, gridVar + ".searchBtnStyle"));
				builder.Append(Utils.GetCreateStyleScript(searchBtnStyle.HotTrackStyle, gridVar + ".searchBtnHotTrackStyle"));
				builder.Append(Utils.GetCreateStyleScript(searchBtnStyle.PressedStyle, gridVar + ".searchBtnPressedStyle"));
			}
			if(searchEditorStyle != null)
				builder.Append(Utils.GetCreateStyleScript(searchEditorStyle, gridVar + ".searchEditorStyle"));
			// The CssClass test runs first, so GetActualGroupIndentStyle(true) is called even when
			// groupIndentStyle is null, and the style is emitted only if both conditions hold.
			if(GetActualGroupIndentStyle(true).CssClass != "" && groupIndentStyle != null)
				builder.Append(Utils.GetCreateStyleScript(groupIndentStyle, gridVar + ".groupIndentStyle"));
			if (alternatingItemStyle != null)
				builder.Append(Utils.GetCreateStyleScript(alternatingItemStyle, gridVar + ".altItemStyle"));
			if(editItemStyle != null)
				builder.Append(Utils.GetCreateStyleScript(editItemStyle, gridVar + ".editItemStyle"));
			if(footerItemStyle != null)
				builder.Append(Utils.GetCreateStyleScript(footerItemStyle, gridVar + ".footerItemStyle"));
			if(searchItemStyle != null)
				builder.Append(Utils.GetCreateStyleScript(searchItemStyle, gridVar + ".searchItemStyle"));
			return builder.ToString();
		}
		/// <summary>
		/// Collects the names of the non-null template fields in a fixed order.
		/// CreateUseTemplatesScript turns each name into a flag suffix, so "ItemTemplate" becomes
		/// "useItemTemplate".
		/// </summary>
		ArrayList GetActiveTemplateArray() {
			ArrayList activeTemplateArray = new ArrayList();
			if(itemTemplate != null)
				activeTemplateArray.Add("ItemTemplate");
			if(editItemTemplate != null)
				activeTemplateArray.Add("EditItemTemplate");
			if(groupItemTemplate != null)
				activeTemplateArray.Add("GroupItemTemplate");
			if(headerTemplate != null)
				activeTemplateArray.Add("HeaderTemplate");
			if(footerTemplate != null)
				activeTemplateArray.Add("FooterTemplate");
			if(rowBtnTemplate != null)
				activeTemplateArray.Add("RowBtnTemplate");
			if(barBtnTemplate != null)
				activeTemplateArray.Add("BarBtnTemplate");
			if(expandBtnTemplate != null)
				activeTemplateArray.Add("ExpandBtnTemplate");
			if(statusBarSectionTemplate != null)
				activeTemplateArray.Add("StatusBarSectionTemplate");
			if(titleTemplate != null)
				activeTemplateArray.Add("TitleTemplate");
			if(groupPanelTemplate != null)
				activeTemplateArray.Add("GroupPanelTemplate");
			if(previewTemplate != null)
				activeTemplateArray.Add("PreviewTemplate");
			return activeTemplateArray;
		}
		/// <summary>
		/// A null or empty list yields "". For objectVar "g" and the list ["ItemTemplate",
		/// "HeaderTemplate"], the result is "g.useItemTemplate=true;\ng.useHeaderTemplate=true;\n".
		/// </summary>
		internal string CreateUseTemplatesScript(string objectVar, ArrayList activeTemplateArray) {
			string us = "";
			if(activeTemplateArray != null) {
				for(int i = 0; i < activeTemplateArray.Count; i++)
					us += objectVar + ".use" + activeTemplateArray[i] + "=true;\n";
			}
			return us;
		}
		/// <summary>
		/// Registers nine styles, each under an ID built from RenderID plus a suffix. The button
		/// style is registered three times, as normal, hot-tracked and pressed, through three
		/// distinct register-ID helpers.
		/// </summary>
		void RegisterLookAndFeelStylesScripts() {
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetHotTrackedStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false).HotTrackStyle);
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetPressedStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false).PressedStyle);
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Editor"), GetActualEditorStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Label"), GetActualLabelStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Footer"), GetActualFooterCellStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "DataItem"), GetActualDataItemStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "GroupItem"), GetActualGroupItemStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Preview"), GetActualPreviewStyle(false));
		}
		/// <summary>
		/// Adds one AddButtonBar call per bar in collection order, with the bar ID in double
		/// quotes. For gridVar "g" and ID "b1" it writes g.AddButtonBar("b1");.
		/// </summary>
		string CreateButtonBarsScript(string gridVar) {
			StringBuilder builder = new StringBuilder();
			for(int i = 0; i < ButtonBars.Count; i++) {
				builder.Append(gridVar + ".AddButtonBar(\"" + ButtonBars[i].GetBarIdCore() + "\");\n");
			}
			return builder.ToString();
		}
		/// <summary>
		/// Mirrors CreateButtonBarsScript for the status bar collection.
		/// </summary>
		string CreateStatusBarsScript(string gridVar) {
			StringBuilder builder = new StringBuilder();
			for(int i = 0; i < StatusBars.Count; i++) {
				builder.Append(gridVar + ".AddStatusBar(\"" + StatusBars[i].GetBarIdCore() + "\");\n");
			}
			return builder.ToString();
		}
		/// <summary>
		/// The key is the constant InitializeASPxGridScriptKey followed by RenderID.
		/// </summary>
		string GetStartupScriptKey() {
			return InitializeASPxGridScriptKey + RenderID;
		}
		string CreateStartupScript() {
			return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID));
		}
		/// <summary>
		/// Names the client class that the grid's script object is created from.
		/// </summary>
		protected override string GetClientScriptObjectClass() {
			return "ASPxClientGrid";
		}
		/// <summary>
		/// Writes an array literal with a comma before every element except the first. With no rows
		/// it writes "g.serverCreatedRows = [];\n".
		/// </summary>
		string CreateRowListScript(string gridVar) {
			StringBuilder builder = new StringBuilder();
			builder.Append(gridVar + ".serverCreatedRows = [");
			for(int i = 0; i < rows.Count; i++) {
				Row row = rows[i];
				if(i > 0) builder.Append(",");
				object[] rv = null;
				// Summary values are copied only when the row's Level is below the number of group
				// columns and at least one group summary exists. Otherwise rv stays null when it
				// is passed to MakeJSArray.
				if (row.Level < GroupColumns.Count && groupSummary != null && groupSummary.Count > 0) {
					rv = new object[row.SummaryValues.Count];
					row.SummaryValues.CopyTo(rv);
				}
				// Arguments are positional: the parent's index or -1 when there is no parent, the
				// index of the data controller row, the level, the key value, the group value,
				// EvenOdd as a quoted string, the visibility flag, whether the row is FocusedRow,
				// the summary array and the summary count.
				builder.Append("new ASPxGridServerCreatedRow(" +
					(row.Parent != null ? row.Parent.Index : -1).ToString() + "," +
					DataController.IndexOf(row.DataControllerRow).ToString() + "," +
					row.Level + "," + Utils.GetValueScriptRepresentation(row.KeyValue) + "," +
					Utils.GetValueScriptRepresentation(row.GroupValue) + ",\"" +
					row.EvenOdd.ToString() + "\"," +
					Utils.GetValueScriptRepresentation(row.Visible) + "," +
					Utils.GetValueScriptRepresentation(row == FocusedRow) + "," +
					Utils.MakeJSArray(rv) + "," +
					Utils.GetValueScriptRepresentation(row.SummaryCount) + ")"
					);
			}
			builder.Append("];\n");
			return builder.ToString();
		}
		string CreateSummaryValuesScript(string gridVar) {
			StringBuilder builder = new StringBuilder();
			// Nothing is written when summaryValues is null or empty.
			if (summaryValues != null && summaryValues.Count > 0) {
				object[] values = new object[summaryValues.Count];
				// j advances only for totalSummary items that are non-null, valid and not None, so
				// the values are packed in totalSummary order. For items [Sum valid, None, Count
				// valid], values[0] gets the sum and values[1] gets the count. Any slots left
				// unfilled stay null.
				for (int i = 0, j = 0; i < totalSummary.Count; i++)
					if (totalSummary[i] != null && totalSummary[i].Valid && totalSummary[i].SummaryType != SummaryItemType.None)
						values[j++] = summaryValues[totalSummary[i]];
				builder.Append(gridVar + ".summaryValues = " + Utils.MakeJSArray(values) + ";\n");
				builder.Append(gridVar + ".summaryCount = " + Utils.GetValueScriptRepresentation(summaryCount) + ";\n");
			}
			return builder.ToString();
		}
		/// <summary>
		/// Combines the left and right border widths. If one side is empty, the other side is
		/// returned, and that result is also empty when both are empty.
		/// </summary>
		Unit GetStyleBorderWidth(LookAndFeelStyle style) {
			Unit leftWidth = style.GetBorderLeftWidth();
			Unit rightWidth = style.GetBorderRightWidth();
			if (leftWidth.IsEmpty)
				return rightWidth;
			if (rightWidth.IsEmpty)
				return leftWidth;
			// Mixed unit types, such as px with em, give Unit.Empty. Otherwise Utils.UnitAdd
			// combines the two widths, for example 1px with 2px.
			if (leftWidth.Type != rightWidth.Type)
				return Unit.Empty;
			return Utils.UnitAdd(leftWidth, rightWidth);
		}
		#endregion

	}
}
