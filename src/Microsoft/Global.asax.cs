/*
 * Copies the appName and indexName settings into application state once at startup, so pages can
 * read them from Application. The other lifecycle handlers are empty.
 */
using System;
using System.Web;

namespace Microsoft
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
            // AppSettings.Get returns null for an absent key, and the Application entry is then
            // null.
            Application["appName"] = System.Configuration.ConfigurationManager.AppSettings.Get("appName");
            Application["indexName"] = System.Configuration.ConfigurationManager.AppSettings.Get("indexName");
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
