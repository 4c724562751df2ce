<%@ Page Language="C#" %>
<script runat="server">
	protected override void Render(HtmlTextWriter w)
	{
		var ui = new Ixlelin.UserPanel.UID08024AUI();
		ui.OnInit(Context);
		ui.Process();
		ui.Render(w);
	}
</script>
