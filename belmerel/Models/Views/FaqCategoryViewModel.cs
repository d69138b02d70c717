/*
 * Wraps the FAQ category list for a view; the list starts empty rather than null.
 */
using belmerel.Models.Page.Faq;

namespace belmerel.Models.Views;

public class FaqCategoryViewModel
{
    public List<FaqCategory> FaqCategories { get; set; } = new();
}
