/*
 * Renders one news article plus a list of recent headlines. On the first request only, setShow
 * builds the article HTML from the id in the query string and writes it into NewsContent. newsBind
 * then fills RPT_news with the five newest items for type 00001, with titles cut to 30. On
 * postback only path is refreshed and neither query runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Microsoft.news
{
    public partial class newsdetail : System.Web.UI.Page
    {
        private EntityBusiness.dataAccess sda = new EntityBusiness.dataAccess();
        private EntityBusiness.Public.CommonFunction comF = new EntityBusiness.Public.CommonFunction();

        /// <summary>
        /// path holds the value of returnHttpLink and is reassigned on every request, including
        /// postbacks; it is public so the page markup can read it.
        /// </summary>
        public string path = "", imgHtml1;

        protected void Page_Load(object sender, EventArgs e)
        {
            path = comF.returnHttpLink();

            if (!this.IsPostBack)
            {

                // Without an id parameter the article area is left untouched and only the headline
                // list is bound.
                if (Request["id"] != null)
                {
                    setShow(Request["id"].ToString().Trim());
                }

                newsBind(RPT_news,"00001",5,30);
            }
        }

        /// <summary>
        /// 新闻列表显示
        /// </summary>
        public void newsBind(Repeater rpt,string type,int itemCount,int length)
        {
            // The GetTypeID result is cut before its last comma to form the IN list: "x,y,"
            // becomes "x,y". A result with no comma makes LastIndexOf return -1, and Substring
            // then throws.
            string menuID = comF.GetTypeID(type).Substring(0, comF.GetTypeID(type).LastIndexOf(","));
            // Title2 keeps the full title while Title is shortened below. Convert style 120 cut to
            // 10 characters yields a yyyy-mm-dd date string.
            string sql = "select top " + itemCount.ToString() + " Title,Title as Title2,ID,News,path,convert(varchar(10),time,120) as time from New where Type in (" + menuID.Trim()
                + ") order by time DESC";
            DataTable dt = sda.getTable1(sql);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // Double quotes become &quot; before Cutstr runs, so each entity counts toward
                    // the length limit.
                    dt.Rows[i]["Title"] = comF.Cutstr(dt.Rows[i]["Title"].ToString().Trim().Replace("\"", "&quot;"), length);

                }
            }
            // Binding runs even for an empty table, so the repeater then renders no items.
            rpt.DataSource = dt;
            rpt.DataBind();



        }

        //设置内容
        private void setShow(string id)
        {
            string strShow = "";
            // Only rows of type 00001 match. The id is read from the request with single quotes
            // doubled so it stays inside the string literal.
            string sql = "select ID,title,News,type from New where  type='00001'and id='" + Request["id"].ToString().Replace("'", "''") + "' ";
            DataTable dt = sda.getTable1(sql);
            if (dt.Rows.Count > 0)
            {
                // The browser title is the trimmed article title, and the same title opens the
                // markup.
                this.Title = dt.Rows[0]["title"].ToString().Trim();
                strShow = strShow + "<div id=\"newsTitle\" class='newsTitle'>" + dt.Rows[0]["title"].ToString() + "</div>";

                // Images are linked to the article through pid, which holds the article's ID.
                string sqlImg = "select imgPath from dbo.New_Images where pid ='" + dt.Rows[0]["ID"].ToString().Trim() + "'";
                DataTable dtImg = sda.getTable1(sqlImg);
                string imgHtml = "";
                if (dtImg.Rows.Count > 0)
                {
                    for (int i = 0; i < dtImg.Rows.Count; i++)
                    {
                        // The extension runs from the last dot and the switch lowercases it, so
                        // "a/b.JPG" gives ".jpg". A path without a dot gives "" and falls to
                        // default.
                        int index = dtImg.Rows[i]["imgPath"].ToString().Trim().LastIndexOf('.');
                        string allPath = dtImg.Rows[i]["imgPath"].ToString().Trim();
                        string extension = index < 0 ? "" : allPath.Substring(index);
                        switch (extension.ToLower())
                        {
                            case ".jpg":

                                // The onload handler caps the width at 640 and keeps the aspect
                                // ratio. A 1280×960 image gets height 960*640/1280 = 480 and then
                                // width 640. Height is scaled first because it needs the old
                                // width.
                                imgHtml = imgHtml + "<img src=/uploadFile/" + dtImg.Rows[i]["imgPath"].ToString().Trim() + " onload=\"if(this.width>640){this.height*=640/this.width;this.width=640;}\"><br><br>";
                                // Setting i to the row count ends the loop after this pass, so at
                                // most one image is shown: the first row with a listed extension.
                                i = dtImg.Rows.Count;
                                break;
                            case ".gif":
                                 
                                imgHtml = imgHtml + "<img src=/uploadFile/" + dtImg.Rows[i]["imgPath"].ToString().Trim() + " onload=\"if(this.width>640){this.height*=640/this.width;this.width=640;}\"><br><br>";
                                i = dtImg.Rows.Count;
                                break;
                            case ".bmp":
                                imgHtml = imgHtml + "<img src=/uploadFile/" + dtImg.Rows[i]["imgPath"].ToString().Trim() + " onload=\"if(this.width>640){this.height*=640/this.width;this.width=640;}\"><br><br>";
                                i = dtImg.Rows.Count;
                                break;
                            case ".jpeg":
                                imgHtml = imgHtml + "<img src=/uploadFile/" + dtImg.Rows[i]["imgPath"].ToString().Trim() + " onload=\"if(this.width>640){this.height*=640/this.width;this.width=640;}\"><br><br>";
                                i = dtImg.Rows.Count;
                                break;
                            case ".jpeg2000":
                                imgHtml = imgHtml + "<img src=/uploadFile/" + dtImg.Rows[i]["imgPath"].ToString().Trim() + " onload=\"if(this.width>640){this.height*=640/this.width;this.width=640;}\"><br><br>";
                                i = dtImg.Rows.Count;
                                break;
                            case ".tiff":
                                imgHtml = imgHtml + "<img src=/uploadFile/" + dtImg.Rows[i]["imgPath"].ToString().Trim() + " onload=\"if(this.width>640){this.height*=640/this.width;this.width=640;}\"><br><br>";
                                i = dtImg.Rows.Count;
                                break;
                            case ".psd":
                                imgHtml = imgHtml + "<img src=/uploadFile/" + dtImg.Rows[i]["imgPath"].ToString().Trim() + " onload=\"if(this.width>640){this.height*=640/this.width;this.width=640;}\"><br><br>";
                                i = dtImg.Rows.Count;
                                break;
                            // An unlisted extension adds nothing, and the loop moves on to the
                            // next image row.
                            default:
                                extension = "";
                                break;
                        }
                    }
                    // The image wrapper is written only when some image matched.
                    if (imgHtml != "")
                    {
                        strShow = strShow + "<div class='newsImg'>" + imgHtml + "</div>";
                    }
                }
                // The News column is inserted as raw HTML, and its outer div stays open until the
                // closing tag below.
                strShow = strShow + "<div id=\"newsContent\" class='newsContent'><div style='font-size:12px;font-type:宋体'>" + dt.Rows[0]["News"].ToString() + "</div>";
                strShow += "<div class=\"kong\"></div>";
            }
            // This closes the newsContent div. When no article matches, it is the only markup
            // written.
            strShow += "</div>";
            NewsContent.InnerHtml = strShow;
        }
    }
}
