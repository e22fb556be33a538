<%@ Page Language="C#" %>
<%@ Register Assembly="DevExpress.Web.ASPxDataControls" Namespace="DevExpress.Web.ASPxDataControls" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.ASPxGrid" Namespace="DevExpress.Web.ASPxGrid" TagPrefix="dxg" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
	// The example: the part 003/008 runtime controls on one page; the grid and the lookup are bound to a small DataTable.
	void Page_Load(object sender, EventArgs e) {
		DataTable people = new DataTable("People");
		people.Columns.Add("Id", typeof(int));
		people.Columns.Add("Name", typeof(string));
		people.Rows.Add(1, "alice");
		people.Rows.Add(2, "bob");
		people.Rows.Add(3, "carol");
		Grid.DataSource = people;
		Grid.DataBind();
		Lookup.EditorProperties.ListDataSource = people;
	}
	// The button is the form's submit button (Default); its click shows what the editors took from the post back.
	void Button_Click(object sender, EventArgs e) {
		Result.Text = string.Format("Clicked: date {0:d}, calendar {1:d}, radio {2}, lookup {3}", DateEdit.Value, Calendar.Value, Radio.SelectedIndex, Lookup.SelectedIndex);
	}
</script>
<html>
<head><title>Data controls example</title></head>
<body>
<form id="Form" runat="server">
	<dx:ASPxButton ID="Button" runat="server" Text="Post back" Default="true" OnClick="Button_Click" />
	<asp:Label ID="Result" runat="server" />
	<dx:ASPxRadioButtonList ID="Radio" runat="server">
		<EditorProperties>
			<Items>
				<dx:EditorListItem Text="One" Value="System.Int32:1" />
				<dx:EditorListItem Text="Two" Value="System.Int32:2" />
			</Items>
		</EditorProperties>
	</dx:ASPxRadioButtonList>
	<dx:ASPxDateEdit ID="DateEdit" runat="server" />
	<dx:ASPxCalendar ID="Calendar" runat="server" />
	<dx:ASPxImage ID="Image" runat="server" ImageURL="logo.gif" />
	<dx:ASPxLookup ID="Lookup" runat="server" />
	<dx:ASPxDataNavigator ID="Navigator" runat="server" />
	<dxg:ASPxGrid ID="Grid" runat="server" />
</form>
</body>
</html>
