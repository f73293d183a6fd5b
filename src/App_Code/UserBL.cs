/*
 * Queries connection logs and client groups over ODBC with the caller's connection string. Each
 * public method passes SQL with ? markers to Select, which binds the values in order and fills a
 * new DataSet.
 */
using System.Data.Odbc;
using FT.GenericBL;

namespace FT.UserBL
{
    public class AdminUser
    {
        /// <summary>
        /// The client's connections in the group from fromdate to todate (yyyy-MM-dd, both days whole), in time order.
        /// </summary>
        public static GenericResponse GetConnectionLogInfo(string clientid, string groupid, string partyid, string shcode, string fromdate, string todate, string webadmin, string filtertype)
        {
            // Adding a day to todate and comparing with < keeps every time on todate and none from
            // the day after.
            return Select("SELECT ClientId \"ClientId\", GroupId \"GroupId\", IPAddress \"IPAddress\", Status \"Status\", LogTime \"LogTime\""
                + " FROM ConnectionLog WHERE ClientId = ? AND GroupId = ? AND LogTime >= CAST(? AS date) AND LogTime < CAST(? AS date) + 1 ORDER BY LogTime",
                webadmin, clientid, groupid, fromdate, todate);
        }

        public static GenericResponse GetGroupIds(string webadmin)
        {
            return Select("SELECT DISTINCT GroupId FROM ClientMaster ORDER BY GroupId", webadmin);
        }

        public static bool IsClientInGroup(string clientid, string groupid, string webadmin)
        {
            // True when at least one row matches; an empty result gives false.
            return Select("SELECT ClientId FROM ClientMaster WHERE ClientId = ? AND GroupId = ?", webadmin, clientid, groupid)
                .ResponseDataset.Tables[0].Rows.Count > 0;
        }

        private static GenericResponse Select(string strSql, string webadmin, params string[] values)
        {
            GenericResponse response = new GenericResponse();
            OdbcDataAdapter adapter = new OdbcDataAdapter(strSql, webadmin);
            foreach (string strValue in values)
            {
                // ODBC binds ? markers by position, so the values must follow the markers' order
                // in strSql.
                adapter.SelectCommand.Parameters.AddWithValue("", strValue);
            }
            // Fill opens and closes the connection itself and puts the rows in Tables[0].
            adapter.Fill(response.ResponseDataset);
            return response;
        }
    }
}
