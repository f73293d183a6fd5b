/*
 * Shows a grid of connection-log records for a date range, and can export that grid as an HTML
 * file that Excel opens. Page_Load stores the connlog query value in the hidden field
 * hdConnLogInfo. That value, together with whether the user is an admin, decides whose records are
 * fetched: the logged-in user's own, or those of the client and group picked in ClientIdSearchUC.
 * The submit button, grid paging and Excel export all call BindConnectionLogInfo, which fetches
 * the first table from AdminUser.GetConnectionLogInfo and binds it. Every handler logs exceptions
 * through ErrorLog instead of rethrowing them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using FT.GenericBL;
using FT.UserBL;
using FT.iNetNet;

public partial class UserInfo_frmUserConnectionLog : FT.BasePage
{
    #region Page Members
    /// <summary>
    /// to hold the cell index - clientid of the grid
    /// </summary>
    private static int VAL_CLIENTID = 0;
    /// <summary>
    /// Cell indexes that grdConnectionLog_RowDataBound uses: cells 0 and 1 are hidden, and cell 4
    /// is reformatted as a date and time.
    /// </summary>
    private static int VAL_GROUPID = 1;
    private static int VAL_DATETIME = 4;
    /// <summary>
    /// Set once for each page instance, so every request gets that request's date; Page_Load copies
    /// it into hdnCurrDt on postbacks too.
    /// </summary>
    protected string strCurrentDate = DateTime.Now.ToString("dd-MM-yyyy");
    #endregion Page Members
    /// <summary>
    /// Page_Load reassigns this on first load, depending on admin status and the connlog value.
    /// </summary>
    public string strPageTitle = "My Connection Info";


    /// <summary>
    /// To Identify the Excel Report
    /// </summary>
    bool bExcelFlag;

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        hdnCurrDt.Value = strCurrentDate;
        try
        {
            if (!IsPostBack)
            {
                imgExcel.ImageUrl = IMAGESFolder + "excel.gif";

                // Only a non-blank connlog value is stored; otherwise hdConnLogInfo keeps the
                // value it already has.
                if (Request.QueryString["connlog"] != null && Request.QueryString["connlog"].Trim() != string.Empty)
                {
                    hdConnLogInfo.Value = Request.QueryString["connlog"];
                }

                // Both date boxes default to today, so the first bind covers a single day.
                txtFromDate.Text = DateTime.Now.ToString("dd-MM-yyyy");
                txtToDate.Text = DateTime.Now.ToString("dd-MM-yyyy");

                if (GenericConfigManager.IsAdminUser)
                {
                    hdAdminUser.Value = "true";
                    strPageTitle = "My Connection Info";
                    #region Value 1 Other User Connection

                    // With connlog "1", an admin gets the client search with its group list, but
                    // the grid stays unbound until submit.
                    if (hdConnLogInfo.Value == "1")
                    {
                        tdClientId.Visible = true;
                        ClientIdSearchUC.BindGroupId();
                        strPageTitle = "User Connection Info";
                    }
                    #endregion
                }
                else
                {
                    txtFromDate.Focus();
                    strPageTitle = "My Connection Info";
                    hdAdminUser.Value = "false";
                    BindConnectionLogInfo(0);
                }


                // For admins this is the only first-load bind. Non-admins, who were already bound
                // above, are bound again when the value is "0".
                if (hdConnLogInfo.Value == "0")
                {
                    BindConnectionLogInfo(0);
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmUserConnectionLog.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            BindConnectionLogInfo(0);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmUserConnectionLog.aspx", "btnSubmit_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Binds the connection log info.
    /// </summary>
    /// <param name="intpageindex">The intpageindex.</param>
    private void BindConnectionLogInfo(int intpageindex)
    {
        try
        {
            string clientid = string.Empty;
            string groupid = string.Empty;
            string partyid = string.Empty;
            string shcode = string.Empty;
            string filtertype = string.Empty;

            lblMessage.Text = string.Empty;
            if (GenericConfigManager.IsAdminUser)
            {
                // Admins with connlog "0" see their own records, the same as a non-admin.
                if (hdConnLogInfo.Value == "0")
                {
                    clientid = FT.SessionManager.GetLoggedinUser.UserId;
                    groupid = FT.SessionManager.GetLoggedinUser.GroupId;
                }
                else
                {
                    clientid = ClientIdSearchUC.ClientId.Trim();
                    groupid = ClientIdSearchUC.GroupId.Trim();
                    // Filter type "A" is set only for the admin-searches-another-client path;
                    // every other path passes an empty string.
                    filtertype = "A";

                    // When validation fails, the message is shown and the method returns before
                    // binding, so the grid keeps its previous contents.
                    if (!ClientIdSearchUC.ValidateClientId(partyid, shcode))
                    {
                        lblMessage.Text = MsgManager.GetMsgCodeValue("WA287");
                        return;
                    }
                    // shcode becomes the group id only after validation, so ValidateClientId
                    // receives it empty.
                    shcode = ClientIdSearchUC.GroupId.Trim();
                }

            }
            else
            {
                clientid = FT.SessionManager.GetLoggedinUser.UserId;
                groupid = FT.SessionManager.GetLoggedinUser.GroupId;
            }
            // Converts the dd-MM-yyyy text of the date boxes through CommonMethods before the
            // query.
            string strfromdate = CommonMethods.ConvertToNormalDate(txtFromDate.Text);
            string strtodate = CommonMethods.ConvertToNormalDate(txtToDate.Text);
            string webadmin = FT.SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString;

            GenericResponse getconnectionloginfo = AdminUser.GetConnectionLogInfo(clientid, groupid, partyid, shcode, strfromdate, strtodate, webadmin, filtertype);

            DataSet dsConnLogInfo = getconnectionloginfo.ResponseDataset;
            DataTable dtConnLogInfo = dsConnLogInfo.Tables[0];

            grdConnectionLog.Visible = true;
            // The page index is set before DataBind so the bound data opens on the requested page.
            grdConnectionLog.PageIndex = intpageindex;
            grdConnectionLog.DataSource = dtConnLogInfo;
            grdConnectionLog.DataBind();
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmUserConnectionLog.aspx", "BindConnectionLogInfo", ex.ToString());
        }
    }

    protected void grdConnectionLog_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // The data is fetched again on every page change because the grid's data source is not
            // kept between requests.
            BindConnectionLogInfo(e.NewPageIndex);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmUserConnectionLog.aspx", "grdConnectionLog_PageIndexChanging", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void grdConnectionLog_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {
                    // Hiding uses CSS rather than removing the cells, so header and data cells
                    // stay aligned and still appear in the exported HTML.
                    e.Row.Cells[VAL_CLIENTID].Style.Add("display", "none");
                    e.Row.Cells[VAL_GROUPID].Style.Add("display", "none");
                }
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string datetime = e.Row.Cells[VAL_DATETIME].Text;
                // Parses the cell text with the current culture and rewrites it in 12-hour form; a
                // time of 14:05:09 becomes 02:05:09 PM after the dd-MM-yyyy part.
                datetime = Convert.ToDateTime(datetime).ToString("dd-MM-yyyy hh:mm:ss tt");
                e.Row.Cells[VAL_DATETIME].Text = datetime;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmUserConnectionLog.aspx", "grdConnectionLog_RowDataBound", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }


    /// <summary>
    /// Exports the grid to Excel.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
    protected void imgExcel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            bExcelFlag = true;
            // Paging is turned off so the bind at page 0 renders every row into the export, not
            // just one page.
            grdConnectionLog.AllowPaging = false;
            BindConnectionLogInfo(0);
            bExcelFlag = false;

            string sFileName = "UserConnectionLog_" + DateTime.Now.ToString("ddMMMyyyy") + ".xls";
            // The mso-number-format text rule makes Excel keep the content of cells with these
            // classes as text.
            string stylstr = "<style> .txtLf { mso-number-format:\\@; } .txtRt { mso-number-format:\\@; } .txtCt { mso-number-format:\\@; } </style>";
            Response.ClearContent();
            Response.AddHeader("content-disposition", "attachment; filename=" + sFileName);
            Response.ContentType = "application/excel";
            System.IO.StringWriter sw = new System.IO.StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            grdConnectionLog.RenderControl(hw);
            Response.Write(stylstr);
            Response.Write(sw.ToString());
            // Paging is switched back on only after the grid has been rendered to the string.
            grdConnectionLog.AllowPaging = true;
            Response.Flush();
            // Suppressing further content and completing the request stops the rest of the page
            // markup from being appended after the grid HTML.
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmUserConnectionLog.aspx", "imgExcel_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// The empty override skips the base check that a control renders inside a server form, which
    /// RenderControl on the grid would otherwise fail.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    #endregion Page Events
}
