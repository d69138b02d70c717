/*
 * Wraps the FAQ category list passed to a view.
 */
using belmerel.Models.Page.Faq;

namespace belmerel.Models.Views;

public class FaqCategoryViewModel
{
    public List<FaqCategory> FaqCategories { get; set; } = null!;
}
