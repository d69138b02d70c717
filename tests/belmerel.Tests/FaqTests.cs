/*
 * Covers the FAQ category list, which is saved as one whole form, and the FAQ items filed under
 * each category. Categories are posted as indexed request[i] rows: a row with ID 0 is new, a row
 * with a known ID is updated, and a stored category left out of the post is deleted unless it
 * still has questions. Helpers build these rows, add a category by posting every current row back
 * plus one new row, and create an item and read its id from the list page.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace belmerel.Tests;

[Collection("site")]
public class FaqTests(BelmerelFactory factory)
{
    /// <summary>
    /// Category codes are "c" plus ten hex digits of a GUID, unique on each call, so tests never
    /// collide in the shared database.
    /// </summary>
    private static string Code() => "c" + Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// Builds the five form fields of one category row at the given index. The subject defaults to
    /// a label made from the code, and every row is active.
    /// </summary>
    private static (string, string)[] Row(int index, int id, string code, string subject = null, int order = 0) =>
    [
        ($"request[{index}].ID", id.ToString()), ($"request[{index}].Code", code), ($"request[{index}].Subject", subject ?? "분류 " + code),
        ($"request[{index}].Order", order.ToString()), ($"request[{index}].IsActive", "true"),
    ];

    private static async Task<int> AddCategoryAsync(HttpClient client)
    {
        // The form replaces the whole list, so every existing category must be posted back, code
        // paired with id, with the new row at the next free index. Otherwise existing categories
        // without questions would be deleted.
        var ids = await client.ListRowIdsAsync("/Page/Faq");
        var code = Code();
        await client.PostFormAsync("/Page/Faq", ids.SelectMany((c, i) => Row(i, c.Value, c.Key)).Concat(Row(ids.Count, 0, code)).ToArray());
        // The new row's id only exists after the save, so the list is read again and the id is
        // looked up by code.
        return (await client.ListRowIdsAsync("/Page/Faq"))[code];
    }

    private static async Task<string> CreateItemAsync(HttpClient client, int categoryId, string question)
    {
        var response = await client.PostFormAsync("/Page/Faq/Item/Create", ("CategoryID", categoryId.ToString()), ("Question", question), ("Answer", "답변"), ("Order", "1"), ("IsActive", "true"));
        Assert.Equal("/Page/Faq/Item", response.Headers.Location.OriginalString);
        // Creating an item redirects to the general item list, so the id is taken from the
        // category's filtered list as the first Edit link after the question's cell.
        return Regex.Match(await client.GetTextAsync($"/Page/Faq/Item/{categoryId}"), $@"<td>{question}</td>[\s\S]*?/Page/Faq/Item/(\d+)/Edit").Groups[1].Value;
    }

    [Fact]
    public async Task SavingCategoriesInsertsUpdatesDeletesKeepsAndRollsBack()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var (updated, dropped, withItem) = (Code(), Code(), Code());
        // Three new categories are posted together. Only withItem gets a question, and that
        // question later keeps it from being deleted.
        await client.PostFormAsync("/Page/Faq", [.. Row(0, 0, updated), .. Row(1, 0, dropped), .. Row(2, 0, withItem)]);
        var ids = await client.ListRowIdsAsync("/Page/Faq");
        await CreateItemAsync(client, ids[withItem], "남는 질문");
        Assert.Contains($"<a href=\"/Page/Faq/Item/{ids[withItem]}\">FAQ 1</a>", await client.GetTextAsync("/Page/Faq"));

        // Only the first category is posted back, with a new subject and order 7. It must be
        // updated, dropped must be deleted, and withItem must survive because it holds a question.
        var response = await client.PostFormAsync("/Page/Faq", Row(0, ids[updated], updated, "바뀐 분류", 7));
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        var page = await client.GetTextAsync("/Page/Faq");
        Assert.Contains("value=\"바뀐 분류\"", page);
        Assert.Contains("value=\"7\"", page);
        ids = await client.ListRowIdsAsync("/Page/Faq");
        Assert.DoesNotContain(dropped, ids.Keys);
        Assert.Contains(withItem, ids.Keys);

        var added = Code();
        // Rows 0 and 2 share a code, so the whole save must be refused and rolled back. The new
        // row at index 1 is shown again in the re-rendered form but is never stored.
        var duplicate = await client.PostFormAsync("/Page/Faq", [.. Row(0, ids[updated], updated), .. Row(1, 0, added, "새 분류"), .. Row(2, 0, updated)]);
        var refused = WebUtility.HtmlDecode(await duplicate.Content.ReadAsStringAsync());
        Assert.Contains($"이미 존재하는 분류 주소입니다: {updated}", refused);
        Assert.Contains("value=\"새 분류\"", refused);
        Assert.DoesNotContain(added, (await client.ListRowIdsAsync("/Page/Faq")).Keys);
    }

    [Fact]
    public async Task EmptyCategoryListDeletesTheCategoriesWithoutQuestions()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var withItem = await AddCategoryAsync(client);
        await CreateItemAsync(client, withItem, "남는 질문");
        var empty = await AddCategoryAsync(client);

        // An empty post means an empty list: a category without questions is removed, while the
        // one holding a question stays and so does its question.
        await client.PostFormAsync("/Page/Faq");

        var ids = (await client.ListRowIdsAsync("/Page/Faq")).Values;
        Assert.Contains(withItem, ids);
        Assert.DoesNotContain(empty, ids);
        Assert.Contains("남는 질문", await client.GetTextAsync("/Page/Faq/Item"));
    }

    [Fact]
    public async Task ItemIsFilteredUpdatedAndDeleted()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var (first, second) = (await AddCategoryAsync(client), await AddCategoryAsync(client));
        var id = await CreateItemAsync(client, first, "첫 분류 질문");
        await CreateItemAsync(client, second, "둘째 분류 질문");
        var filtered = await client.GetTextAsync($"/Page/Faq/Item/{first}");
        Assert.Contains("첫 분류 질문", filtered);
        Assert.DoesNotContain("둘째 분류 질문", filtered);

        // The item moves to the second category while its text and order change, and the redirect
        // goes to the item's edit page.
        var response = await client.PostFormAsync("/Page/Faq/Item/Update", ("ID", id), ("CategoryID", second.ToString()), ("Question", "옮긴 질문"), ("Order", "5"), ("IsActive", "true"));
        Assert.Equal($"/Page/Faq/Item/{id}/Edit", response.Headers.Location.OriginalString);
        var edit = await client.GetTextAsync($"/Page/Faq/Item/{id}/Edit");
        Assert.Contains("value=\"옮긴 질문\"", edit);
        Assert.Contains("value=\"5\"", edit);
        Assert.Contains("옮긴 질문", await client.GetTextAsync($"/Page/Faq/Item/{second}"));

        // A GET to the delete address is refused with 405.
        Assert.Equal(HttpStatusCode.MethodNotAllowed, (await client.GetAsync($"/Page/Faq/Item/{id}/Delete")).StatusCode);
        // The delete is posted through the form taken from the item's edit page, sent to the
        // delete address.
        await client.PostPageFormAsync($"/Page/Faq/Item/{id}/Edit", new(), $"/Page/Faq/Item/{id}/Delete");
        Assert.DoesNotContain("옮긴 질문", await client.GetTextAsync($"/Page/Faq/Item/{second}"));
    }

    [Fact]
    public async Task ItemsAreDeletedInBulk()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var categoryId = await AddCategoryAsync(client);
        var ids = new[] { await CreateItemAsync(client, categoryId, "질문 하나"), await CreateItemAsync(client, categoryId, "질문 둘") };

        // Both ids are sent under the same field name, ids.
        await client.PostFormAsync("/Page/Faq/Item/Delete", ("ids", ids[0]), ("ids", ids[1]));

        // With both items gone, the category's list has no Edit links left.
        Assert.DoesNotContain("/Edit", await client.GetTextAsync($"/Page/Faq/Item/{categoryId}"));
    }

    [Fact]
    public async Task ItemOfMissingCategoryIsRefused()
    {
        var (client, _) = await factory.SignedInClientAsync();

        // No category with id 999999 exists in this test, so the create is refused with the
        // message asking for a valid category and the question is not stored.
        var response = await client.PostFormAsync("/Page/Faq/Item/Create", ("CategoryID", "999999"), ("Question", "갈 곳 없는 질문"), ("Order", "1"));

        Assert.Contains("유효한 분류를 선택하세요.", WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync()));
        Assert.DoesNotContain("갈 곳 없는 질문", await client.GetTextAsync("/Page/Faq/Item"));
    }
}
