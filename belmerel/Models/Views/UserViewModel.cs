/*
 * Validates user edits: ID, name and email are required, and the email and phone must be
 * well-formed.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models.Views
{
    public class UserViewModel
    {
        [Key]
        [Required(ErrorMessage = "ID는 필수 항목입니다.")]
        public string? ID { get; set; }

        [Required(ErrorMessage = "이름을 입력해주세요.")]
        public string? Name { get; set; }

        [Required]
        [EmailAddress(ErrorMessage = "올바른 이메일 주소를 입력하세요.")]
        public string? Email { get; set; }

        /// <summary>
        /// Phone is optional: the Phone check passes null, so only a supplied value is tested.
        /// </summary>
        [Phone(ErrorMessage = "올바른 전화번호를 입력하세요.")]
        public string? Phone { get; set; }

        /// <summary>
        /// Starts empty, so views can enumerate roles without a null check.
        /// </summary>
        public IEnumerable<string> Roles { get; set; } = new List<string>();
    }
}
