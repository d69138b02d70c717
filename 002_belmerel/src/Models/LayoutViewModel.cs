using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;

using belmerel.Middleware;
using belmerel.Constants;

namespace belmerel.Models;

/// <summary>
/// Passed to the shared layout; both parts may be null.
/// </summary>
public class LayoutViewModel
{
  public AppConfig? AppConfig { get; set; }
  public List<Menu>? Menus { get; set; }
}
