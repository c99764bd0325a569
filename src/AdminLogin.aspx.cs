/*
 * Checks the admin ID and password typed on the page against the JobAdmin table with a
 * parameterized query that fills a DataSet. If at least one row matches, it stores the ID in
 * session and redirects to ViewClgDetails.aspx. Otherwise it shows an error in lbl_msg, and a
 * database exception's message is shown in the same label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class AdminLogin : System.Web.UI.Page
{
    protected void btn_login_Click(object sender, EventArgs e)
    {
        //---------------function to check the administrator's ID and password----------------------------
        string strCon = WRLJOB.GlobalConnection.common();
        SqlConnection con = new SqlConnection(strCon);
        string sql = "";
        int count = 0;
        try
        {
            sql = "select AdminID from JobAdmin where AdminID=@AdminID and AdminPwd=@AdminPwd";
            SqlCommand cmd = new SqlCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@AdminID", txt_id.Text);
            cmd.Parameters.AddWithValue("@AdminPwd", txt_pwd.Text);
            SqlDataAdapter da = new SqlDataAdapter();
            DataSet ds = new DataSet();
            da.SelectCommand = cmd;
            da.Fill(ds);
            count = ds.Tables[0].Rows.Count;
        }
        catch (Exception ex)
        {
            lbl_msg.Visible = true;
            lbl_msg.Text = ex.Message;
            // Leaving here keeps count at 0 from replacing the exception message with the
            // wrong-password text.
            return;
        }

        if (count > 0)
        {
            Session["Admininstrator"] = txt_id.Text;
            Response.Redirect("ViewClgDetails.aspx");
        }
        else
        {
            lbl_msg.Visible = true;
            lbl_msg.Text = "&nbsp;Wrong Admin ID Or Password&nbsp;";
        }
    }
}
