/*
 * Drives the connection-log page end to end: Open signs in by query string and loads the page,
 * then PostBack replays the form with chosen fields changed, as a browser postback would. The
 * HttpClient keeps the session cookie between requests, and the strPageUrl that Open sets is where
 * PostBack posts, so Open must run first in each test. The asserts check the rendered HTML for
 * expected rows.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Drives the page over HTTP as a browser does, against the rows of tests/rows.sql.
/// </summary>
public class ConnectionLogTests
{
    private const string Site = "http://127.0.0.1:8080/";
    private readonly HttpClient client = new HttpClient();
    private string strPageUrl;

    private string Open(string strUser, string strAdmin, string strConnLog)
    {
        client.GetStringAsync(Site + "SignIn.aspx?UserId=" + strUser + "&GroupId=G1&Admin=" + strAdmin).Wait();
        strPageUrl = Site + "UserInfo/frmUserConnectionLog.aspx?connlog=" + strConnLog;
        return client.GetStringAsync(strPageUrl).Result;
    }

    /// <summary>
    /// Posts the form back with its hidden and text inputs, changed by the given name, value pairs.
    /// </summary>
    private HttpResponseMessage PostBack(string strHtml, params string[] fields)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // Hidden inputs carry the view state and event validation the server needs to accept the
        // postback; inputs of other types, such as buttons, are left out, so the caller names the
        // button pressed.
        foreach (Match input in Regex.Matches(strHtml, "<input [^>]*type=\"(hidden|text)\"[^>]*>"))
        {
            // An input without a value attribute gets an empty string, since a failed match yields
            // an empty group.
            form[Regex.Match(input.Value, "name=\"(.*?)\"").Groups[1].Value] = Regex.Match(input.Value, "value=\"(.*?)\"").Groups[1].Value;
        }
        // fields is read in name, value pairs; later pairs override what the HTML held.
        for (int i = 0; i < fields.Length; i += 2)
        {
            form[fields[i]] = fields[i + 1];
        }
        return client.PostAsync(strPageUrl, new FormUrlEncodedContent(form)).Result;
    }

    private string Text(HttpResponseMessage response)
    {
        return response.Content.ReadAsStringAsync().Result;
    }

    [Fact]
    public void MyConnectionInfoShowsTodaysConnections()
    {
        string strHtml = Open("C001", "false", "0");
        Assert.Contains("<td style=\"display:none;\">C001</td>", strHtml);
        Assert.Contains("<td>" + DateTime.Now.ToString("dd-MM-yyyy") + " 12:01:00 AM</td>", strHtml);
        Assert.DoesNotContain("10.0.1.1", strHtml);
        Assert.DoesNotContain("10.0.2.1", strHtml);
        Assert.Contains("<td>10.0.0.1</td>", Open("C001", "false", ""));
    }

    [Fact]
    public void SubmitShowsTheDateRange()
    {
        string strDate = DateTime.Now.AddDays(-1).ToString("dd-MM-yyyy");
        string strHtml = Text(PostBack(Open("C001", "false", "0"), "txtFromDate", strDate, "txtToDate", strDate, "btnSubmit", "Submit"));
        Assert.Contains("<td>10.0.1.1</td>", strHtml);
        Assert.DoesNotContain("<td>10.0.0.1</td>", strHtml);
    }

    [Fact]
    public void PagerShowsTheSecondPage()
    {
        // Page$2 is the GridView pager argument for the second page.
        string strHtml = Text(PostBack(Open("C001", "false", "0"), "__EVENTTARGET", "grdConnectionLog", "__EVENTARGUMENT", "Page$2"));
        Assert.Contains("<td>10.0.0.11</td>", strHtml);
        Assert.DoesNotContain("<td>10.0.0.1</td>", strHtml);
    }

    [Fact]
    public void ExcelSendsTheWholeList()
    {
        // An image button posts its click point as name.x and name.y.
        HttpResponseMessage response = PostBack(Open("C001", "false", "0"), "imgExcel.x", "1", "imgExcel.y", "1");
        string strHtml = Text(response);
        Assert.Equal("attachment; filename=UserConnectionLog_" + DateTime.Now.ToString("ddMMMyyyy") + ".xls", response.Content.Headers.ContentDisposition.ToString());
        Assert.Contains("<td>10.0.0.1</td>", strHtml);
        Assert.Contains("<td>10.0.0.15</td>", strHtml);
        // The export holds only the grid, with no form around it.
        Assert.DoesNotContain("<form", strHtml);
    }

    [Fact]
    public void AdminLooksUpAClient()
    {
        string strHtml = Open("A001", "true", "1");
        Assert.Contains("<td>10.0.2.1</td>", Text(PostBack(strHtml, "ClientIdSearchUC$ddlGroupId", "G2", "ClientIdSearchUC$txtClientId", "C002", "btnSubmit", "Submit")));
        // Group G1 with no client id is rejected with the message shown.
        Assert.Contains("The client id is not valid.", Text(PostBack(strHtml, "ClientIdSearchUC$ddlGroupId", "G1", "btnSubmit", "Submit")));
    }

    [Fact]
    public void DateNotInDdMmYyyyLeavesThePageUp()
    {
        Assert.Contains("id=\"btnSubmit\"", Text(PostBack(Open("C001", "false", "0"), "txtFromDate", "2026/01/01", "btnSubmit", "Submit")));
    }
}
