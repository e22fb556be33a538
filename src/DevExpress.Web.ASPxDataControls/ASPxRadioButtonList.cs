/*
 * Renders a list editor as an HTML table of radio inputs, one per cell, each followed by an
 * optional image and a label. GetRowCount and GetColumnCount size the grid from RepeatColumns and
 * RepeatDirection. RenderEditor walks that grid, maps each cell to an item index and passes real
 * items to RenderItem. Slots past the last item become either the default item or empty cells.
 * When the direction is horizontal, the client script object is also given an isHorizontalLayout
 * flag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxHtmlEditor.Internal;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxRadioButtonList
	/// <summary>
	/// A radio button list editor.
	/// </summary>
	public class ASPxRadioButtonList : ASPxListEditBase {
		#region Properties
		/// <summary>
		/// Gets or sets the properties specific to the <b>ASPxRadioButtonList</b>.
		/// </summary>
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Category("Properties"), Description("Gets or sets the properties specific to the .")]
		new public RadioButtonListProperties EditorProperties {
			get { return base.EditorProperties as RadioButtonListProperties; }
			set { base.EditorProperties = value; }
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the ASPxRadioButtonList class.
		/// </summary>
		public ASPxRadioButtonList() : base() {}
		internal ASPxRadioButtonList(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) {}

		#region EditorProperties
		protected override EditorProperties CreateEditorProperties() {
			return new RadioButtonListProperties(this);
		}
		#endregion

		#region Init
		/// <summary>
		/// Adds a statement to the base script only for horizontal direction. With vertical
		/// direction the client flag is left unset.
		/// </summary>
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string script = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal) 
				script += localVarName + ".isHorizontalLayout = true;\n";
			return script;
		}
		#endregion
		#region Items

		/// <summary>
		/// When a default item exists it takes one extra slot, so 4 items plus a default item gives
		/// 5.
		/// </summary>
		protected int GetItemCount() {
			int count = EditorProperties.Items.Count;
			if(HasDefaultItem())
				count++;
			return count;
		}

		#endregion
	    #region GetRowAndColumnCount

		/// <summary>
		/// Without a positive RepeatColumns, horizontal direction gives one row of all items and
		/// vertical direction gives a single column. RenderEditor calls this only when the item
		/// count is above zero.
		/// </summary>
		protected int GetColumnCount() {
			if(EditorProperties.RepeatColumns > 0)
				if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal)
					return GetItemCount() <= EditorProperties.RepeatColumns ? GetItemCount() : EditorProperties.RepeatColumns;
				else {
					// Items per column is count divided by RepeatColumns, rounded up. For 7 items
					// and RepeatColumns 5 this gives 2.
					int itemCountByColumn = GetItemCount() / EditorProperties.RepeatColumns;
					if(GetItemCount() % EditorProperties.RepeatColumns > 0)
						itemCountByColumn++;
					// The column count is recomputed from the per-column height, so it can be less
					// than RepeatColumns. For 7 items at 2 per column this gives 4 columns, not 5.
					int columnCount = GetItemCount() / itemCountByColumn;
					if(GetItemCount() % itemCountByColumn > 0)
						columnCount++;
					return columnCount;
				}
			else return EditorProperties.RepeatDirection == RepeatDirection.Horizontal ? GetItemCount() : 1;
		}
		
		/// <summary>
		/// With a positive RepeatColumns, rows are count divided by RepeatColumns, rounded up, in
		/// either direction. For 7 items and 5 columns that is 2 rows, which gives a 2 by 4 grid
		/// when vertical and 2 by 5 when horizontal, with leftover cells left empty.
		/// </summary>
		protected int GetRowCount() {
			if(EditorProperties.RepeatColumns > 0) {
				int rowCount = GetItemCount() / EditorProperties.RepeatColumns;
				if(GetItemCount() % EditorProperties.RepeatColumns > 0)
					rowCount++;
				return rowCount;
			} else return EditorProperties.RepeatDirection == RepeatDirection.Horizontal ? 1 : GetItemCount();
		}		
		#endregion
	    #region Render

		protected void RenderItem(HtmlTextWriter writer, string value, string text, string imageUrl, bool selected) {
			// The td opens first, so the attributes added after it go onto the input tag, not the
			// cell. Any attribute a caller adds before this call lands on the td.
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// The name groups the radios so that only one can be checked. Without a parent the
			// name gets a "Fake" suffix.
			if(Parent != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			else
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID + "Fake");
			// The id combines RenderID and the value, so value "2" gives RenderID followed by "2".
			// The label's for attribute below points at the same id.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + value);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, value);
			writer.AddAttribute("onfocus", string.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", string.Format(LostFocusProcName, RenderID));
			// In read-only mode the click calls the cancel procedure instead of the change
			// procedure.
			if(IsEditorReadOnly()) {
				writer.AddAttribute("onclick", string.Format(CancelChangesProcName, RenderID));
			}
			else {
				writer.AddAttribute("onclick", string.Format(ChangeProcName, RenderID));
			}
			if(selected)
				writer.AddAttribute(HtmlTextWriterAttribute.Checked, "");
			if(AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			// Only real items can carry an image, because the default and unbound items always
			// pass an empty URL.
			if(imageUrl != "") {
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
				writer.AddAttribute("src", imageUrl);
				if(!EditorProperties.ItemImageHeight.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Height, EditorProperties.ItemImageHeight.ToString());
				if(!EditorProperties.ItemImageWidth.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Width, EditorProperties.ItemImageWidth.ToString());
				writer.AddStyleAttribute("margin-right", "4px");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.AddAttribute(HtmlTextWriterAttribute.For, RenderID + value);
			writer.RenderBeginTag(HtmlTextWriterTag.Label);
			writer.Write(Internal.Utils.ReplaceHTMLSpecSymbols(text));
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		
		protected override void RenderEditor(HtmlTextWriter writer) {
			// All attributes collected here, up to RenderBeginTag, apply to the outer table.
			foreach(string styleName in Style.Keys)
				writer.AddStyleAttribute(styleName, Style[styleName]);
			GetLookAndFeel().GetActualLabelStyle(this).AddAttributesToRender(writer, this);
			if(Parent != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			if(!EditorWidth.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
			if(!EditorHeight.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(ToolTip != "") writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			if(GetItemCount() > 0) {
				// Ensures that only the first cell at or past Items.Count gets the DefaultCell id.
				// The id is added just before the next td opens, so it lands on that cell.
				bool defaultCell = false;
				int indexCounter = 0;
				int columnCount = GetColumnCount();
				int rowCount = GetRowCount();
				for(int i = 0; i < rowCount; i++) {
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					for(int j = 0; j < columnCount; j++) {
						// Horizontal direction fills row by row (i times columns plus j). Vertical
						// direction fills column by column (j times rows plus i). For 7 vertical
						// items in 2 rows and 4 columns, row 0 shows 0, 2, 4, 6 and row 1 shows 1,
						// 3, 5, then slot 7.
						if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal) 
							indexCounter = i * columnCount + j;
						else indexCounter = j * rowCount + i;
						if(indexCounter < EditorProperties.Items.Count) {
							// An item is checked when it is the selected index. When
							// DisplayActualValue is false and nothing is selected, the first item
							// is checked instead.
							bool itemSelected = indexCounter == SelectedIndex ||
								(!EditorProperties.DisplayActualValue && SelectedIndex == -1 && indexCounter == 0);
							RenderItem(writer, indexCounter.ToString(), EditorProperties.Items[indexCounter].Text, 
											EditorProperties.Items[indexCounter].ImageUrl, itemSelected);
						}
						else {
							// The default item fills only the slot right after the last real item.
							// It uses value "-1" and DisplayEditText, and it is always rendered
							// checked.
							if(HasDefaultItem() && indexCounter == EditorProperties.Items.Count) {
								if(!defaultCell) {
									writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "DefaultCell");
									defaultCell = true;
								}
								RenderItem(writer, "-1", DisplayEditText, "", true);
							}
							else {
								if(!defaultCell) {
									writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "DefaultCell");
									defaultCell = true;
								}
								writer.RenderBeginTag(HtmlTextWriterTag.Td);
								writer.RenderEndTag();
							}
						}
					}
					writer.RenderEndTag();
				}
			}
			else if(HasUnboundItem()) {
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				RenderItem(writer, "-1", UnboundText, "", false);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();			
		}
		#endregion
	
		#region IScriptObjectContainer

		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientRadioButtonList";
		}
		#endregion
	}

	#endregion
}
