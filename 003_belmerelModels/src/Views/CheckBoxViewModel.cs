/*
 * One labeled checkbox: the shown value and whether it is ticked.
 */
namespace belmerel.Models.Views;

public class CheckBoxViewModel
{
    public string DisplayValue { get; set; }

    public bool IsSelected { get; set; }
}
