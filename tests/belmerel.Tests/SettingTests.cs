/*
 * Tests the settings forms, which store values under keys such as site_name and render them back
 * into the form. Each test posts a form and reads the page again. One test also opens a service
 * scope on the factory to count the stored Config rows directly.
 */
using System.Net;
using belmerel.Repository.DefaultDb;
using Microsoft.Extensions.DependencyInjection;

namespace belmerel.Tests;

[Collection("site")]
public class SettingTests(BelmerelFactory factory)
{
    [Fact]
    public async Task BasicSettingsAreSavedShownAndUpdatedInPlace()
    {
        var (client, email) = await factory.AdminClientAsync();
        var userId = await client.UserIdAsync(email);

        // Saving twice with different site names checks that the value is updated. The row count
        // below proves the second save did not add a second site_name row.
        var response = await client.PostFormAsync("/Setting/Basic", ("site_name", "첫 이름"), ("root_id", userId), ("is_maintenance", "1"), ("maintenance_content", "점검 중"));
        Assert.Equal("/Setting/Basic", response.Headers.Location.OriginalString);
        await client.PostFormAsync("/Setting/Basic", ("site_name", "벨메렐"), ("root_id", userId), ("is_maintenance", "1"), ("maintenance_content", "점검 중"));

        var page = await client.GetTextAsync("/Setting/Basic");
        Assert.Contains("기본 설정 값이 정상적으로 저장되었습니다.", page);
        Assert.Contains("value=\"벨메렐\"", page);
        // root_id must select the admin's own option, which is labelled by email.
        Assert.Contains($"<option value=\"{userId}\" selected=\"selected\">{email}</option>", page);
        Assert.Contains("<option value=\"1\" selected=\"selected\">", page);
        Assert.Contains(">점검 중</textarea>", page);
        // A scope is opened so that the database context can be resolved outside any request.
        using var scope = factory.Services.CreateScope();
        Assert.Equal(1, scope.ServiceProvider.GetRequiredService<DefaultDbContext>().Config.Count(c => c.Key == "site_name"));
    }

    [Fact]
    public async Task MaintenanceOtherThanZeroOrOneIsRefused()
    {
        var (client, email) = await factory.AdminClientAsync();
        var userId = await client.UserIdAsync(email);

        // is_maintenance 2 is refused. The form comes back with the entered name and the user
        // options still filled, and the stored site name is unchanged.
        var response = await client.PostFormAsync("/Setting/Basic", ("site_name", "거절될 이름"), ("is_maintenance", "2"));

        var page = WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
        Assert.Contains("점검 여부는 0 또는 1이어야 합니다.", page);
        Assert.Contains("value=\"거절될 이름\"", page);
        Assert.Contains($"<option value=\"{userId}\"", page);
        Assert.DoesNotContain("거절될 이름", await client.GetTextAsync("/Setting/Basic"));
    }

    [Fact]
    public async Task CompanySettingsKeepTheSavedBankSelected()
    {
        var (client, _) = await factory.SignedInClientAsync();

        // Bank code 88 must stay selected in the bank list after saving.
        await client.PostFormAsync("/Setting/Company", ("company_name", "벨메렐 주식회사"), ("company_bank_code", "88"));

        var page = await client.GetTextAsync("/Setting/Company");
        Assert.Contains("value=\"벨메렐 주식회사\"", page);
        Assert.Contains("<option value=\"88\" selected=\"selected\">신한은행</option>", page);
    }

    [Fact]
    public async Task MetaSettingsAreSavedAndShown()
    {
        var (client, _) = await factory.SignedInClientAsync();

        // Raw HTML in meta_adds must come back unescaped inside the textarea.
        await client.PostFormAsync("/Setting/Meta", ("meta_keywords", "관리, 사이트"), ("meta_adds", "<meta name=\"x\">"));

        var page = await client.GetTextAsync("/Setting/Meta");
        Assert.Contains("메타 태그 설정 값이 정상적으로 저장되었습니다.", page);
        Assert.Contains("value=\"관리, 사이트\"", page);
        Assert.Contains("><meta name=\"x\"></textarea>", page);
    }

    [Fact]
    public async Task RegisterCheckboxesSaveTickedAndUnticked()
    {
        var (client, _) = await factory.SignedInClientAsync();

        // An unticked checkbox sends nothing. So leaving out is_register_block on the second post
        // must store it as off, and register_able, never sent, shows unticked.
        await client.PostFormAsync("/Setting/Register", ("password_min_length", "8"), ("is_register_block", "true"));
        var page = await client.GetTextAsync("/Setting/Register");
        Assert.Contains("value=\"8\"", page);
        Assert.Contains("name=\"is_register_block\" value=\"true\" checked=\"checked\"", page);
        Assert.Contains("name=\"register_able\" value=\"true\" />", page);

        await client.PostFormAsync("/Setting/Register", ("password_min_length", "8"));
        Assert.Contains("name=\"is_register_block\" value=\"true\" />", await client.GetTextAsync("/Setting/Register"));
    }

    [Fact]
    public async Task EnvsListsTheEnvironment()
    {
        var (client, _) = await factory.AdminClientAsync();
        // The variable is set in the test process, and the environment page must list it with its
        // value.
        Environment.SetEnvironmentVariable("BELMEREL_TEST_VARIABLE", "보이는 값");

        var page = await client.GetTextAsync("/Setting/Envs");

        Assert.Matches(@"<td>BELMEREL_TEST_VARIABLE</td>\s*<td>보이는 값</td>", page);
    }
}
