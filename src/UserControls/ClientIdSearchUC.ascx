<%@ Control Language="C#" %>
<%@ Import Namespace="FT.UserBL" %>
<script runat="server">
    /// <summary>
    /// Fills the group drop-down from ClientMaster.
    /// </summary>
    public void BindGroupId()
    {
        ddlGroupId.DataSource = AdminUser.GetGroupIds(FT.SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString).ResponseDataset;
        ddlGroupId.DataTextField = "GroupId";
        ddlGroupId.DataBind();
    }

    public string ClientId
    {
        get { return txtClientId.Text; }
    }

    public string GroupId
    {
        get { return ddlGroupId.SelectedValue; }
    }

    /// <summary>
    /// Whether ClientMaster holds the typed client in the chosen group.
    /// </summary>
    public bool ValidateClientId(string partyid, string shcode)
    {
        return AdminUser.IsClientInGroup(ClientId.Trim(), GroupId.Trim(), FT.SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString);
    }
</script>
Group <asp:DropDownList ID="ddlGroupId" runat="server" />
Client Id <asp:TextBox ID="txtClientId" runat="server" />
