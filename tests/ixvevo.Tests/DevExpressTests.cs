/*
 * Exercises DevExpress control types directly: typed view-state properties, option sets, bar
 * collections, style filters, list items and button postbacks. The last test drives the example
 * page over HTTP. RoundTrip copies one object's saved view state into a fresh instance, so
 * assertions read only what survived SaveViewState and LoadViewState.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid;
using Xunit;

namespace ixvevo.Tests
{
	// The data controls' own rules (parts 003 and 008), run over the plain runtime stand-in.
	public class DevExpressTests
	{
		/// <summary>
		/// The target should be a new instance, so any value it shows is either restored or its
		/// default. It is returned so that calls can be chained.
		/// </summary>
		static T RoundTrip<T>(IStateManager from, T to) where T : IStateManager
		{
			to.LoadViewState(from.SaveViewState());
			return to;
		}

		[Fact]
		public void TypedViewStatePropertiesKeepOnlyWhatDiffersAndSurviveARoundTrip()
		{
			SpinEditProperties spin = new SpinEditProperties();
			spin.MaxValue = 5m;
			// Setting MinValue above MaxValue lifts MaxValue to 9, as the next assertion checks.
			spin.MinValue = 9m;
			Assert.Equal(9m, spin.MaxValue);
			spin.Increment = 0.5m;
			SpinEditProperties copy = RoundTrip(spin, new SpinEditProperties());
			Assert.Equal(0.5m, copy.Increment);
			Assert.Equal(9m, copy.MaxValue);
			// LargeIncrement was never set on either object, so 10 is the default of a new
			// instance.
			Assert.Equal(10m, copy.LargeIncrement);
		}

		[Fact]
		public void OptionsAndSerialPropertiesRoundTripAssignAndClear()
		{
			BarButtons buttons = new BarButtons(null);
			buttons.MoveFirst = false;
			buttons.GoToPage = true;
			BarButtons restored = RoundTrip(buttons, new BarButtons(null));
			Assert.False(restored.MoveFirst);
			Assert.True(restored.GoToPage);
			// MoveLast was never changed, so the restored object keeps its default of true.
			Assert.True(restored.MoveLast);
			BarButtons assigned = new BarButtons(null);
			assigned.Assign(buttons);
			Assert.False(assigned.MoveFirst);
			// ClearAll turns off every button, including MoveLast, which Assign had left on.
			assigned.ClearAll();
			Assert.False(assigned.MoveLast);

			BarButtonToolTips tips = new BarButtonToolTips(null);
			string defaultTip = tips.ToolTipFirstRow;
			tips.ToolTipFirstRow = "First";
			Assert.Equal("First", RoundTrip(tips, new BarButtonToolTips(null)).ToolTipFirstRow);
			// Setting the tip back to its default must also round-trip to the default, not keep
			// "First".
			tips.ToolTipFirstRow = defaultTip;
			Assert.Equal(defaultTip, RoundTrip(tips, new BarButtonToolTips(null)).ToolTipFirstRow);
		}

		[Fact]
		public void StyleFiltersWriteOneFilterAttribute()
		{
			LookAndFeelStyleFilterCollection filters = new LookAndFeelStyleFilterCollection();
			StyleAttributeCollection none = new StyleAttributeCollection();
			// An empty filter collection adds no "filter" key at all.
			filters.AddAttributesToCollection(none);
			Assert.Null(none["filter"]);

			LookAndFeelStyleGradientFilter gradient = new LookAndFeelStyleGradientFilter();
			gradient.StartColor = Color.Red;
			gradient.EndColor = Color.Blue;
			filters.Add(gradient);
			LookAndFeelStyleShadowFilter shadow = new LookAndFeelStyleShadowFilter();
			filters.Add(shadow);
			StyleAttributeCollection attributes = new StyleAttributeCollection();
			filters.AddAttributesToCollection(attributes);
			// Colours are written as #AARRGGBB: opaque red is #FFFF0000. Only the start of the
			// shadow filter is checked.
			Assert.StartsWith("progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFF0000', EndColorStr='#FF0000FF') progid:DXImageTransform.Microsoft.Shadow(", attributes["filter"]);

			shadow.Enabled = false;
			StyleAttributeCollection gradientOnly = new StyleAttributeCollection();
			filters.AddAttributesToCollection(gradientOnly);
			// With the shadow disabled, only the gradient is written. TrimEnd drops any trailing
			// separator left after it.
			Assert.Equal("progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFF0000', EndColorStr='#FF0000FF')", gradientOnly["filter"].TrimEnd());
		}

		[Fact]
		public void EditorListItemsAreFoundByTextAndValue()
		{
			EditorListItemCollection items = new EditorListItemCollection();
			items.Add("One", 1);
			items.Add("Two");
			// AddRange adds the int 3 as an item. It is then found by the string "3", so value
			// lookup does not require the same type.
			items.AddRange(new int[] { 3 });
			Assert.Equal(3, items.Count);
			Assert.Equal(1, items.IndexOfText("Two"));
			Assert.Equal(0, items.IndexOfValue(1));
			Assert.Equal(2, items.IndexOfValue("3"));
			Assert.Equal(-1, items.IndexOfText("Four"));
			// "Two" was added without a value, so no item has value 2.
			Assert.Equal(-1, items.IndexOfValue(2));
		}

		[Fact]
		public void LookupItemsSortByText()
		{
			ArrayList items = new ArrayList { new EditorListItem("carol", 3), new EditorListItem("alice", 1), new EditorListItem("bob", 2) };
			// The comparer orders items by Text.
			items.Sort(new LookupItemsComparer());
			Assert.Equal(new[] { "alice", "bob", "carol" }, new[] { ((EditorListItem)items[0]).Text, ((EditorListItem)items[1]).Text, ((EditorListItem)items[2]).Text });
		}

		[Fact]
		public void ButtonRaisesClickOnlyOnItsClickPostBack()
		{
			ASPxButton button = new ASPxButton();
			button.CausesValidation = false;
			int clicks = 0;
			button.Click += delegate { clicks++; };
			((IPostBackEventHandler)button).RaisePostBackEvent("CLICK");
			((IPostBackEventHandler)button).RaisePostBackEvent("FOCUS");
			// Only the "CLICK" argument raises Click; "FOCUS" raises nothing, so the count is 1.
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void BarCollectionsCheckTheirBarsAndFindThemByName()
		{
			ButtonBarCollection bars = new ButtonBarCollection();
			ButtonBar pager = new ButtonBar(ButtonBarType.Pager);
			pager.Name = "pager";
			bars.Add(pager);
			bars.Add(new ButtonBar(ButtonBarType.Custom));
			// A second Pager bar is refused with HttpException, while the Custom bar is accepted
			// alongside the first Pager.
			Assert.Throws<HttpException>(() => bars.Add(new ButtonBar(ButtonBarType.Pager)));
			// Added through the base Collection, a StatusBar is refused with ArgumentException,
			// because the collection takes only bars of its own kind.
			Assert.Throws<ArgumentException>(() => ((DevExpress.Web.Collection)bars).Add(new StatusBar()));
			Assert.Same(pager, bars.GetBarByName("pager"));
			Assert.Null(bars.GetBarByName("menu"));

			StatusBarCollection statusBars = new StatusBarCollection();
			StatusBar summary = new StatusBar();
			summary.StatusBarType = StatusBarType.Summary;
			statusBars.Add(summary);
			StatusBar second = new StatusBar();
			second.StatusBarType = StatusBarType.Summary;
			// Only one Summary status bar is allowed per collection.
			Assert.Throws<HttpException>(() => statusBars.Add(second));

			pager.VerticalPosition = VerticalPosition.Top;
			ButtonBar restored = RoundTrip(pager, new ButtonBar());
			Assert.Equal(VerticalPosition.Top, restored.VerticalPosition);
			// The bar type comes back from view state, since new ButtonBar() is created without
			// one.
			Assert.Equal(ButtonBarType.Pager, restored.ButtonBarType);
		}

		// The example page (examples/devexpress, which scripts/test serves on DX_PORT, default 8081) posted back: the tree's
		// editors take the posted fields and render them, its default button's click reads them, and a day picked in the
		// calendar sheet becomes the calendar's value.
		[Fact]
		public void EditorsTakeThePostedValuesAndRenderThem()
		{
			// The port comes from DX_PORT, or 8081 if unset. FormPath makes posts go to
			// Default.aspx.
			Browser b = new Browser { Site = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("DX_PORT") ?? "8081"), FormPath = "/Default.aspx" };
			b.Get("/Default.aspx");
			string page = b.Post("Button", "Post back", "Radio", "1", "DateEdit", "12/24/2026", "Lookup", "2");
			// The calendar part is empty because no day has been picked yet.
			Assert.Contains("Clicked: date 12/24/2026, calendar , radio 1, lookup 2", page);
			Assert.Contains("checked", Browser.Attributes(Regex.Match(page, "<input name=\"Radio\" id=\"Radio1\"[^>]*>").Value).Keys);
			Assert.DoesNotContain("checked", Browser.Attributes(Regex.Match(page, "<input name=\"Radio\" id=\"Radio0\"[^>]*>").Value).Keys);
			Assert.StartsWith("12/24/2026", Browser.Attributes(Regex.Match(page, "<input [^>]*name=\"DateEdit\"[^>]*>").Value)["value"]);
			Assert.Contains("<option value=\"2\" selected=\"selected\">", page);

			// The sheet's event argument counts days from 2000-01-01. For 2026-12-20 that is 9497
			// days to 2026-01-01 plus 353, giving 9850.
			int day = (new DateTime(2026, 12, 20) - new DateTime(2000, 1, 1)).Days;
			page = b.Post("__EVENTTARGET", "CalendarSheet", "__EVENTARGUMENT", day.ToString());
			Assert.StartsWith("12/20/2026", Browser.Attributes(Regex.Match(page, "<input [^>]*name=\"Calendar\"[^>]*>").Value)["value"]);
			// DateEdit still shows the 12/24 value from the earlier post, so picking a day changes
			// only the calendar.
			Assert.StartsWith("12/24/2026", Browser.Attributes(Regex.Match(page, "<input [^>]*name=\"DateEdit\"[^>]*>").Value)["value"]);
		}
	}
}
