/*
 * Lists colleges in JobClgReg whose ClgActiveStatus is 1 in a paged FormView, for a signed-in
 * administrator only, and lets the administrator activate the college on screen by setting its
 * status to 0. Page_Load checks the session and binds the list on the first request. The paging
 * handler sets the new index and rebinds. Activate handles the FormView commands: it updates the
 * row named by the lbl_ID label inside a transaction, or opens the college's website in a new
 * window.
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
using System.Data.SqlClient;

public partial class ViewClgDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Turning off caching and browser history means the back button fetches the page again
        // rather than showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.Cache.SetAllowResponseInBrowserHistory(false);

        // Any non-null value under this session key counts as a signed-in administrator.
        if (Session["Admininstrator"] != null)
        {
            // Postbacks keep the bound record in view state, so rebinding here is skipped and
            // paging and command handlers work on what the user saw.
            if (!IsPostBack)
            {
                showClgDetails();
            }
        }
        else
        {
            Response.Redirect("AdminLogin.aspx");
        }
    }

    private void showClgDetails()
    {
        //---------------function to view colleges waiting for activation----------------------------
        string strCon = WRLJOB.GlobalConnection.common();
        SqlConnection con = new SqlConnection(strCon);
        string sql = "";
        try
        {
            // Status 1 marks a college awaiting activation. Activate sets it to 0, which removes
            // the college from this list.
            sql = "select * from JobClgReg where ClgActiveStatus=1";
            SqlCommand cmd = new SqlCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            SqlDataAdapter da = new SqlDataAdapter();
            DataSet ds = new DataSet();
            da.SelectCommand = cmd;
            da.Fill(ds);

            // With no matching rows, the FormView is not bound and only the message shows.
            if (ds.Tables[0].Rows.Count > 0)
            {
                FormView_show_details.DataSource = ds;
                FormView_show_details.DataBind();
            }
            else
            {
                lbl_msg.Visible = true;
                lbl_msg.Text = "&nbsp;Not College Found For Activation&nbsp;";
            }
        }
        catch (Exception ex)
        {
            lbl_msg.Visible = true;
            lbl_msg.Text = ex.Message;
        }
      
    }

    protected void FormView_show_details_PageIndexChanging(object sender, FormViewPageEventArgs e)
    {
        // A FormView fed a DataSet only shows the new page after DataBind, so the query runs
        // again. The label is hidden afterwards to clear any earlier message.
        if (e.NewPageIndex > -1)
        {
            FormView_show_details.PageIndex = e.NewPageIndex;
            showClgDetails();
            lbl_msg.Visible = false;
        }
    }

    protected void Activate(object sender, FormViewCommandEventArgs e)
    {
        //-----Client connection string----------
        string strCon = WRLJOB.GlobalConnection.common();
        SqlConnection con = new SqlConnection(strCon);


        //--------------Function to activate college----------
        if (e.CommandName == "activate")
        {
            SqlTransaction sqlTransaction = null;
            SqlCommand cmd = null;
            string sql = "";
            try
            {
                con.Open();
                sqlTransaction = con.BeginTransaction();
                sql = "Update JobClgReg set ClgActiveStatus=0 where ClgID=@ClgID";
                cmd = new SqlCommand(sql, con);
                // The ID comes from the record currently shown. It is HTML-decoded because the
                // label text is stored encoded.
                cmd.Parameters.AddWithValue("@ClgID", HttpUtility.HtmlDecode(((Label)FormView_show_details.FindControl("lbl_ID")).Text));
                cmd.Transaction = sqlTransaction;
                cmd.CommandType = CommandType.Text;
                int status = cmd.ExecuteNonQuery();
                // The commit happens only when exactly one row changed. If the ID matched no row,
                // the status is 0 and the transaction is rolled back.
                if (status == 1)
                {
                    sqlTransaction.Commit();
                    lbl_msg.Visible = true;
                    lbl_msg.Text = "&nbsp;This College Is Activated Successfully Now You Can See This Job In College List&nbsp;";
                }
                else
                {
                    sqlTransaction.Rollback();
                    lbl_msg.Visible = true;
                    lbl_msg.Text = "&nbsp;There Are Some Error In Activation&nbsp;";
                }

            }
            catch (Exception e1)
            {
                lbl_msg.Visible = true;
                lbl_msg.Text = e1.Message;
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
        }
        else if (e.CommandName == "clgWebSite")
        {
            string webLink = HttpUtility.HtmlDecode(((LinkButton)FormView_show_details.FindControl("lnk_website")).Text);
            // The "//" prefix makes a protocol-relative URL. JavaScript-encoding keeps quotes in
            // the link from ending the script string.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Open", "window.open('//" + HttpUtility.JavaScriptStringEncode(webLink) + "')", true);
        }
    }

}
