/*
 * Middleware that runs on every request. It binds the AppConfig configuration section and the menu
 * list into a LayoutViewModel, stores it in HttpContext.Items for later layout rendering, and then
 * passes control to the next component.
 */
using System.Text.Json;
using Microsoft.Extensions.Configuration;

namespace belmerel.Middleware;

public class AppConfig
{
    public string? AppName { get; set; }
    public string? AppVersion { get; set; }
}

public class Common(RequestDelegate next, IConfiguration configuration)
{
    private readonly RequestDelegate _next = next;
    private readonly IConfiguration _configuration = configuration;

    public async Task InvokeAsync(HttpContext context)
    {
        AppConfig? appConfig = null;
        try
        {
            appConfig = _configuration.GetSection("AppConfig").Get<AppConfig>();
        }
        catch (JsonException e)
        {
            // A JSON error is only printed, which leaves appConfig null, so the request still
            // proceeds.
            Console.WriteLine("JSON Parsing Error: " + e.Message);
        }

        context.Items["layoutViewModel"] = new Models.LayoutViewModel
        {
            AppConfig = appConfig,
            Menus = Constants.MenuData.GetMenus(),
        };

        await _next(context);
    }
}
