/*
 * Startup for the web app: it registers two MySQL-backed contexts on one connection string,
 * Identity users and roles stored through UserContext, an Admin policy and the app's services. It
 * then applies pending migrations for both contexts before building the request pipeline and
 * mapping controller routes and Razor Pages.
 */
using belmerel.Middleware;
using belmerel.Models.User;
using belmerel.Repository;
using belmerel.Repository.User;
using belmerel.Services;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.UI.Services;
using Microsoft.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);

var connectionString = builder.Configuration.GetConnectionString("DefaultConnection");
// AutoDetect connects to the server to read its version, so the database must be reachable at
// startup.
var serverVersion = ServerVersion.AutoDetect(connectionString);
builder.Services.AddDbContext<DefaultDbContext>(options => options.UseMySql(connectionString, serverVersion));
builder.Services.AddDbContext<UserContext>(options => options.UseMySql(connectionString, serverVersion));

builder.Services.AddDefaultIdentity<ApplicationUser>()
	.AddRoles<IdentityRole>()
	.AddEntityFrameworkStores<UserContext>();

// The user, role and environment screens are for the Admin role; until someone holds it, any
// signed-in user may open them to name the first one.
builder.Services.AddAuthorization(options => options.AddPolicy("Admin", policy => policy
	.RequireAuthenticatedUser()
	.RequireAssertion(async context =>
	{
		var userManager = ((HttpContext)context.Resource).RequestServices.GetRequiredService<UserManager<ApplicationUser>>();
		var admins = await userManager.GetUsersInRoleAsync("Admin");
		return admins.Count == 0 || admins.Any(admin => admin.Id == userManager.GetUserId(context.User));
	})));

builder.Services.AddScoped<ConfigRepository>();
builder.Services.AddScoped<FileUploadService>();
builder.Services.AddTransient<IEmailSender, EmailSender>();
builder.Services.AddHttpContextAccessor();
builder.Services.AddControllersWithViews();
builder.Services.AddRazorPages();

var app = builder.Build();

// Migrations run inside a scope because both contexts are scoped services; the site database is
// migrated before the user database.
using (var scope = app.Services.CreateScope())
{
	scope.ServiceProvider.GetRequiredService<DefaultDbContext>().Database.Migrate();
	scope.ServiceProvider.GetRequiredService<UserContext>().Database.Migrate();
}

if (!app.Environment.IsDevelopment())
{
	app.UseExceptionHandler("/Home/Error");
}

app.UseStaticFiles();
app.UseRouting();
// Authentication must come before authorization, and both must come before Common, so the policy
// and the middleware run with the signed-in user already resolved.
app.UseAuthentication();
app.UseAuthorization();
app.UseMiddleware<Common>();

app.MapControllerRoute(
	name: "default",
	pattern: "{controller=Home}/{action=Index}/{id?}");
app.MapRazorPages();

app.Run();

public partial class Program { }
