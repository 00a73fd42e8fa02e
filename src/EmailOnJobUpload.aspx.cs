/*
 * Lists job postings six at a time and lets users narrow them by profession, skill, experience and
 * country. On the first request Page_Load fills the profession and country drop-downs and binds
 * the first page. DataDisplay reloads every job row on each call, keeps the full set in ViewState
 * and binds only the slice that starts at startRecord. Next and Previous move startRecord by six
 * before calling DataDisplay. The search handler filters the ViewState copy instead of the
 * database and hides paging until Show All rebinds the saved page.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NORROZA;

public partial class EmailOnJobUpload : System.Web.UI.Page
{
    /// <summary>
    /// Offset of the first row on the current page, kept in ViewState so it survives postbacks and
    /// read as 0 before it is set; only the paging handlers change it, in steps of 6.
    /// </summary>
    int startRecord { get { return (int)(ViewState["startRecord"] ?? 0); } set { ViewState["startRecord"] = value; } }
    /// <summary>
    /// Total number of job rows from the latest DataDisplay call, used by the paging handlers to
    /// decide whether another page exists.
    /// </summary>
    int count { get { return (int)(ViewState["count"] ?? 0); } set { ViewState["count"] = value; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        drCat.Attributes.Add("OnClick", "JavaScript:return SelectKeySkill();");
        ImageButton1.Attributes.Add("OnClick", "JavaScript:return searchome()");
        if (!IsPostBack)
        {

            // First load only: paging starts on the first page, so Previous is hidden, while Next
            // is shown even when there are six or fewer jobs.
            startRecord = 0;
            btnPrevious.Visible = false;
            btnNext.Visible = true;
            
            FnProfessionShow();

            Country();

            DataDisplay();
        }
        // Runs on every request. btnShowAll is hidden here, so it appears only in the response to
        // a search, whose click handler runs after Page_Load and shows it again.
        DropDownList1.Enabled = false;
        btnShowAll.Visible = false;
    }

    protected void CompanyJobDetails(object source, DataListCommandEventArgs e)
    {

        // The job ID comes from a label in the clicked DataList item and is passed to the details
        // page through both Session and the query string.
        Label lbl = (Label)e.Item.FindControl("lblJobID");

        Session["jobid"] = lbl.Text;

        Response.Redirect("SearchResultDetails.aspx?JobID=" + lbl.Text);

    }

    private void Country()
    {
        string connectionString = GlobalConnection.common();
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(connectionString);
        try
        {
            con.Open();
            string selectSQL6;
            selectSQL6 = "select Country from tblCountry";
            System.Data.SqlClient.SqlCommand com6 = new System.Data.SqlClient.SqlCommand(selectSQL6, con);
            System.Data.SqlClient.SqlDataAdapter da6 = new System.Data.SqlClient.SqlDataAdapter();
            da6.SelectCommand = com6;
            DataSet ds6 = new DataSet();
            da6.Fill(ds6, "tblCountry");
            DropDownList3.DataSource = ds6;
            DropDownList3.DataBind();
            // The placeholder sits at index 0, which ImageButton1_Click treats as meaning no
            // country condition.
            DropDownList3.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select Country", "0"));
        }
        catch (Exception ex)
        {
            // Errors are shown in lblMsg, and the finally block closes the connection whether or
            // not the query succeeds.
            lblMsg.Text = ex.Message;  
        }
        finally
        {
            con.Close();
        }
    }
    private void DataDisplay()
    {

        string connectionString = GlobalConnection.common();
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(connectionString);
        try
        {
            con.Open();
            string selectSQL2;
            selectSQL2 = "";
            selectSQL2 += "select JobID,JobProf,JobSkill,JobExp,JobLoc,LastDateOfApply from JobDetails";

            System.Data.SqlClient.SqlCommand com2 = new System.Data.SqlClient.SqlCommand(selectSQL2, con);
            System.Data.SqlClient.SqlDataAdapter da2 = new System.Data.SqlClient.SqlDataAdapter();
            da2.SelectCommand = com2;
            DataSet ds2 = new DataSet();
            // The first Fill loads every job into "AllJobs", which becomes Tables[0]. The second
            // Fill adds up to six rows, starting at startRecord, to "JobDetails" for display. For
            // example, with 14 jobs and startRecord 12, AllJobs holds 14 rows and JobDetails holds
            // rows 12 and 13.
            da2.Fill(ds2, "AllJobs");
            ViewState["DS"] = ds2;
            da2.Fill(ds2, startRecord, 6, "JobDetails");
            count = ds2.Tables["AllJobs"].Rows.Count;
            DataList1.DataSource = ds2.Tables["JobDetails"];
            DataList1.DataBind();
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            lblMsg.Visible = true;
        }
        finally
        {
            con.Close();
        }
    }

    protected void btnNext_Click(object sender, EventArgs e)
    {
        btnNext.Visible = true;
        btnPrevious.Visible = true;
        // With count 14, the first click gives 6, and 12 < 14 keeps Next visible; the second click
        // gives 12, and 18 >= 14 hides Next because rows 12–13 form the last page.
        startRecord = startRecord + 6;

        if (startRecord + 6 >= count)
        {
            btnNext.Visible = false;
        }
        
        DataDisplay();
    }
    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        btnNext.Visible = true;
        btnPrevious.Visible = true;
        startRecord = startRecord - 6;

        // Next is always shown here because stepping back leaves a later page to return to.
        if (startRecord == 0)
        {
            btnPrevious.Visible = false;

        }

        DataDisplay();
    }
    private void FnProfessionShow()
    {
        string connectionString = GlobalConnection.common();
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(connectionString);

        try
        {
            con.Open();

            SqlCommand sqlcom = new SqlCommand("SELECT Distinct Profession AS A FROM  JobCategory", con);
            sqlcom.ExecuteNonQuery();

            DataSet dscr = new DataSet();
            SqlDataAdapter sqlad = new SqlDataAdapter();

            sqlad.SelectCommand = sqlcom;
            sqlad.Fill(dscr);

            int countrows = dscr.Tables[0].Rows.Count;

            drCat.DataSource = dscr;
            drCat.DataBind();
            drCat.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select Profession", "Select"));
            // The placeholder moves the bound rows down by one, so index countrows+1 is just past
            // the last profession; with 5 professions, "Other" lands at index 6, the end of the
            // list.
            drCat.Items.Insert(countrows+1, new System.Web.UI.WebControls.ListItem("Other", "Other"));

        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
        }
        finally
        {
            con.Close();
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        
        // Filters the complete job list saved by the last DataDisplay call, so the results are not
        // limited to the page being shown.
        DataSet ds2 = (DataSet)ViewState["DS"];
        DataView dv2 = ds2.Tables[0].DefaultView;

        // Only this profession adds a skill condition, which matches JobSkill against
        // DropDownList1's text followed by a comma. Index 0 on drExperience or DropDownList3 drops
        // that field's condition, which gives four cases in each branch.
        if(drCat.SelectedIndex!=0 && drCat.SelectedItem.Text=="IT - Software / Telecommunication")
        {
            if(drExperience.SelectedIndex!=0 && DropDownList3.SelectedIndex!=0)
            {
                // Single quotes in the country are doubled so they cannot end the RowFilter string
                // literal early.
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text + "' and JobSkill='" + DropDownList1.SelectedItem.Text + ",' and JobExp='" + drExperience.SelectedItem.Text + "' AND JobLoc='" + DropDownList3.SelectedItem.Text.Replace("'", "''") + "'";                
            }
            else if (drExperience.SelectedIndex!=0 && DropDownList3.SelectedIndex==0)
            {
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text + "' and JobSkill='" + DropDownList1.SelectedItem.Text + ",' and JobExp='" + drExperience.SelectedItem.Text + "'";     
            }
            else if (drExperience.SelectedIndex==0 && DropDownList3.SelectedIndex!=0)
            {
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text + "' and JobSkill='" + DropDownList1.SelectedItem.Text + ",' and JobLoc='" + DropDownList3.SelectedItem.Text.Replace("'", "''") + "'"; 
            }  
            else
            {
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text + "' and JobSkill='" + DropDownList1.SelectedItem.Text + ",'";
            }
        }
        else
        {
            if (drExperience.SelectedIndex != 0 && DropDownList3.SelectedIndex != 0)
            {
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text.Replace("'", "''") + "' and JobExp='" + drExperience.SelectedItem.Text + "' AND JobLoc='" + DropDownList3.SelectedItem.Text.Replace("'", "''") + "'"; 
            }
            else if (drExperience.SelectedIndex != 0 && DropDownList3.SelectedIndex == 0)
            {
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text.Replace("'", "''") + "' and JobExp='" + drExperience.SelectedItem.Text + "'";     
            }
            else if (drExperience.SelectedIndex == 0 && DropDownList3.SelectedIndex != 0)
            {
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text.Replace("'", "''") + "' and JobLoc='" + DropDownList3.SelectedItem.Text.Replace("'", "''") + "'"; 
            }  
            else
            {
                dv2.RowFilter = "JobProf ='" + drCat.SelectedItem.Text.Replace("'", "''") + "'";
            }
        }
        // The whole filtered view is bound at once, so the paging buttons are hidden.
        DataList1.DataSource = dv2;
        DataList1.DataBind();

        btnShowAll.Visible = true;

        btnNext.Visible = false;
        btnPrevious.Visible = false;
    }

    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        // Restores the paging buttons from the saved startRecord and count, then queries the
        // database again for the page that was showing before the search.
        btnPrevious.Visible = startRecord != 0;
        btnNext.Visible = startRecord + 6 < count;
        DataDisplay();
    }
}
