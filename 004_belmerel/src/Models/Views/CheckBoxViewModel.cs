/*
 * Pairs a display label with its checked state for one form checkbox.
 */
namespace belmerel.Models.Views;

public class CheckBoxViewModel
{
    public string DisplayValue { get; set; }
    public bool IsSelected { get; set; }
}
