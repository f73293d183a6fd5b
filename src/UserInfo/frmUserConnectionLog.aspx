<%@ Page Language="C#" AutoEventWireup="true" CodeFile="frmUserConnectionLog.aspx.cs" Inherits="UserInfo_frmUserConnectionLog" %>
<%@ Register Src="~/UserControls/ClientIdSearchUC.ascx" TagName="ClientIdSearchUC" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title><%= strPageTitle %></title>
</head>
<body>
    <form id="frmUserConnectionLog" runat="server">
        <h3><%= strPageTitle %></h3>
        <asp:HiddenField ID="hdnCurrDt" runat="server" />
        <asp:HiddenField ID="hdConnLogInfo" runat="server" />
        <asp:HiddenField ID="hdAdminUser" runat="server" />
        <table>
            <tr>
                <td id="tdClientId" runat="server" visible="false"><uc:ClientIdSearchUC ID="ClientIdSearchUC" runat="server" /></td>
                <td>From <asp:TextBox ID="txtFromDate" runat="server" /></td>
                <td>To <asp:TextBox ID="txtToDate" runat="server" /></td>
                <td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></td>
                <td><asp:ImageButton ID="imgExcel" runat="server" AlternateText="Export to Excel" OnClick="imgExcel_Click" /></td>
            </tr>
        </table>
        <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        <asp:GridView ID="grdConnectionLog" runat="server" AllowPaging="true"
            OnPageIndexChanging="grdConnectionLog_PageIndexChanging" OnRowDataBound="grdConnectionLog_RowDataBound" />
    </form>
</body>
</html>
