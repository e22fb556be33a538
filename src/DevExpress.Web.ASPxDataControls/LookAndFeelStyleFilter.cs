/*
 * Defines style filters and the collection that joins them into a CSS filter value; each concrete
 * filter class here renders one progid:DXImageTransform.Microsoft expression. Filter settings live
 * in ViewState and store null when set to their defaults. Every setter calls Changed, which is
 * forwarded through the owning LookAndFeelStyleFilterCollection to its
 * ILookAndFeelStyleFiltersOwner, so one Assign can raise a notification for each property it
 * copies. The collection's Add* methods get the filter string from GetFiltersString, which asks
 * each enabled filter for its expression, and write nothing when that string is empty.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing;

using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {

	/// <summary>
	/// Subclasses supply their filter type, their expression text, and whether the filter may also
	/// be written onto an inner element.
	/// </summary>
	public abstract class LookAndFeelStyleFilter : CollectionItem {

		#region designer
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that indicates whether the filter is enabled.")
		]
		public bool Enabled {
			get {
				// Only false is ever stored, so any stored entry means disabled and its value is
				// not read.
				object o = this.ViewState["Enabled"];
				return (o == null) ? true : false;
			}
			set {
				if(value == false)
					this.ViewState["Enabled"] = value;
				else
					this.ViewState["Enabled"] = null;
				this.Changed();
			}
		}

		#endregion

		public LookAndFeelStyleFilter() : base() {
		}

		/// <summary>
		/// The base test compares only Enabled; subclasses add a type check and their own fields.
		/// </summary>
		public virtual bool Compare(LookAndFeelStyleFilter filter) {
			return this.Enabled == filter.Enabled;
		}

		protected internal abstract LookAndFeelStyleFilterType GetFilterType();
		protected internal abstract string GetFilterString();
		protected internal abstract bool CanApplyToInnerElement();
		
		/// <summary>
		/// Subclasses copy their own properties first and then call this, which copies Enabled
		/// before handing off to CollectionItem.Assign.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleFilter) {
				this.Enabled = (source as LookAndFeelStyleFilter).Enabled;
			}
			base.Assign(source);
		}

		public override string ToString() {
			return this.GetType().Name;
		}

		/// <summary>
		/// Notifies only when the filter sits in a filter collection; a filter not yet added raises
		/// nothing.
		/// </summary>
		internal void Changed() {
			if(this.Owner is LookAndFeelStyleFilterCollection) {
				(this.Owner as LookAndFeelStyleFilterCollection).Changed();
			}
		}
	}

	public class LookAndFeelStyleFilterCollection : Collection {		
		public LookAndFeelStyleFilterCollection() : base() {
		}

		public LookAndFeelStyleFilterCollection(ILookAndFeelStyleFiltersOwner owner) : base(owner) {
		}
		#region IsEmpty 
		[	
		Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool Empty {
			get { return this.Count == 0; }
		}
		#endregion

		#region this[index] property
		[Description("Gets the filter item with the specified index in the collection. ")]
		public LookAndFeelStyleFilter this[int index] {
			get { return (LookAndFeelStyleFilter)this.List[index]; }
		}
		#endregion 

		public void AddAttributesToCollection(StyleAttributeCollection attributes) {
			string filterString = GetFiltersString();
				
			// The string is empty when nothing is enabled, and then no filter attribute is added.
			if(filterString != "") {
				attributes.Add("filter", filterString);
			}
		}

		public void AddAttributesToRender(HtmlTextWriter writer) {
			string filterString = GetFiltersString();
			
			if(filterString != "") {
				writer.AddStyleAttribute("filter", filterString);
			}
		}

		/// <summary>
		/// The inner-element variant leaves out filters whose CanApplyToInnerElement returns false,
		/// such as the shadow filter.
		/// </summary>
		public void AddAttributesToRenderInnerElement(HtmlTextWriter writer) {
			string filterString = GetFiltersString(true);
			
			if(filterString != "") {
				writer.AddStyleAttribute("filter", filterString);
			}
		}

		public void AddAttributesToScript(StyleAttributeCollection attributes) {
			string filterString = GetFiltersString();
			
			if(filterString != "") {
				attributes.Add("filter", filterString);
			}
		}

		public string GetFiltersString() {
			return GetFiltersString(false);
		}

		/// <summary>
		/// Joins the expressions of enabled filters in list order and adds a space after each one
		/// that is not the last item. Example: an enabled gradient followed by an enabled alpha
		/// filter gives the gradient expression, a space, then the alpha expression; with
		/// toInnerElement true, a shadow filter contributes nothing.
		/// </summary>
		protected virtual string GetFiltersString(bool toInnerElement) {
			string filterString = "";
			for(int i = 0; i < this.Count; i++)
				if(this[i].Enabled) {
					if(!toInnerElement || this[i].CanApplyToInnerElement()) {
						filterString += this[i].GetFilterString();
						if(i < this.Count - 1) filterString += " ";
					}
				}
			return filterString;
		}
		public override Type GetItemType() {
			return typeof(LookAndFeelStyleFilter);
		}

		/// <summary>
		/// The comparison depends on order: both lists must have the same length and, at each
		/// position, the same concrete type and equal settings by that filter's own Compare. The
		/// exact type check comes first, so each subclass Compare receives a filter of its own
		/// class.
		/// </summary>
		public bool Compare(LookAndFeelStyleFilterCollection filters) {
			if(this.Count != filters.Count)
				return false;
			for(int n = 0; n < this.Count; n++) {
				if(this[n].GetType() != filters[n].GetType()) {
					return false;
				}
				if(!this[n].Compare(filters[n])) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Merges by filter type. A source filter whose type already exists here overwrites the
		/// existing filter; otherwise a new instance of the source's class is created, assigned and
		/// appended. Filters the source lacks are kept, an empty source changes nothing, and two
		/// source filters of one type land on the same filter, with the later one winning.
		/// </summary>
		public void CopyFrom(LookAndFeelStyleFilterCollection filters) {
			if(filters.Count > 0) {
				for(int n = 0; n < filters.Count; n++) {
					LookAndFeelStyleFilter filter = FindFilter(filters[n].GetFilterType());
					if(filter != null) {
						filter.Assign(filters[n]);
					}
					else {
						filter = (LookAndFeelStyleFilter)Activator.CreateInstance(filters[n].GetType());
						filter.Assign(filters[n]);
						this.Add(filter);
					}
				}
			}
		}
		/// <summary>
		/// Takes the source's filters only when this collection is empty, cloning each one by
		/// creating its class and assigning from it; a non-empty collection is left unchanged.
		/// </summary>
		public void MergeWith(LookAndFeelStyleFilterCollection filters) {
			if(filters.Count > 0 && (this.Count == 0)) {
				for(int n = 0; n < filters.Count; n++) {
					LookAndFeelStyleFilter filter = (LookAndFeelStyleFilter)Activator.CreateInstance(filters[n].GetType());
					filter.Assign(filters[n]);
					this.Add(filter);
				}
			}

		}

		public void Reset() {
			this.Clear();
		}

		internal void Changed() {
			OnChanged();
		}

		/// <summary>
		/// Forwards only when the owner implements ILookAndFeelStyleFiltersOwner; otherwise the
		/// notification stops here.
		/// </summary>
		protected override void OnChanged() {
			if(Owner != null && Owner is ILookAndFeelStyleFiltersOwner)
				(Owner as ILookAndFeelStyleFiltersOwner).OnLookAndFeelStyleFilterChanged();
		}

		/// <summary>
		/// Items are always concrete subclasses of the abstract filter class, so their type differs
		/// from GetItemType.
		/// </summary>
		protected override bool NeedSaveCollectionItemType() {
			return true;
		}

		/// <summary>
		/// Returns the first filter of the given type, or null when none matches.
		/// </summary>
		private LookAndFeelStyleFilter FindFilter(LookAndFeelStyleFilterType filterType) {
			for(int i = 0; i < this.Count; i++) 
				if(this[i].GetFilterType() == filterType) {
					return this[i];
				}
			return null;
		}
	}

	/// <summary>
	/// Renders as a Gradient filter with two ARGB colors and a mode number.
	/// </summary>
	public class LookAndFeelStyleGradientFilter : LookAndFeelStyleFilter {

		#region designer
		[
		DefaultValue(typeof(Color), ""), NotifyParentProperty(true),
		Description("Gets or sets the final opaque color of a gradient surface.")
		]
		public Color EndColor {
			get {
				object o = this.ViewState["EndColor"];
				return (o == null) ? Color.Empty : (Color)o;
			}
			set {
				// Color.Empty means unset and removes the entry; any other color, including
				// transparent or black, is stored.
				if(value != Color.Empty)
					this.ViewState["EndColor"] = value;
				else
					this.ViewState["EndColor"] = null;
				this.Changed();
			}
		}
		#endregion

		#region designer
		[
		DefaultValue(typeof(Color), ""), NotifyParentProperty(true),
		Description("Gets or sets the initial opaque color of a gradient surface.")
		]
		public Color StartColor {
			get {
				object o = this.ViewState["StartColor"];
				return (o == null) ? Color.Empty : (Color)o;
			}
			set {
				if(value != Color.Empty)
					this.ViewState["StartColor"] = value;
				else
					this.ViewState["StartColor"] = null;
				this.Changed();
			}
		}

		#endregion

		#region designer
		[
		DefaultValue(LookAndFeelStyleFilterGradientMode.Vertical), NotifyParentProperty(true),
		Description("Gets or sets the orientation of the gradient.")
		]
		public LookAndFeelStyleFilterGradientMode GradientMode {
			get {
				object o = this.ViewState["GradientMode"];
				return (o == null) ? LookAndFeelStyleFilterGradientMode.Vertical
					: (LookAndFeelStyleFilterGradientMode)o;
			}
			set {
				if(value != 0)
					this.ViewState["GradientMode"] = value;
				else
					this.ViewState["GradientMode"] = null;
				this.Changed();
			}
		}
		#endregion

		public LookAndFeelStyleGradientFilter() : base() {
		}

		protected internal override LookAndFeelStyleFilterType GetFilterType() {
			return LookAndFeelStyleFilterType.Gradient;
		}

		/// <summary>
		/// Example: with StartColor opaque red and EndColor opaque blue, the text contains
		/// StartColorStr='#FFFF0000' and EndColorStr='#FF0000FF' inside Gradient(...). An unset
		/// color prints as #00000000.
		/// </summary>
		protected internal override string GetFilterString() {
			string str = string.Format("GradientType={0}, StartColorStr='{1}', EndColorStr='{2}'",
				this.GetGradientTypeString(), this.GetStartColorString(), this.GetEndColorString());
			return string.Format("progid:DXImageTransform.Microsoft.Gradient({0})", str);
		}
		protected internal override bool CanApplyToInnerElement() {
			return true;
		}
		
		/// <summary>
		/// Copies the three gradient settings only when the source is also a gradient filter;
		/// otherwise only Enabled and the base fields are copied.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleGradientFilter) {
				this.GradientMode = (source as LookAndFeelStyleGradientFilter).GradientMode;
				this.EndColor = (source as LookAndFeelStyleGradientFilter).EndColor;
				this.StartColor = (source as LookAndFeelStyleGradientFilter).StartColor;
			}
			base.Assign(source);
		}

		/// <summary>
		/// The type test comes before the as-casts, so each cast below yields a non-null gradient
		/// filter.
		/// </summary>
		public override bool Compare(LookAndFeelStyleFilter filter) {
			return base.Compare(filter) && (filter is LookAndFeelStyleGradientFilter) &&
				 (this.EndColor == (filter as LookAndFeelStyleGradientFilter).EndColor) &&
				 (this.StartColor == (filter as LookAndFeelStyleGradientFilter).StartColor) &&
				 (this.GradientMode == (filter as LookAndFeelStyleGradientFilter).GradientMode);
		}

		protected string GetStartColorString() {
			return ColorToHTML(this.StartColor);
		}

		protected string GetEndColorString() {
			return ColorToHTML(this.EndColor);
		}

		protected string GetGradientTypeString() {
			// The numeric value of the mode, not its name, is written into GradientType.
			return ((int)this.GradientMode).ToString();
		}

		/// <summary>
		/// Alpha comes first, as eight hex digits in all: Color.FromArgb(128, 255, 0, 0) gives
		/// #80FF0000.
		/// </summary>
		private string ColorToHTML(Color color) {
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
		}
	}
	
	/// <summary>
	/// Renders as an Alpha filter whose opacity values are percentages limited to 0 through 100.
	/// </summary>
	public class LookAndFeelStyleAlphaFilter : LookAndFeelStyleFilter {

		#region designer
		[
		DefaultValue(100), NotifyParentProperty(true),
		Description("Gets or sets the opacity level at the beginning of the gradient applied with the current Alpha filter.")
		]
		public int Opacity {
			get {
				object o = this.ViewState["Opacity"];
				return (o == null) ? 100 : (int)o;
			}
			set {
				// Values are clamped before the default test: 150 becomes 100 and is then stored
				// as null, and -5 becomes 0 and is stored.
				if(value < 0) value = 0;
				if(value > 100) value = 100;
				if(value != 100)
					this.ViewState["Opacity"] = value;
				else
					this.ViewState["Opacity"] = null;
				this.Changed();
			}
		}
		#endregion

		#region designer
		[
		DefaultValue(100), NotifyParentProperty(true),
		Description("Gets or sets the opacity level at the end of the gradient applied with the current Alpha filter. ")
		]
		public int FinishOpacity {
			get {
				object o = this.ViewState["FinishOpacity"];
				return (o == null) ? 100 : (int)o;
			}
			set {
				if(value < 0) value = 0;
				if(value > 100) value = 100;
				if(value != 100)
					this.ViewState["FinishOpacity"] = value;
				else
					this.ViewState["FinishOpacity"] = null;
				this.Changed();
			}
		}

		#endregion

		#region designer
		[
		DefaultValue(0), NotifyParentProperty(true),
		Description("Gets or sets the horizontal position at which the opacity gradient starts.")
		]
		public int StartX {
			get {
				object o = this.ViewState["StartX"];
				return (o == null) ? 0 : (int)o;
			}
			set {
				if(value != 0)
					this.ViewState["StartX"] = value;
				else
					this.ViewState["StartX"] = null;
				this.Changed();
			}
		}
		#endregion

		#region designer
		[
		DefaultValue(0), NotifyParentProperty(true),
		Description("Gets or sets the vertical position at which the opacity gradient starts. ")
		]
		public int StartY {
			get {
				object o = this.ViewState["StartY"];
				return (o == null) ? 0 : (int)o;
			}
			set {
				if(value != 0)
					this.ViewState["StartY"] = value;
				else
					this.ViewState["StartY"] = null;
				this.Changed();
			}
		}

		#endregion

		#region designer
		[
		DefaultValue(0), NotifyParentProperty(true),
		Description("Gets or sets the horizontal position at which the opacity gradient ends. ")
		]
		public int FinishX {
			get {
				object o = this.ViewState["FinishX"];
				return (o == null) ? 0 : (int)o;
			}
			set {
				if(value != 0)
					this.ViewState["FinishX"] = value;
				else
					this.ViewState["FinishX"] = null;
				this.Changed();
			}
		}
		#endregion

		#region designer
		[
		DefaultValue(0), NotifyParentProperty(true),
		Description("Gets or sets the vertical position at which the opacity gradient ends.")
		]
		public int FinishY {
			get {
				object o = this.ViewState["FinishY"];
				return (o == null) ? 0 : (int)o;
			}
			set {
				if(value != 0)
					this.ViewState["FinishY"] = value;
				else
					this.ViewState["FinishY"] = null;
				this.Changed();
			}
		}

		#endregion

		#region designer
		[
		DefaultValue(LookAndFeelStyleFilterAlphaStyle.Uniform), NotifyParentProperty(true),
		Description("Gets or sets the shape characteristics of the opacity gradient.")
		]
		public LookAndFeelStyleFilterAlphaStyle Style {
			get {
				object o = this.ViewState["Style"];
				return (o == null) ? LookAndFeelStyleFilterAlphaStyle.Uniform : (LookAndFeelStyleFilterAlphaStyle)o;
			}
			set {
				if(value != 0)
					this.ViewState["Style"] = value;
				else
					this.ViewState["Style"] = null;
				this.Changed();
			}
		}
		#endregion

		public LookAndFeelStyleAlphaFilter() : base() {
		}

		protected internal override LookAndFeelStyleFilterType GetFilterType() {
			return LookAndFeelStyleFilterType.Alpha;
		}

		/// <summary>
		/// Builds the parameters in stages: Style and Opacity always appear, FinishOpacity only for
		/// a Style other than 0, and the four coordinates only for Linear. Example: Style 0 with
		/// Opacity 50 gives progid:DXImageTransform.Microsoft.Alpha(Style=0, Opacity=50).
		/// </summary>
		protected internal override string GetFilterString() {
			string str = string.Format("Style={0}, Opacity={1}", (int)this.Style, this.Opacity);
			if(this.Style != 0) {
				str = string.Format("{0}, FinishOpacity={1}", str, this.FinishOpacity);
			}

			if(this.Style == LookAndFeelStyleFilterAlphaStyle.Linear) {
				str = string.Format("{0}, StartX={1}, StartY={2}, FinishX={3}, FinishY={4}", str,
					this.StartX, this.StartY, this.FinishX, this.FinishY);
			}
			return string.Format("progid:DXImageTransform.Microsoft.Alpha({0})", str);
		}
		
		protected internal override bool CanApplyToInnerElement() {
			return true;
		}

		/// <summary>
		/// Values go through the setters, so they are clamped again and each one raises Changed.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleAlphaFilter) {
				this.Opacity = (source as LookAndFeelStyleAlphaFilter).Opacity;
				this.FinishOpacity = (source as LookAndFeelStyleAlphaFilter).FinishOpacity;
				this.StartX = (source as LookAndFeelStyleAlphaFilter).StartX;
				this.StartY = (source as LookAndFeelStyleAlphaFilter).StartY;
				this.FinishX = (source as LookAndFeelStyleAlphaFilter).FinishX;
				this.FinishY = (source as LookAndFeelStyleAlphaFilter).FinishY;
				this.Style = (source as LookAndFeelStyleAlphaFilter).Style;
			}
			base.Assign(source);
		}

		public override bool Compare(LookAndFeelStyleFilter filter) {
			return base.Compare(filter) && (filter is LookAndFeelStyleAlphaFilter) &&
				 (this.Opacity == (filter as LookAndFeelStyleAlphaFilter).Opacity) &&
				 (this.FinishOpacity == (filter as LookAndFeelStyleAlphaFilter).FinishOpacity) &&
				 (this.StartX == (filter as LookAndFeelStyleAlphaFilter).StartX) &&
				 (this.StartY == (filter as LookAndFeelStyleAlphaFilter).StartY) &&
				 (this.FinishX == (filter as LookAndFeelStyleAlphaFilter).FinishX) &&
				 (this.FinishY == (filter as LookAndFeelStyleAlphaFilter).FinishY) &&
				 (this.Style == (filter as LookAndFeelStyleAlphaFilter).Style);
		}

	}

	/// <summary>
	/// Renders as a Shadow filter and is left out of the inner-element filter string.
	/// </summary>
	public class LookAndFeelStyleShadowFilter : LookAndFeelStyleFilter {

		#region designer
		[
		DefaultValue(typeof(Color), ""), NotifyParentProperty(true),
		Description("Gets or sets the color applied with the filter. ")
		]
		public Color Color {
			get {
				object o = this.ViewState["Color"];
				return (o == null) ? Color.Empty : (Color)o;
			}
			set {
				if(value != Color.Empty)
					this.ViewState["Color"] = value;
				else
					this.ViewState["Color"] = null;
				this.Changed();
			}
		}
		#endregion

		#region designer
		[
		DefaultValue(0), NotifyParentProperty(true),
		Description("Get or sets the direction in which the filter's effect is offset.")
		]
		public int Direction {
			get {
				object o = this.ViewState["Direction"];
				return (o == null) ? 0 : (int)o;
			}
			set {
				// Directions outside 0 through 359 fall back to 0 rather than wrapping: 360 and
				// -10 both become 0, while 45 is stored.
				if(value < 0 || value >= 360) value = 0;
				if(value != 0)
					this.ViewState["Direction"] = value;
				else
					this.ViewState["Direction"] = null;
				this.Changed();
			}
		}
		#endregion

		#region designer
		[
		DefaultValue((byte)0), NotifyParentProperty(true),
		Description("Gets or sets the distance, in pixels, that a filter effect extends.")
		]
		public byte Strength {
			get {
				object o = this.ViewState["Strength"];
				return (o == null) ? (byte)0 : (byte)o;
			}
			set {
				if(value != 0)
					this.ViewState["Strength"] = value;
				else
					this.ViewState["Strength"] = null;
				this.Changed();
			}
		}
		#endregion

		public LookAndFeelStyleShadowFilter() : base() {
		}

		protected internal override LookAndFeelStyleFilterType GetFilterType() {
			return LookAndFeelStyleFilterType.Shadow;
		}

		protected internal override string GetFilterString() {
			// The color goes through ColorTranslator.ToHtml, unlike the gradient's #AARRGGBB form,
			// so no alpha digits appear.
			string str = string.Format("Color='{0}', Direction={1}, Strength={2}", ColorTranslator.ToHtml(this.Color), this.Direction, this.Strength);
			return string.Format("progid:DXImageTransform.Microsoft.Shadow({0})", str);
		}

		/// <summary>
		/// False keeps the shadow out of the string built for inner elements.
		/// </summary>
		protected internal override bool CanApplyToInnerElement() {
			return false;
		}

		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleShadowFilter) {
				this.Color = (source as LookAndFeelStyleShadowFilter).Color;
				this.Direction = (source as LookAndFeelStyleShadowFilter).Direction;
				this.Strength = (source as LookAndFeelStyleShadowFilter).Strength;
			}
			base.Assign(source);
		}

		public override bool Compare(LookAndFeelStyleFilter filter) {
			return base.Compare(filter) && (filter is LookAndFeelStyleShadowFilter) &&
				 (this.Color == (filter as LookAndFeelStyleShadowFilter).Color) &&
				 (this.Direction == (filter as LookAndFeelStyleShadowFilter).Direction) &&
				 (this.Strength == (filter as LookAndFeelStyleShadowFilter).Strength);
		}

	}
}
