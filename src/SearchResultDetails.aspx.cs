/*
 * Shows one job's details. The JobID query value is read as an integer, the matching JobDetails
 * row is selected into a DataSet, and that table is bound to dvJobDetails. Any failure, such as a
 * JobID that is not a number, puts the exception's message in lblMsg instead of showing details.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NORROZA;

public partial class SearchResultDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string connectionString = GlobalConnection.common();
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(connectionString);
        try
        {
            con.Open();
            string selectSQL;
            // Convert.ToInt32 throws on text such as "abc" before any query runs, and a missing
            // JobID converts to 0.
            selectSQL = "select JobID,JobProf,JobSkill,JobExp,JobLoc,LastDateOfApply from JobDetails where JobID=" + Convert.ToInt32(Request.QueryString["JobID"]);
            System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(selectSQL, con);
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            da.SelectCommand = com;
            DataSet ds = new DataSet();
            da.Fill(ds, "JobDetails");
            dvJobDetails.DataSource = ds.Tables["JobDetails"];
            dvJobDetails.DataBind();
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            lblMsg.Visible = true;
        }
        finally
        {
            // This runs on success and on failure, so the connection is closed either way.
            con.Close();
        }
    }
}
