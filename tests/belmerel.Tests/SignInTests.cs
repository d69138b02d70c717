/*
 * Tests sign-in behaviour: a signed-out request redirects to login, a user can log out and log
 * back in to see the menu, a wrong password shows the login error, and the access-denied page
 * answers anyone.
 */
using System.Net;

namespace belmerel.Tests;

[Collection("site")]
public class SignInTests(BelmerelFactory factory)
{
    [Fact]
    public async Task SignedOutRequestGoesToLogin()
    {
        // A fresh client has no sign-in cookie, so the protected settings page must redirect to
        // login.
        var response = await factory.NewClient().GetAsync("/Setting/Basic");

        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.StartsWith("/Identity/Account/Login", response.Headers.Location.PathAndQuery);
    }

    [Fact]
    public async Task NewUserSignsUpSignsInAndSeesHomeWithMenu()
    {
        var (client, email) = await factory.SignedInClientAsync();
        await client.PostPageFormAsync("/Identity/Account/Logout", new());
        // After logging out, the home page redirects again.
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/")).StatusCode);

        // Logs back in with the shared password that the factory gives every user.
        var signIn = await client.PostPageFormAsync("/Identity/Account/Login", new()
        {
            ["Input.Email"] = email,
            ["Input.Password"] = BelmerelFactory.Password,
        });
        Assert.Equal(HttpStatusCode.Redirect, signIn.StatusCode);

        var home = await client.GetTextAsync("/");
        Assert.Contains("<a href=\"/Director/User\"><i class=\"far fa-circle\"></i> 사용자 목록</a>", home);
        Assert.Contains("<a href=\"/Page/Banner\"><i class=\"far fa-circle\"></i> 배너</a>", home);
        Assert.Contains(email, home);
    }

    [Fact]
    public async Task WrongPasswordShowsItsError()
    {
        var (_, email) = await factory.SignedInClientAsync();

        // A new client posts the wrong password. The login page answers 200 with its error instead
        // of redirecting.
        var response = await factory.NewClient().PostPageFormAsync("/Identity/Account/Login", new()
        {
            ["Input.Email"] = email,
            ["Input.Password"] = "Wrong0pass!",
        });

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("Invalid login attempt.", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task AccessDeniedPageAnswers()
    {
        var page = await factory.NewClient().GetTextAsync("/Identity/Account/AccessDenied");

        Assert.Contains("이 페이지에 접근할 권한이 없습니다.", page);
    }
}
