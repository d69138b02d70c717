/*
 * Carries a user and that user's roles as checkbox entries, each holding a label and a selected
 * flag; the permissions form reuses CheckBoxViewModel.
 */
using System.Collections.Generic;

namespace belmerel.Models.Views
{
    public class AttachViewModel
    {
        public string? UserID { get; set; }
        public string? UserName { get; set; }
        public string? UserEmail { get; set; }
        public List<CheckBoxViewModel>? Roles { get; set; }
    }

    public class CheckBoxViewModel
    {
        public string? DisplayValue { get; set; }
        public bool IsSelected { get; set; }
    }
}
