<%@ Page Language="C#" %>
<%-- Stand-in for the wider product's sign-in: SignIn.aspx?UserId=C001&GroupId=G1 signs that user in with no password,
     &Admin=true as an admin. --%>
<%
    FT.LoggedinUser user = new FT.LoggedinUser();
    user.UserId = Request.QueryString["UserId"];
    user.GroupId = Request.QueryString["GroupId"];
    Session["LoggedinUser"] = user;
    Session["IsAdminUser"] = Request.QueryString["Admin"] == "true";
%>
Signed in as <%= Server.HtmlEncode(user.UserId) %>.
<a href="UserInfo/frmUserConnectionLog.aspx?connlog=0">My Connection Info</a>
