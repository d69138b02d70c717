/*
 * Carries the app configuration and the menu list that a shared layout renders.
 */
using belmerel.Constants;
using belmerel.Middleware;

namespace belmerel.Models;

public class LayoutViewModel
{
    public AppConfig AppConfig { get; set; } = null!;

    public List<Menu> Menus { get; set; } = null!;
}
