/*
 * Tests the server information page and outgoing mail against the machine the tests run on. The
 * page must report the same processor name and runtime description that the test reads itself,
 * plus a device path. Mail goes to an SMTP server on localhost, and delivered messages are read
 * back as files from a mail directory. SMTP settings are stored through the basic settings form,
 * so each mail test saves them before anything is sent.
 */
using System.Runtime.InteropServices;

namespace belmerel.Tests;

[Collection("site")]
public class ServerMailTests(BelmerelFactory factory)
{
    /// <summary>
    /// The Maildir in which the SMTP server that .ci/services starts keeps each message.
    /// </summary>
    private const string Mailbox = "/var/lib/belmerel-smtp/mail/new";

    /// <summary>
    /// Saves server, port 2525, sender and password, with maintenance left off.
    /// </summary>
    private static Task SaveSmtpAsync(HttpClient client, string server) =>
        client.PostFormAsync("/Setting/Basic", ("smtp_server", server), ("smtp_port", "2525"), ("smtp_from_email", "admin@localhost"), ("smtp_email_password", "secret"), ("is_maintenance", "0"));

    /// <summary>
    /// Polls the mail directory up to 50 times, 100 ms apart (about five seconds in all), for a
    /// message whose To header names the recipient. Null means nothing arrived in time.
    /// </summary>
    private static async Task<string> ReceivedAsync(string recipient)
    {
        for (var i = 0; i < 50; i++)
        {
            var message = Directory.GetFiles(Mailbox).Select(File.ReadAllText).FirstOrDefault(m => m.Contains("To: " + recipient));
            if (message != null)
            {
                return message;
            }
            await Task.Delay(100);
        }
        return null;
    }

    [Fact]
    public async Task ServerPageShowsThisMachine()
    {
        var (client, _) = await factory.SignedInClientAsync();
        // Reads the first "model name" line of /proc/cpuinfo and takes the text after its first
        // colon, so this test needs a Linux host.
        var processor = File.ReadLines("/proc/cpuinfo").First(l => l.StartsWith("model name")).Split(':', 2)[1].Trim();

        var page = await client.GetTextAsync("/Setting/Server");

        Assert.Contains($"<td>{processor}</td>", page);
        Assert.Contains(RuntimeInformation.FrameworkDescription, page);
        Assert.Matches(@"<td>/dev/\w+</td>", page);
    }

    [Fact]
    public async Task MailTestRefusesAnEmptyAddressAndDeliversToTheSmtpServer()
    {
        var (client, _) = await factory.SignedInClientAsync();
        await SaveSmtpAsync(client, "localhost");
        Assert.Contains("<td>localhost</td>", await client.GetTextAsync("/Setting/Test"));

        // An empty address is refused, and the message shows on the page after the redirect.
        await client.PostFormAsync("/Setting/Test", ("email", ""));
        Assert.Contains("이메일 주소를 입력해주세요.", await client.GetTextAsync("/Setting/Test"));

        var recipient = $"test{Guid.NewGuid():N}@example.com";
        var response = await client.PostFormAsync("/Setting/Test", ("email", recipient));
        Assert.Contains("이메일이 전송되었습니다.", System.Net.WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync()));
        var message = await ReceivedAsync(recipient);
        Assert.Contains("Subject: Test E-mail", message);
        Assert.Contains("From: admin@localhost", message);
    }

    [Fact]
    public async Task SigningUpSendsConfirmationMailOnlyOnceSmtpIsSet()
    {
        var (client, _) = await factory.SignedInClientAsync();
        // With the server cleared, signing up another user must send no mail. This check waits
        // through the full polling time.
        await SaveSmtpAsync(client, "");
        var (_, unsent) = await factory.SignedInClientAsync();
        Assert.Null(await ReceivedAsync(unsent));

        // Once the server is set, the next sign-up must send an HTML confirmation mail.
        await SaveSmtpAsync(client, "localhost");
        var (_, email) = await factory.SignedInClientAsync();

        var message = await ReceivedAsync(email);
        Assert.Contains("Subject: Confirm your email", message);
        Assert.Contains("Content-Type: text/html", message);
    }
}
