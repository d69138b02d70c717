/*
 * Holds one menu node with label, path, icon classes and optional child nodes, forming a tree.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;

using belmerel.Middleware;

namespace belmerel.Constants;

public class Menu
{
  public int Id { get; set; }
  public string? Name { get; set; }
  public string? Path { get; set; }
  public string? Icon { get; set; }
  public List<Menu>? Children { get; set; }
}
