using System.Configuration;
using System.Web;

namespace FT
{
    /// <summary>
    /// Base of the site's pages.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        protected string IMAGESFolder = "~/Images/";
    }

    /// <summary>
    /// The signed-in user, kept in the session by the sign-in page.
    /// </summary>
    public static class SessionManager
    {
        public static LoggedinUser GetLoggedinUser
        {
            // The cast gives null when nobody has signed in, and throws InvalidCastException if
            // the session holds another type under this key.
            get { return (LoggedinUser)HttpContext.Current.Session["LoggedinUser"]; }
        }
    }

    public class LoggedinUser
    {
        public string UserId;
        public string GroupId;
        public UserInfo UserInfo = new UserInfo();
    }

    public class UserInfo
    {
        public string WEBADMINConString
        {
            // Throws NullReferenceException when web.config has no WEBADMIN connection string.
            get { return ConfigurationManager.ConnectionStrings["WEBADMIN"].ConnectionString; }
        }
    }
}
