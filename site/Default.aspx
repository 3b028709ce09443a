<%@ Page Language="C#" Inherits="PluginFramework.BasePage" %>
<html>
<body>
	<form runat="server">
		<asp:Label ID="WebLabel" runat="server" translate="true" Text="Label" />
		<input ID="HtmlInput" type="text" runat="server" translate="true" />
		<div ID="HtmlDiv" runat="server" translate="true">Div</div>
		<asp:Label ID="PlainLabel" runat="server" Text="Stays as written" />
	</form>
</body>
</html>
