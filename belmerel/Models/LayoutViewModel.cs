/*
 * Bundles the app configuration and the menu list that a layout view renders.
 */
using belmerel.Constants;
using belmerel.Middleware;

namespace belmerel.Models;

public class LayoutViewModel
{
    public AppConfig AppConfig { get; set; }
    public List<Menu> Menus { get; set; }
}
