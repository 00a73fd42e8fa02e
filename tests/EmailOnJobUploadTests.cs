/*
 * Drives EmailOnJobUpload.aspx and SearchResultDetails.aspx over HTTP the way a browser does. Each
 * test instance is one user with its own cookies. The field page holds the last HTML received, and
 * PostBack builds its form from that page's hidden fields. For that reason Open, or a direct GET,
 * must come before any Click or Search. The helpers then scrape job ids, option lists and control
 * ids from page for the assertions.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

// The pages as start.sh serves them (SQL Server stand-in, fastcgi-mono-server4, nginx) on tests/jobs.sql,
// driven as a browser does.
public class EmailOnJobUploadTests
{
    /// <summary>
    /// This is both the profession value posted by searches and the option text the list is
    /// expected to show.
    /// </summary>
    const string It = "IT - Software / Telecommunication";
    /// <summary>
    /// Redirects are not followed, so a test can assert the 302 and its Location. The cookie
    /// container keeps one session across this instance's requests.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
    {
        // SITE_URL must be set, or building the Uri throws when the class is constructed.
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL")!)
    };
    string page = "";

    async Task Open()
    {
        page = await client.GetStringAsync("/EmailOnJobUpload.aspx");
    }

    // Posts the form back with its hidden fields and the given fields, as a browser does.
    async Task<HttpResponseMessage> PostBack(params (string Name, string Value)[] fields)
    {
        // The pattern expects name, id and value in that order. Values are HTML-decoded because
        // FormUrlEncodedContent encodes them again.
        Dictionary<string, string> form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        foreach (var (name, value) in fields)
            form[name] = value;
        HttpResponseMessage response = await client.PostAsync("/EmailOnJobUpload.aspx", new FormUrlEncodedContent(form));
        // Only a 200 replaces page, so after a redirect the last list page stays available for
        // later posts.
        if (response.StatusCode == HttpStatusCode.OK)
            page = await response.Content.ReadAsStringAsync();
        return response;
    }

    /// <summary>
    /// Setting __EVENTTARGET to a control's name makes the server raise that control's event, as
    /// __doPostBack does.
    /// </summary>
    Task<HttpResponseMessage> Click(string target) => PostBack(("__EVENTTARGET", target));

    /// <summary>
    /// An image button click is posted as its .x and .y coordinates; any values work.
    /// </summary>
    Task<HttpResponseMessage> Search(string profession, string skill, string experience, string location) =>
        PostBack(("drCat", profession), ("DropDownList1", skill), ("drExperience", experience), ("DropDownList3", location),
            ("ImageButton1.x", "5"), ("ImageButton1.y", "1"));

    /// <summary>
    /// Job ids come from the elements whose id contains lblJobID, in page order.
    /// </summary>
    int[] Jobs() => Regex.Matches(page, "id=\"[^\"]*lblJobID[^\"]*\"[^>]*>(\\d+)<").Select(m => int.Parse(m.Groups[1].Value)).ToArray();

    /// <summary>
    /// Singleline lets .*? span lines, and the lazy match stops at this list's own &lt;/select&gt;.
    /// </summary>
    string[] Options(string list) => Regex.Matches(Regex.Match(page, "<select name=\"" + list + "\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]*>([^<]*)</option>")
        .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();

    /// <summary>
    /// The test looks for the exact id attribute, so it is true only when the control was rendered.
    /// </summary>
    bool Shows(string id) => page.Contains("id=\"" + id + "\"");

    [Fact]
    public async Task ListShowsFirstSixJobsAndTheProfessionAndCountryLists()
    {
        await Open();
        Assert.Equal(new[] { 101, 102, 103, 104, 105, 106 }, Jobs());
        Assert.Equal(new[] { "Select Profession", "Accounts", It, "Sales", "Other" }, Options("drCat"));
        Assert.Equal(new[] { "Select Country", "India", "USA", "UK", "Cote d'Ivoire" }, Options("DropDownList3"));
        Assert.False(Shows("btnPrevious"));
        Assert.True(Shows("btnNext"));
    }

    [Fact]
    public async Task NextAndPreviousPageThroughSixAtATime()
    {
        await Open();
        await Click("btnNext");
        Assert.Equal(new[] { 107, 108, 109, 110, 111, 112 }, Jobs());
        Assert.True(Shows("btnPrevious") && Shows("btnNext"));
        // The new instance has an empty cookie container, so it is a separate session.
        await new EmailOnJobUploadTests().Open(); // another user opening the list moves no one else's page
        await Click("btnNext");
        // Jobs run from 101 to 115, so the third page of six holds only three.
        Assert.Equal(new[] { 113, 114, 115 }, Jobs());
        Assert.False(Shows("btnNext"));
        await Click("btnPrevious");
        Assert.Equal(new[] { 107, 108, 109, 110, 111, 112 }, Jobs());
        Assert.True(Shows("btnPrevious") && Shows("btnNext"));
        await Click("btnPrevious");
        Assert.Equal(new[] { 101, 102, 103, 104, 105, 106 }, Jobs());
        Assert.False(Shows("btnPrevious"));
    }

    // Experience "2" is "Above 2Yr"; location "0" and "Select Experience" are no choice; skill "11" is "C#".
    [Theory]
    [InlineData("Accounts", "0", "2", "USA", new[] { 102 })]
    [InlineData("Accounts", "0", "Fresher", "0", new[] { 101, 106 })]
    [InlineData("Sales", "0", "Select Experience", "India", new[] { 107, 113 })]
    [InlineData("Sales", "0", "Select Experience", "Cote d'Ivoire", new[] { 115 })]
    [InlineData("Sales", "0", "Select Experience", "0", new[] { 105, 107, 110, 113, 115 })]
    [InlineData(It, "11", "2", "India", new[] { 103 })]
    [InlineData(It, "11", "2", "0", new[] { 103, 114 })]
    [InlineData(It, "11", "Select Experience", "USA", new[] { 108, 114 })]
    [InlineData(It, "11", "Select Experience", "0", new[] { 103, 108, 114 })]
    public async Task SearchFiltersByProfessionSkillExperienceAndLocation(string profession, string skill, string experience, string location, int[] expected)
    {
        await Open();
        await Search(profession, skill, experience, location);
        Assert.Equal(expected, Jobs());
        Assert.True(Shows("btnShowAll"));
        Assert.False(Shows("btnNext") || Shows("btnPrevious"));
    }

    [Fact]
    public async Task ShowAllReturnsToTheFullList()
    {
        await Open();
        await Search("Sales", "0", "Fresher", "0");
        await Click("btnShowAll");
        Assert.Equal(new[] { 101, 102, 103, 104, 105, 106 }, Jobs());
        Assert.False(Shows("btnShowAll"));
        Assert.False(Shows("btnPrevious")); // no page before the first
    }

    [Fact]
    public async Task DetailsLinkRedirectsToTheJobsDetails()
    {
        await Open();
        // The third details link belongs to the third listed job, 103.
        string link = Regex.Matches(page, "__doPostBack\\(&#39;(DataList1\\$[^&]*\\$LinkButton1)&#39;").ElementAt(2).Groups[1].Value;
        HttpResponseMessage response = await Click(link);
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.EndsWith("/SearchResultDetails.aspx?JobID=103", response.Headers.Location!.ToString());
        string details = await client.GetStringAsync(response.Headers.Location);
        // Whitespace is collapsed so the pattern can match across table cells and line breaks.
        Assert.Matches("103.*" + It + ".*C#,.*Above 2Yr.*India.*2027-01-15", Regex.Replace(details, "\\s+", " "));
    }

    [Fact]
    public async Task DetailsOfAJobIdThatIsNotANumberShowTheError()
    {
        string details = await client.GetStringAsync("/SearchResultDetails.aspx?JobID=abc");
        // This is the FormatException message from Convert.ToInt32, shown in lblMsg.
        Assert.Matches("id=\"lblMsg\"[^>]*color:Red[^>]*>Input string was not in a correct format", details);
    }
}
