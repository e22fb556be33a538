/*
 * Describes the look of editor buttons by adding three optional settings and two child styles, for
 * the hot-tracked and pressed states, to the base LookAndFeelStyle. Each setting stores null in
 * ViewState when set to its default, so only changed values are persisted. The child styles are
 * created on first access and take part in the parent's view-state save, load and tracking in one
 * fixed order.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LookAndFeelButtonStyle: LookAndFeelStyle
	{
		#region Public interface
		
		[
		DefaultValue(BooleanEx.Default), NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the hot-tracked style is available for the server control's button elements."),
		]
		public BooleanEx UseHotTrackStyle {
			// A missing entry reads as BooleanEx.Default, so a fresh style reports Default.
			get { return (BooleanEx)(ViewState["UseHotTrackStyle"] ?? BooleanEx.Default); }
			set {
				// Setting the default removes the entry, which keeps defaults out of saved view
				// state.
				if(value != BooleanEx.Default) ViewState["UseHotTrackStyle"] = value;
				else ViewState["UseHotTrackStyle"] = null;
			}
		}

		[
		DefaultValue(BooleanEx.Default), NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the pressed style is available for the server control's button elements."),
		]
		public BooleanEx UsePressedStyle {
			get { return (BooleanEx)(ViewState["UsePressedStyle"] ?? BooleanEx.Default); }
			set {
				if(value != BooleanEx.Default) ViewState["UsePressedStyle"] = value;
				else ViewState["UsePressedStyle"] = null;
			}
		}

		[
		DefaultValue(0), NotifyParentProperty(true), Category("Layout"),
		Description("Gets or sets the width of the top, right, bottom, and left margins of the buttons embedded into editors from the ASPxDataControls Library. ")
		]
		public int Margin {
			// Same null-for-default scheme with 0 as the default: setting 0 removes the entry, and
			// an absent entry reads as 0.
			get { return (int)(ViewState["Margin"] ?? 0); }
			set {
				if(value != 0) ViewState["Margin"] = value;
				else ViewState["Margin"] = null;
			}
		}

		[
		Description("Gets the style used to represent the server control's button elements when they are in the hot-tracked state."), NotifyParentProperty(true),
		Category("Appearance"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public LookAndFeelStyle HotTrackStyle {
			get {
				// Created lazily. If the parent already tracks view state, the new child must
				// start tracking too; otherwise changes made to it now would not be saved.
				if(this.hotTrackStyle == null) {
					this.hotTrackStyle = new LookAndFeelStyle();
					if(IsTrackingViewState)
						((IStateManager)this.hotTrackStyle).TrackViewState();
				}
				return this.hotTrackStyle;
			}
		}
		
		[
		Description("Gets the style used to represent the server control's button elements when they are in the pressed state."), 
		NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"), PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle PressedStyle {
			get {
				if(this.pressedStyle == null) {
					this.pressedStyle = new LookAndFeelStyle();
					if(IsTrackingViewState)
						((IStateManager)this.pressedStyle).TrackViewState();
				}
				return this.pressedStyle;
			}
		}
		#endregion

		public LookAndFeelButtonStyle(): base() {}
		public LookAndFeelButtonStyle(ILookAndFeelStyleOwner owner): base(owner) {}

		#region Methods
		/// <summary>
		/// For another button style, both child styles and all three settings must also match; for
		/// any other style only the base result counts. Reading the child style properties here
		/// creates them on both sides.
		/// </summary>
		public override bool Compare(LookAndFeelStyle style) {
			bool res = base.Compare(style);
			if(style is LookAndFeelButtonStyle) {
				LookAndFeelButtonStyle buttonStyle = style as LookAndFeelButtonStyle;
				res = res && this.HotTrackStyle.Compare(buttonStyle.HotTrackStyle) &&
							 this.PressedStyle.Compare(buttonStyle.PressedStyle) &&
							 this.UseHotTrackStyle == buttonStyle.UseHotTrackStyle &&
							 this.UsePressedStyle == buttonStyle.UsePressedStyle &&
							 this.Margin == buttonStyle.Margin;
			}
			return res;
		}

		/// <summary>
		/// The source's child styles are copied, but only its non-default settings are, so a
		/// default in the source keeps this style's value. The try/finally pairs BeginUpdate with
		/// EndUpdate even if a copy throws.
		/// </summary>
		public override void CopyFrom(Style s) {
			this.BeginUpdate();
			try {
				base.CopyFrom(s);

				if(s is LookAndFeelButtonStyle) {
					LookAndFeelButtonStyle buttonStyle = s as LookAndFeelButtonStyle;

					this.HotTrackStyle.CopyFrom(buttonStyle.HotTrackStyle);
					this.PressedStyle.CopyFrom(buttonStyle.PressedStyle);
					if(buttonStyle.UseHotTrackStyle != BooleanEx.Default) this.UseHotTrackStyle = buttonStyle.UseHotTrackStyle;
					if(buttonStyle.UsePressedStyle != BooleanEx.Default) this.UsePressedStyle = buttonStyle.UsePressedStyle;
					if(buttonStyle.Margin != 0) this.Margin = buttonStyle.Margin;
				}
			}
			finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Only fills gaps: a setting is taken when the source has a value and this style does not.
		/// Example: this Margin 0 and source 4 gives 4, while this Margin 2 and source 4 keeps 2.
		/// </summary>
		public override void MergeWith(Style s) {
			this.BeginUpdate();
			try {
				base.MergeWith(s);

				if(s is LookAndFeelButtonStyle) {
					LookAndFeelButtonStyle buttonStyle = s as LookAndFeelButtonStyle;
					
					this.HotTrackStyle.MergeWith(buttonStyle.HotTrackStyle);
					this.PressedStyle.MergeWith(buttonStyle.PressedStyle);
					if(buttonStyle.UseHotTrackStyle != BooleanEx.Default && this.UseHotTrackStyle == BooleanEx.Default)
						this.UseHotTrackStyle = buttonStyle.UseHotTrackStyle;
					if(buttonStyle.UsePressedStyle != BooleanEx.Default && this.UsePressedStyle == BooleanEx.Default)
						this.UsePressedStyle = buttonStyle.UsePressedStyle;
					if(buttonStyle.Margin != 0 && this.Margin == 0) this.Margin = buttonStyle.Margin;
				}
			}
			finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Assigning the defaults below clears all three ViewState entries.
		/// </summary>
		public override void Reset() {
			this.BeginUpdate();
			try {
				base.Reset();

				this.HotTrackStyle.Reset();
				this.PressedStyle.Reset();
				this.UseHotTrackStyle = BooleanEx.Default;
				this.UsePressedStyle = BooleanEx.Default;
				this.Margin = 0;
			}
			finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Reads the array written by SaveStyleViewState: slot 0 holds base state, slot 1 the
		/// hot-tracked style and slot 2 the pressed style. Missing or null slots are skipped, so a
		/// shorter array restores only what it holds.
		/// </summary>
		protected override void LoadStyleViewState(object savedState) {
			object[] s = savedState as object[];
			if(s != null) {
				if((s.Length > 0) && (s[0] != null)) base.LoadStyleViewState(s[0]);
				if((s.Length > 1) && (s[1] != null)) ((IStateManager)this.HotTrackStyle).LoadViewState(s[1]);
				if((s.Length > 2) && (s[2] != null)) ((IStateManager)this.PressedStyle).LoadViewState(s[2]);
			}
		}
		
		protected override object SaveStyleViewState() {
			// Always three slots, in the order LoadStyleViewState reads them.
			object[] s = new object[3];

			s[0] = base.SaveStyleViewState();
			s[1] = ((IStateManager)this.HotTrackStyle).SaveViewState();
			s[2] = ((IStateManager)this.PressedStyle).SaveViewState();
			return s;
		}
		
		/// <summary>
		/// Tracking also starts on the children, so their later changes are saved.
		/// </summary>
		protected override void TrackStyleViewState() {
			base.TrackStyleViewState();
			((IStateManager)this.HotTrackStyle).TrackViewState();
			((IStateManager)this.PressedStyle).TrackViewState();
		}
		#endregion

		//Fields
		private LookAndFeelStyle hotTrackStyle = null;
		private LookAndFeelStyle pressedStyle = null;	
	}

}
