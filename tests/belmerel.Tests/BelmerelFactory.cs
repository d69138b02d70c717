using System.Net;
using System.Text.RegularExpressions;
using belmerel.Models.User;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;

namespace belmerel.Tests;

/// <summary>
/// The whole program against its own test database on the MariaDB that .ci/services starts;
/// the database is made anew once a run, by the program's own migrations.
/// </summary>
public class BelmerelFactory : WebApplicationFactory<Program>
{
    public const string ConnectionString = "Server=localhost;Port=3306;Database=belmerel_test;User=belmerel;Password=belmerel;";

    public BelmerelFactory()
    {
        using var connection = new MySqlConnection("Server=localhost;Port=3306;User=belmerel;Password=belmerel;");
        connection.Open();
        using var command = new MySqlCommand("DROP DATABASE IF EXISTS belmerel_test; CREATE DATABASE belmerel_test CHARACTER SET utf8mb4;", connection);
        command.ExecuteNonQuery();
    }

    protected override void ConfigureWebHost(Microsoft.AspNetCore.Hosting.IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:DefaultConnection", ConnectionString);
    }

    public HttpClient NewClient() => CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    /// <summary>
    /// Signs up a new user through Identity UI's own Register page; the client keeps its cookie.
    /// </summary>
    public async Task<(HttpClient Client, string Email)> SignedInClientAsync()
    {
        var client = NewClient();
        var email = $"user{Guid.NewGuid():N}@example.com";
        var response = await client.PostPageFormAsync("/Identity/Account/Register", new()
        {
            ["Input.Email"] = email,
            ["Input.Password"] = Password,
            ["Input.ConfirmPassword"] = Password,
        });
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        return (client, email);
    }

    /// <summary>
    /// Signs up a new user and gives them the Admin role that the user, role and environment
    /// screens ask for, through the program's own role and user managers.
    /// </summary>
    public async Task<(HttpClient Client, string Email)> AdminClientAsync()
    {
        var (client, email) = await SignedInClientAsync();
        using var scope = Services.CreateScope();
        var roleManager = scope.ServiceProvider.GetRequiredService<RoleManager<IdentityRole>>();
        if (!await roleManager.RoleExistsAsync("Admin"))
        {
            await roleManager.CreateAsync(new IdentityRole("Admin"));
        }
        var userManager = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
        await userManager.AddToRoleAsync(await userManager.FindByEmailAsync(email), "Admin");
        return (client, email);
    }

    public const string Password = "Passw0rd!";
}

public static class HttpClientExtensions
{
    /// <summary>
    /// Posts a page's form with the antiforgery token its GET hands out, to the page itself or to
    /// the action a button of the form names.
    /// </summary>
    public static async Task<HttpResponseMessage> PostPageFormAsync(this HttpClient client, string url, Dictionary<string, string> fields, string action = null)
    {
        var page = await client.GetStringAsync(url);
        var form = action == null ? page : Regex.Match(page, $@"<form(?:(?!</form>)[\s\S])*?{Regex.Escape(action)}[\s\S]*?</form>").Value;
        fields["__RequestVerificationToken"] = Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        return await client.PostAsync(action ?? url, new FormUrlEncodedContent(fields));
    }

    /// <summary>
    /// A page's HTML with Razor's character references decoded, so Korean text reads as written.
    /// </summary>
    public static async Task<string> GetTextAsync(this HttpClient client, string url)
    {
        return WebUtility.HtmlDecode(await client.GetStringAsync(url));
    }

    /// <summary>
    /// Posts a multipart form, with an optional file under the field name Image.
    /// </summary>
    public static Task<HttpResponseMessage> PostMultipartAsync(this HttpClient client, string url, (string Name, byte[] Bytes)? image, params (string Key, string Value)[] fields)
    {
        var content = new MultipartFormDataContent();
        foreach (var (key, value) in fields)
        {
            content.Add(new StringContent(value), key);
        }
        if (image is { } file)
        {
            content.Add(new ByteArrayContent(file.Bytes), "Image", file.Name);
        }
        return client.PostAsync(url, content);
    }

    /// <summary>
    /// The ID of each row of a list form (banner positions, FAQ categories), by its code.
    /// </summary>
    public static async Task<Dictionary<string, int>> ListRowIdsAsync(this HttpClient client, string url)
    {
        var page = await client.GetTextAsync(url);
        return Regex.Matches(page, @"name=""request\[\d+\]\.ID"" value=""(\d+)"" />\s*<input type=""text"" name=""request\[\d+\]\.Code"" value=""(\w+)""")
            .ToDictionary(m => m.Groups[2].Value, m => int.Parse(m.Groups[1].Value));
    }

    /// <summary>
    /// A user's ID, read from the user list's edit link on the row with that email.
    /// </summary>
    public static async Task<string> UserIdAsync(this HttpClient client, string email)
    {
        var list = await client.GetTextAsync("/Director/User");
        return Regex.Match(list, $@"<td>{Regex.Escape(email)}</td>[\s\S]*?/Director/User/([0-9a-f-]+)").Groups[1].Value;
    }

    public static Task<HttpResponseMessage> PostFormAsync(this HttpClient client, string url, params (string Key, string Value)[] fields)
    {
        return client.PostAsync(url, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value))));
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<BelmerelFactory>
{
}
