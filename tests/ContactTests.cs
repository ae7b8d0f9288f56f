using Xunit;

// Talks HTTP to the site that ./start.sh started; each client is one visitor with its own session.
public class ContactTests
{
    static HttpClient Visitor() =>
        new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new("http://127.0.0.1:8080/") };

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
        Assert.DoesNotContain("Thank you", await visitor.GetStringAsync(""));
    }
}
