/*
 * Wraps a possibly null list of FAQ categories for a view.
 */
using belmerel.Models.Page.Faq;

namespace belmerel.Models.Views;

public class FaqCategoryViewModel
{
  public List<FaqCategory>? FaqCategories { get; set; }
}
