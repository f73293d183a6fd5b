/*
 * Shared helpers for the pages: session and web.config flags, an error log and message texts kept
 * as files under App_Data, and GenericResponse, whose DataSet the data layer fills. Every member
 * reads HttpContext.Current, so it needs a live request.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static bool IsAdminUser
        {
            // Only a boxed bool true passes; a missing key or the string "true" reads as false.
            get { return Equals(HttpContext.Current.Session["IsAdminUser"], true); }
        }

        /// <summary>
        /// Whether ErrorLog writes the stack trace (web.config).
        /// </summary>
        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            get { return ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"] == "true"; }
        }
    }

    /// <summary>
    /// Appends errors to App_Data/ErrorLog.txt.
    /// </summary>
    public static class ErrorLog
    {
        public static void WriteLog(string strPage, string strMethod, bool bStackTrace, Exception ex)
        {
            WriteLog(strPage, strMethod, bStackTrace ? ex.ToString() : ex.Message);
        }

        public static void WriteLog(string strPage, string strMethod, string strText)
        {
            // Appends one line per call, creating the file if it is absent.
            File.AppendAllText(HttpContext.Current.Server.MapPath("~/App_Data/ErrorLog.txt"),
                DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " " + strPage + " " + strMethod + ": " + strText + Environment.NewLine);
        }
    }

    /// <summary>
    /// Message texts by code, from App_Data/Messages.txt (CODE=text a line).
    /// </summary>
    public static class MsgManager
    {
        public static string GetMsgCodeValue(string strCode)
        {
            foreach (string strLine in File.ReadAllLines(HttpContext.Current.Server.MapPath("~/App_Data/Messages.txt")))
            {
                // The = in the prefix keeps code E1 off a line E10=...; the first matching line
                // wins.
                if (strLine.StartsWith(strCode + "="))
                {
                    return strLine.Substring(strCode.Length + 1);
                }
            }
            // An unknown code comes back as itself.
            return strCode;
        }
    }

    public class GenericResponse
    {
        public DataSet ResponseDataset = new DataSet();
    }
}
