/*
 * Exercises the user and role administration pages over HTTP: editing a user's profile, adding
 * roles, giving a user roles and a role permission claims, and refusing users who are not admins.
 * Each test creates its own users through the shared factory and gives its roles random names, so
 * tests in the "site" collection can share one database without colliding. Every check reads
 * rendered HTML back, so the assertions depend on the exact markup and whitespace the views
 * produce.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace belmerel.Tests;

[Collection("site")]
public class DirectorTests(BelmerelFactory factory)
{
    private static async Task<string> AddRoleAsync(HttpClient client)
    {
        // The name is "role" plus the first eight hex digits of a fresh GUID, for example
        // "role3fa85f64". A successful save answers with a redirect, so a refused name fails the
        // assertion here instead of being returned.
        var name = "role" + Guid.NewGuid().ToString("N")[..8];
        var response = await client.PostFormAsync("/Director/Role", ("role_name", name));
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        return name;
    }

    [Fact]
    public async Task UserIsListedAndEdited()
    {
        // Two users are needed: the signed-in one is the user being edited, and the admin client
        // does the editing.
        var (_, email) = await factory.SignedInClientAsync();
        var (client, _) = await factory.AdminClientAsync();
        var id = await client.UserIdAsync(email);

        var response = await client.PostFormAsync("/Director/User", ("ID", id), ("Name", "홍길동"), ("Email", email), ("Phone", "010-1234-5678"));
        // The Location header must point back at the user's own edit page. That page then shows
        // the success message and the new values, and the user list must show the new name.
        Assert.Equal($"/Director/User/{id}", response.Headers.Location.OriginalString);

        var edit = await client.GetTextAsync($"/Director/User/{id}");
        Assert.Contains("사용자 정보가 정상적으로 수정되었습니다.", edit);
        Assert.Contains("value=\"홍길동\"", edit);
        Assert.Contains("value=\"010-1234-5678\"", edit);
        Assert.Contains("<td>홍길동</td>", await client.GetTextAsync("/Director/User"));
    }

    [Fact]
    public async Task TakenOrInvalidEmailIsRefused()
    {
        var (_, otherEmail) = await factory.SignedInClientAsync();
        var (client, email) = await factory.AdminClientAsync();
        var id = await client.UserIdAsync(email);

        // Another existing user's email is reused, so the save is refused and the message appears
        // on the edit page after the redirect.
        await client.PostFormAsync("/Director/User", ("ID", id), ("Name", "이름"), ("Email", otherEmail));
        Assert.Contains("이미 존재하는 이메일 주소입니다.", await client.GetTextAsync($"/Director/User/{id}"));

        await client.PostFormAsync("/Director/User", ("ID", id), ("Name", "이름"), ("Email", "not-an-email"));
        var edit = await client.GetTextAsync($"/Director/User/{id}");
        Assert.Contains("유효성 검사에 실패하였습니다.", edit);
        // After the invalid address is refused, the form still holds the stored email, which shows
        // nothing was saved.
        Assert.Contains($"value=\"{email}\"", edit);
    }

    [Fact]
    public async Task RoleIsAddedAndEmptyOrDuplicateNamesAreRefused()
    {
        var (client, _) = await factory.AdminClientAsync();
        var name = await AddRoleAsync(client);
        Assert.Contains($"<td>{name}</td>", await client.GetTextAsync("/Director/Role"));

        // A name made only of whitespace must count as missing. The body is HTML-decoded before
        // the check because non-ASCII text in the response may be HTML-encoded.
        var empty = await client.PostFormAsync("/Director/Role", ("role_name", " "));
        Assert.Contains("역할 이름은 필수입니다.", WebUtility.HtmlDecode(await empty.Content.ReadAsStringAsync()));

        var duplicate = await client.PostFormAsync("/Director/Role", ("role_name", name));
        // Posting the name just created a second time is refused with a message that names it.
        Assert.Contains($"{name} 은 이미 존재합니다.", WebUtility.HtmlDecode(await duplicate.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task TickedAndUntickedRolesBecomeTheUsersRoles()
    {
        var (_, email) = await factory.SignedInClientAsync();
        var (client, _) = await factory.AdminClientAsync();
        var id = await client.UserIdAsync(email);
        var first = await AddRoleAsync(client);
        var second = await AddRoleAsync(client);
        Assert.Contains(second, await client.GetTextAsync($"/Director/Attach?userID={id}"));

        // Two posts in a row: the first ticks both roles and the second unticks the first. This
        // proves that unticked roles are removed, not only that ticked ones are added. Each row
        // carries the role name in DisplayValue and its state in IsSelected, bound by index.
        await client.PostFormAsync("/Director", ("UserID", id),
            ("Roles[0].DisplayValue", first), ("Roles[0].IsSelected", "true"),
            ("Roles[1].DisplayValue", second), ("Roles[1].IsSelected", "true"));
        var response = await client.PostFormAsync("/Director", ("UserID", id),
            ("Roles[0].DisplayValue", first), ("Roles[0].IsSelected", "false"),
            ("Roles[1].DisplayValue", second), ("Roles[1].IsSelected", "true"));
        Assert.Equal($"/Director/Attach?userID={id}", response.Headers.Location.OriginalString);

        // In the user list, the roles cell comes right after the email cell, separated by a
        // newline and five tabs, so only the second role may appear there. This literal depends on
        // the view's exact indentation.
        Assert.Contains($"<td>{email}</td>\n\t\t\t\t\t<td>{second}</td>", await client.GetTextAsync("/Director/User"));
        var attach = await client.GetTextAsync($"/Director/Attach?userID={id}");
        // The checkbox for the role follows its value input and must carry checked.
        Assert.Matches($"value=\"{second}\" />\\s*<input [^>]*checked=\"checked\"", attach);
    }

    [Fact]
    public async Task TickedPermissionsBecomeTheRolesClaims()
    {
        var (client, _) = await factory.AdminClientAsync();
        var name = await AddRoleAsync(client);
        // Finds the role's id by locating its name cell and taking the first roleID query value
        // after it, a run of hex digits and dashes.
        var roleId = Regex.Match(await client.GetTextAsync("/Director/Role"), $@"<td>{name}</td>[\s\S]*?roleID=([0-9a-f-]+)").Groups[1].Value;
        var form = await client.GetTextAsync($"/Director/ManagePermissions?roleID={roleId}");
        Assert.Contains("Permissions.Page - 배너.5001.View", form);

        // Three permission rows are posted, two ticked and one unticked, so the role should end up
        // with exactly two claims.
        await client.PostFormAsync("/Director/ManagePermissions", ("RoleID", roleId),
            ("RoleClaims[0].DisplayValue", "Permissions.Page - 배너.5001.View"), ("RoleClaims[0].IsSelected", "true"),
            ("RoleClaims[1].DisplayValue", "Permissions.Page - 팝업.5002.Edit"), ("RoleClaims[1].IsSelected", "true"),
            ("RoleClaims[2].DisplayValue", "Permissions.Page - FAQ.5003.Edit"), ("RoleClaims[2].IsSelected", "false"));

        // The roles list shows the claim count right after the name, and it must be 2.
        Assert.Matches($@"<td>{name}</td>\s*<td>2</td>", await client.GetTextAsync("/Director/Role"));
        Assert.Matches(@"value=""Permissions.Page - 배너.5001.View"" />\s*<input [^>]*checked=""checked""", await client.GetTextAsync($"/Director/ManagePermissions?roleID={roleId}"));
    }

    [Fact]
    public async Task OnlyAdminsReachUsersRolesAndTheEnvironment()
    {
        // The admin client only looks up the plain user's id and later reads the lists to confirm
        // that nothing changed.
        var (admin, _) = await factory.AdminClientAsync();
        var (client, email) = await factory.SignedInClientAsync();
        var id = await admin.UserIdAsync(email);

        // Each forbidden action is sent by a user without the admin role: granting itself Admin,
        // changing its own email, adding a role, and reading the environment page.
        var refused = new[]
        {
            await client.PostFormAsync("/Director", ("UserID", id), ("Roles[0].DisplayValue", "Admin"), ("Roles[0].IsSelected", "true")),
            await client.PostFormAsync("/Director/User", ("ID", id), ("Name", "이름"), ("Email", "taken" + email)),
            await client.PostFormAsync("/Director/Role", ("role_name", "Sneaky")),
            await client.GetAsync("/Setting/Envs"),
        };

        // Each response must redirect to the access-denied page. AbsolutePath throws on a relative
        // Uri, so this also requires Location to be absolute, unlike the OriginalString checks
        // elsewhere.
        Assert.All(refused, response => Assert.StartsWith("/Identity/Account/AccessDenied", response.Headers.Location.AbsolutePath));
        // The user's roles cell must still be empty, proving the Admin grant did not happen. The
        // email is escaped because characters such as dots are special in a regex.
        Assert.Matches($@"<td>{Regex.Escape(email)}</td>\s*<td></td>", await admin.GetTextAsync("/Director/User"));
        Assert.DoesNotContain("<td>Sneaky</td>", await admin.GetTextAsync("/Director/Role"));
    }
}
