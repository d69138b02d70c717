/*
 * Models a menu tree in which each entry may hold child entries, and Children has no initializer,
 * so it stays null until assigned.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Constants;

public class Menu
{
	public int Id { get; set; }
	public string Name { get; set; }
	public string? Path { get; set; }
	public string? Icon { get; set; }
	public List<Menu> Children { get; set; }
}
