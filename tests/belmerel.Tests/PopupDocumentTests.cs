/*
 * Tests creating, editing and deleting popups and documents, and the checks each form applies.
 * Helpers create an entry and read its numeric id from the list page by matching the first Edit
 * link after the entry's subject or code cell. Subjects and codes carry ten hex digits of a fresh
 * GUID, so entries from different tests stay apart in the shared database.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace belmerel.Tests;

[Collection("site")]
public class PopupDocumentTests(BelmerelFactory factory)
{
    private static string Unique() => Guid.NewGuid().ToString("N")[..10];

    private static async Task<string> CreatePopupAsync(HttpClient client, string subject)
    {
        // Creates an active popup over a fixed one-month window and expects a redirect to the
        // popup list.
        var response = await client.PostFormAsync("/Page/Popup/Create", ("Subject", subject), ("Order", "1"), ("IsActive", "true"),
            ("StartAt", "2026-01-01T00:00"), ("EndAt", "2026-01-31T00:00"));
        Assert.Equal("/Page/Popup", response.Headers.Location.OriginalString);
        // Popup edit links put the id before /Edit. Document links, below, put it after /Edit/.
        return Regex.Match(await client.GetTextAsync("/Page/Popup"), $@"<td>{subject}</td>[\s\S]*?/Page/Popup/(\d+)/Edit").Groups[1].Value;
    }

    private static async Task<string> CreateDocumentAsync(HttpClient client, string code)
    {
        var response = await client.PostFormAsync("/Page/Document/Create", ("Code", code), ("Subject", "문서 " + code), ("Content", "<p>내용</p>"), ("IsActive", "true"));
        Assert.Equal("/Page/Document", response.Headers.Location.OriginalString);
        // The document list shows each code after a fixed path prefix, so the match anchors on
        // that cell.
        return Regex.Match(await client.GetTextAsync("/Page/Document"), $@"<td>belmerel/{code}</td>[\s\S]*?/Page/Document/Edit/(\d+)").Groups[1].Value;
    }

    [Fact]
    public async Task PopupIsCreatedUpdatedAndDeleted()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var subject = "팝업" + Unique();
        var id = await CreatePopupAsync(client, subject);
        // The list shows the window as dotted dates with seconds, converted from the
        // datetime-local input format that was posted.
        Assert.Contains("2026.01.01 00:00:00 ~ 2026.01.31 00:00:00", await client.GetTextAsync("/Page/Popup"));

        // The update turns IsActive off and adds a link, and the redirect goes to the popup's edit
        // page.
        var response = await client.PostFormAsync("/Page/Popup/Update", ("ID", id), ("Subject", subject + "수정"), ("Order", "3"), ("IsActive", "false"), ("Link", "https://example.com"));
        Assert.Equal($"/Page/Popup/{id}/Edit", response.Headers.Location.OriginalString);
        var edit = await client.GetTextAsync($"/Page/Popup/{id}/Edit");
        Assert.Contains($"value=\"{subject}수정\"", edit);
        Assert.Contains("value=\"https://example.com\"", edit);

        Assert.Equal(HttpStatusCode.MethodNotAllowed, (await client.GetAsync($"/Page/Popup/Delete/{id}")).StatusCode);
        // Delete refuses GET with 405 and a bare form post with 400, so only a post made through
        // the list page's form succeeds.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostFormAsync($"/Page/Popup/Delete/{id}")).StatusCode);
        await client.PostPageFormAsync("/Page/Popup", new(), $"/Page/Popup/Delete/{id}");
        Assert.DoesNotContain(subject, await client.GetTextAsync("/Page/Popup"));
    }

    [Fact]
    public async Task PopupEndingBeforeItStartsIsRefused()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var subject = "팝업" + Unique();

        // The end is before the start, so the create is refused, the form returns with the entered
        // subject, and nothing is stored.
        var response = await client.PostFormAsync("/Page/Popup/Create", ("Subject", subject), ("Order", "1"),
            ("StartAt", "2026-02-01T00:00"), ("EndAt", "2026-01-01T00:00"));

        var page = WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
        Assert.Contains("사용 기간을 확인해주세요.", page);
        Assert.Contains($"value=\"{subject}\"", page);
        Assert.DoesNotContain(subject, await client.GetTextAsync("/Page/Popup"));
    }

    [Fact]
    public async Task PopupsAreDeletedInBulk()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var (first, second, kept) = ("팝업" + Unique(), "팝업" + Unique(), "팝업" + Unique());
        var ids = new[] { await CreatePopupAsync(client, first), await CreatePopupAsync(client, second) };
        await CreatePopupAsync(client, kept);

        // Two of the three popups are deleted in one post by repeating ids, and the third must
        // remain.
        await client.PostFormAsync("/Page/Popup/Delete", ("ids", ids[0]), ("ids", ids[1]));

        var list = await client.GetTextAsync("/Page/Popup");
        Assert.DoesNotContain(first, list);
        Assert.DoesNotContain(second, list);
        Assert.Contains(kept, list);
    }

    [Fact]
    public async Task DocumentIsCreatedUpdatedAndDeleted()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var code = "doc" + Unique();
        var id = await CreateDocumentAsync(client, code);

        // Both code and subject change. The redirect goes to the edit page, which shows the
        // success message.
        var response = await client.PostFormAsync("/Page/Document/Update", ("ID", id), ("Code", code + "v2"), ("Subject", "바뀐 문서"), ("IsActive", "true"));
        Assert.Equal($"/Page/Document/Edit/{id}", response.Headers.Location.OriginalString);
        var edit = await client.GetTextAsync($"/Page/Document/Edit/{id}");
        Assert.Contains("문서가 정상적으로 수정되었습니다.", edit);
        Assert.Contains("value=\"바뀐 문서\"", edit);
        Assert.Contains($"<td>belmerel/{code}v2</td>", await client.GetTextAsync("/Page/Document"));

        Assert.Equal(HttpStatusCode.MethodNotAllowed, (await client.GetAsync($"/Page/Document/Delete/{id}")).StatusCode);
        await client.PostPageFormAsync("/Page/Document", new(), $"/Page/Document/Delete/{id}");
        // The original code is a prefix of the renamed one, so its absence proves the renamed
        // document is gone too.
        Assert.DoesNotContain(code, await client.GetTextAsync("/Page/Document"));
    }

    [Fact]
    public async Task DocumentCodeMustBeNewAndOfLettersAndDigits()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var (code, other) = ("doc" + Unique(), "doc" + Unique());
        await CreateDocumentAsync(client, code);
        var otherId = await CreateDocumentAsync(client, other);

        // A create using a code that is already taken is refused.
        var created = await client.PostFormAsync("/Page/Document/Create", ("Code", code), ("Subject", "중복"));
        Assert.Contains("이미 존재하는 Code 주소입니다.", WebUtility.HtmlDecode(await created.Content.ReadAsStringAsync()));

        // Renaming the other document to the taken code is refused as well, and that document
        // keeps its own code.
        var updated = await client.PostFormAsync("/Page/Document/Update", ("ID", otherId), ("Code", code), ("Subject", "중복"));
        Assert.Contains("이미 존재하는 Code 주소입니다.", WebUtility.HtmlDecode(await updated.Content.ReadAsStringAsync()));
        Assert.Contains($"<td>belmerel/{other}</td>", await client.GetTextAsync("/Page/Document"));

        // A dash is neither a letter nor a digit, so this code fails validation and no document is
        // stored.
        var symbols = await client.PostFormAsync("/Page/Document/Create", ("Code", "about-us"), ("Subject", "기호"));
        var page = WebUtility.HtmlDecode(await symbols.Content.ReadAsStringAsync());
        Assert.Contains("유효성 검사에 실패하였습니다.", page);
        Assert.DoesNotContain("belmerel/about-us", await client.GetTextAsync("/Page/Document"));
    }
}
