/*
 * Integration tests for the banner admin pages, run through a signed-in HTTP client against the
 * app hosted by the shared factory. Position lists are saved by posting every row as indexed form
 * fields, banners are created and updated with multipart posts, and results are checked by reading
 * the rendered HTML back. Codes come from fresh Guids so rows left by other tests never clash, and
 * one test writes rows directly through DefaultDbContext to set up paging.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Text.RegularExpressions;
using belmerel.Models.Page.Banner;
using belmerel.Repository.DefaultDb;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace belmerel.Tests;

/// <summary>
/// Classes sharing the "site" collection run one after another rather than in parallel.
/// </summary>
[Collection("site")]
public class BannerTests(BelmerelFactory factory)
{
    /// <summary>
    /// Fixed image bytes used as an upload and later compared byte for byte with the stored file.
    /// </summary>
    private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

    /// <summary>
    /// An 11-character code, "p" plus the first 10 hex digits of a new Guid, which fits the
    /// 30-character Code column.
    /// </summary>
    private static string Code() => "p" + Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// Fields for one row of the position list: index is the row's place in the posted list, and id
    /// 0 marks a new row.
    /// </summary>
    private static (string, string)[] Row(int index, int id, string code) =>
    [
        ($"request[{index}].ID", id.ToString()), ($"request[{index}].Code", code),
        ($"request[{index}].Subject", "위치 " + code), ($"request[{index}].IsActive", "true"),
    ];

    /// <summary>
    /// The save treats the posted list as the whole set, so existing rows are posted back first:
    /// with two positions already listed, they go in as rows 0 and 1 and the new code as row 2. The
    /// new position's id is then read back by its code.
    /// </summary>
    private static async Task<int> AddPositionAsync(HttpClient client)
    {
        var ids = await client.ListRowIdsAsync("/Page/Banner");
        var code = Code();
        var fields = ids.SelectMany((p, i) => Row(i, p.Value, p.Key)).Concat(Row(ids.Count, 0, code)).ToArray();
        Assert.Equal(HttpStatusCode.Redirect, (await client.PostFormAsync("/Page/Banner", fields)).StatusCode);
        return (await client.ListRowIdsAsync("/Page/Banner"))[code];
    }

    /// <summary>
    /// When image is given, it is a file name with its bytes; the other fields are fixed valid
    /// values.
    /// </summary>
    private static Task<HttpResponseMessage> CreateBannerAsync(HttpClient client, int positionId, string subject, (string, byte[])? image = null) =>
        client.PostMultipartAsync("/Page/Banner/Item/Create", image,
            ("PositionID", positionId.ToString()), ("Subject", subject), ("Width", "100"), ("Height", "50"), ("Order", "1"), ("IsActive", "true"));

    /// <summary>
    /// The leading slash is trimmed because Path.Combine discards the web root when the second part
    /// is rooted.
    /// </summary>
    private string PhysicalPath(string webPath) =>
        Path.Combine(factory.Services.GetRequiredService<IWebHostEnvironment>().WebRootPath, webPath.TrimStart('/'));

    [Fact]
    public async Task SavingPositionsInsertsDeletesKeepsAndRollsBack()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var (kept, dropped, withBanner) = (Code(), Code(), Code());
        await client.PostFormAsync("/Page/Banner", [.. Row(0, 0, kept), .. Row(1, 0, dropped), .. Row(2, 0, withBanner)]);
        var ids = await client.ListRowIdsAsync("/Page/Banner");
        Assert.Contains(kept, ids.Keys);
        await CreateBannerAsync(client, ids[withBanner], "남는 배너");
        Assert.Contains($"<a href=\"/Page/Banner/Item/{ids[kept]}\">", await client.GetTextAsync("/Page/Banner"));

        // Posting only kept removes dropped, but withBanner survives because it still has a
        // banner.
        var response = await client.PostFormAsync("/Page/Banner", Row(0, ids[kept], kept));
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        ids = await client.ListRowIdsAsync("/Page/Banner");
        Assert.Contains(kept, ids.Keys);
        Assert.DoesNotContain(dropped, ids.Keys);
        Assert.Contains(withBanner, ids.Keys);

        var added = Code();
        // Row 2 reuses an existing code: the save fails with the duplicate-code message, and
        // nothing from that post is kept, including the valid new row.
        var duplicate = await client.PostFormAsync("/Page/Banner", [.. Row(0, ids[kept], kept), .. Row(1, 0, added), .. Row(2, 0, kept)]);
        Assert.Contains($"이미 존재하는 배너 위치입니다: {kept}", WebUtility.HtmlDecode(await duplicate.Content.ReadAsStringAsync()));
        ids = await client.ListRowIdsAsync("/Page/Banner");
        Assert.DoesNotContain(added, ids.Keys);
        Assert.Contains(withBanner, ids.Keys);
    }

    [Fact]
    public async Task EmptyPositionListDeletesThePositionsWithoutBanners()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var (withBanner, empty) = (await AddPositionAsync(client), await AddPositionAsync(client));
        await CreateBannerAsync(client, withBanner, "남는 배너");

        // A post with no rows at all deletes every position except the one holding a banner.
        await client.PostFormAsync("/Page/Banner");

        var ids = (await client.ListRowIdsAsync("/Page/Banner")).Values;
        Assert.Contains(withBanner, ids);
        Assert.DoesNotContain(empty, ids);
        Assert.Contains("남는 배너", await client.GetTextAsync($"/Page/Banner/Item/{withBanner}"));
    }

    [Fact]
    public void ImagePathMustEndInALowerCaseImageExtension()
    {
        // Runs only the validation attributes on BannerItem.Image, with no HTTP request.
        bool Valid(string image) => Validator.TryValidateProperty(image, new ValidationContext(new BannerItem()) { MemberName = nameof(BannerItem.Image) }, null);

        Assert.True(Valid("/uploads/banner/a.png"));
        // The extension check is case-sensitive, so an upper-case extension fails.
        Assert.False(Valid("/uploads/banner/a.PNG"));
        Assert.False(Valid("/uploads/banner/a.txt"));
    }

    [Fact]
    public async Task BannerIsCreatedWithImageEditedAndItsImageRemoved()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var positionId = await AddPositionAsync(client);

        // The file is uploaded as banner.PNG; the list must show it stored under a word-character
        // name with a lower-case .png extension.
        var response = await CreateBannerAsync(client, positionId, "이미지 배너", ("banner.PNG", Png));
        Assert.Equal("/Page/Banner/Item", response.Headers.Location.OriginalString);
        var list = await client.GetTextAsync($"/Page/Banner/Item/{positionId}");
        var image = Regex.Match(list, @"<img src=""(/uploads/banner/\w+\.png)""").Groups[1].Value;
        Assert.Equal(Png, File.ReadAllBytes(PhysicalPath(image)));
        // The stored file is also served as a static file.
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(image)).StatusCode);
        var id = Regex.Match(list, @"/Page/Banner/Item/(\d+)/Edit").Groups[1].Value;

        var edit = await client.GetTextAsync($"/Page/Banner/Item/{id}/Edit");
        Assert.Contains($"<img src=\"{image}\"", edit);
        Assert.Contains("value=\"이미지 배너\"", edit);

        // With no new file and IsImageRemove set, the update deletes the stored image file and
        // clears the path, then redirects to the edit page.
        response = await client.PostMultipartAsync("/Page/Banner/Item/Update", null, ("ID", id), ("PositionID", positionId.ToString()),
            ("Subject", "바뀐 배너"), ("Width", "10"), ("Height", "10"), ("Order", "2"), ("IsActive", "false"), ("IsImageRemove", "true"));
        Assert.Equal($"/Page/Banner/Item/{id}/Edit", response.Headers.Location.OriginalString);
        Assert.False(File.Exists(PhysicalPath(image)));
        edit = await client.GetTextAsync($"/Page/Banner/Item/{id}/Edit");
        Assert.Contains("value=\"바뀐 배너\"", edit);
        Assert.DoesNotContain("/uploads/banner/", edit);
    }

    [Fact]
    public async Task NonImageFileAndEndBeforeStartAreRefused()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var positionId = await AddPositionAsync(client);

        // A .txt upload is refused with the allowed-formats message, and no banner is saved.
        var refused = await CreateBannerAsync(client, positionId, "문서 배너", ("notes.txt", "hello"u8.ToArray()));
        Assert.Contains("이미지 파일은 jpg, jpeg, png, gif 형식이어야 합니다.", WebUtility.HtmlDecode(await refused.Content.ReadAsStringAsync()));
        Assert.DoesNotContain("문서 배너", await client.GetTextAsync($"/Page/Banner/Item/{positionId}"));

        await CreateBannerAsync(client, positionId, "기간 배너");
        var id = Regex.Match(await client.GetTextAsync($"/Page/Banner/Item/{positionId}"), @"/Page/Banner/Item/(\d+)/Edit").Groups[1].Value;
        // An EndAt before StartAt is refused with the period message, and the list must not show
        // the rejected start.
        var response = await client.PostMultipartAsync("/Page/Banner/Item/Update", null, ("ID", id), ("PositionID", positionId.ToString()),
            ("Subject", "기간 배너"), ("Width", "10"), ("Height", "10"), ("Order", "1"), ("IsActive", "true"),
            ("StartAt", "2026-02-01T00:00"), ("EndAt", "2026-01-01T00:00"));
        var page = WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
        Assert.Contains("사용 기간을 확인해주세요.", page);
        Assert.DoesNotContain("2026.02.01", await client.GetTextAsync($"/Page/Banner/Item/{positionId}"));
    }

    [Fact]
    public async Task BannersAreDeletedOneByOneAndInBulk()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var positionId = await AddPositionAsync(client);
        foreach (var subject in new[] { "첫째", "둘째", "셋째" })
        {
            await CreateBannerAsync(client, positionId, subject);
        }
        var ids = Regex.Matches(await client.GetTextAsync($"/Page/Banner/Item/{positionId}"), @"/Page/Banner/Item/(\d+)/Edit").Select(m => m.Groups[1].Value).ToList();

        // Delete answers only POST; a GET gets 405 Method Not Allowed.
        Assert.Equal(HttpStatusCode.MethodNotAllowed, (await client.GetAsync($"/Page/Banner/Item/{ids[0]}/Delete")).StatusCode);
        await client.PostPageFormAsync($"/Page/Banner/Item/{ids[0]}/Edit", new(), $"/Page/Banner/Item/{ids[0]}/Delete");
        // Bulk delete binds the repeated ids fields to one list.
        var response = await client.PostFormAsync("/Page/Banner/Item/Delete", ("ids", ids[1]), ("ids", ids[2]));

        Assert.Equal("/Page/Banner/Item", response.Headers.Location.OriginalString);
        Assert.DoesNotContain("/Edit", await client.GetTextAsync($"/Page/Banner/Item/{positionId}"));
    }

    [Fact]
    public async Task ListPagesTwentyRowsInGroupsOfTenPages()
    {
        var (client, _) = await factory.SignedInClientAsync();
        var positionId = await AddPositionAsync(client);
        using (var scope = factory.Services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<DefaultDbContext>();
            // 230 rows with Order 0 to 229 are written directly, bypassing the forms, to set up
            // twelve pages of twenty.
            db.BannerItem.AddRange(Enumerable.Range(0, 230).Select(i => new BannerItem
            {
                PositionID = positionId, Subject = $"배너{i:000}", Width = 1, Height = 1, Order = i, CreatedAt = DateTime.Now,
            }));
            await db.SaveChangesAsync();
        }

        // Page 2 holds rows 20 to 39: the list is ordered by Order with 20 rows per page, so 배너019
        // and 배너040 fall on the neighbouring pages.
        var second = await client.GetTextAsync($"/Page/Banner/Item/{positionId}?page=2");
        Assert.Contains("배너020", second);
        Assert.Contains("배너039", second);
        Assert.DoesNotContain("배너019", second);
        Assert.DoesNotContain("배너040", second);
        // Page links come in groups of ten: page 2 shows links 1 to 10 with the current one in
        // strong, and the 다음 link jumps to page 11, the start of the next group.
        Assert.Contains("<strong>2</strong>", second);
        Assert.Contains("<a href=\"?page=10\">10</a>", second);
        Assert.DoesNotContain("?page=11\">11", second);
        Assert.Contains("<a href=\"?page=11\">다음</a>", second);

        // 230 rows make ceil(230 / 20) = 12 pages. The last page holds rows 220 to 229, its group
        // lists only 11 and 12, 이전 goes back to page 1 (the first page of the previous group), and
        // there is no 다음 link.
        var last = await client.GetTextAsync($"/Page/Banner/Item/{positionId}?page=12");
        Assert.Contains("배너229", last);
        Assert.Contains("<a href=\"?page=1\">이전</a>", last);
        Assert.Contains("<a href=\"?page=11\">11</a>", last);
        Assert.DoesNotContain("다음", last);
    }
}
