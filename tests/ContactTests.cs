/*
 * Runs end-to-end checks against the running site over HTTP. Each test makes its own visitor
 * client, fetches or posts pages, and inspects the returned HTML or the files added to the mail
 * directory. Mail checks snapshot that directory first and take the difference afterwards.
 */
using Xunit;

// Talks HTTP to the site that ./start.sh started; each client is one visitor with its own session.
public class ContactTests
{
    /// <summary>
    /// Redirects are not followed, so a test can assert the 302 and its Location. Each call makes a
    /// new client with its own cookies, and so its own session.
    /// </summary>
    static HttpClient Visitor() =>
        new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new("http://127.0.0.1:8080/") };

    // The Maildir that the SMTP stand-in writes to, at the repository's root.
    static string[] Mails() => Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "../../../../mail/new"));

    /// <summary>
    /// LastName holds a double quote and Message an ampersand, so the mail check can confirm both
    /// arrive HTML-encoded.
    /// </summary>
    static FormUrlEncodedContent Form(string firstName, string email) => new(new Dictionary<string, string>
    {
        ["FirstName"] = firstName, ["LastName"] = "O\"Neil", ["Email"] = email, ["Phone"] = "555 0100",
        ["RequestType"] = "Question", ["Subject"] = "Solar", ["Message"] = "Tom & Jerry",
    });

    [Fact]
    public async Task PageShowsTheForm()
    {
        var page = await Visitor().GetStringAsync("");
        Assert.Contains("action=\"/Contact/ContactNewsletter\"", page);
        Assert.Contains("name=\"FirstName\"", page);
    }

    [Fact]
    public async Task ChangeValueForViewThanksOnTheNextViewOnly()
    {
        var visitor = Visitor();
        await visitor.GetAsync("Contact/ChangeValueForView");
        Assert.Contains("Thank you", await visitor.GetStringAsync(""));
        // A second fetch without the thanks shows the message is consumed after one view.
        Assert.DoesNotContain("Thank you", await visitor.GetStringAsync(""));
    }

    [Fact]
    public async Task ValidPostSendsTheEncodedFieldsAndThanks()
    {
        var before = Mails();
        var visitor = Visitor();
        var answer = await visitor.PostAsync("Contact/ContactNewsletter", Form("Ann", "ann@example.com"));
        Assert.Equal(System.Net.HttpStatusCode.Redirect, answer.StatusCode);
        // RedirectToAction("Index") on Contact matches the route defaults, so the generated URL is
        // the site root.
        Assert.Equal("/", answer.Headers.Location!.OriginalString);
        // Assert.Single fails if zero or several mail files appeared since the snapshot.
        var mail = File.ReadAllText(Assert.Single(Mails().Except(before)));
        Assert.Contains("To: contact@localhost", mail);
        Assert.Contains("Subject: New Contact", mail);
        Assert.Contains("O&quot;Neil", mail);
        Assert.Contains("Tom &amp; Jerry", mail);
        Assert.Contains("Thank you", await visitor.GetStringAsync(""));
    }

    [Fact]
    public async Task InvalidPostShowsThePostedValuesAndMessagesAndSendsNothing()
    {
        var before = Mails();
        var page = await (await Visitor().PostAsync("Contact/ContactNewsletter", Form("", "bad"))).Content.ReadAsStringAsync();
        Assert.Contains("Please enter your name", page);
        Assert.Contains("Email does not exsist", page);
        Assert.Contains("value=\"bad\"", page);
        // Any added mail file makes the two lists differ.
        Assert.Equal(before, Mails());
    }
}
