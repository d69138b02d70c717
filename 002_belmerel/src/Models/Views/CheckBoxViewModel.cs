/*
 * Pairs a displayed label with whether its checkbox is ticked.
 */
namespace belmerel.Models.Views;

public class CheckBoxViewModel
{
  public string? DisplayValue { get; set; }
  public bool IsSelected { get; set; }
}
