/*
 * Holds the editable user fields and validates ID, name, email and phone, plus the user's role
 * names.
 */
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models.Views;

public class UserViewModel
{
    [Key]
    [Required(ErrorMessage = "ID는 필수 항목입니다.")] 
    public string ID { get; set; }
    
    [Required(ErrorMessage = "이름을 입력해주세요.")]
    public string Name { get; set; }
    
    [Required]
    [EmailAddress(ErrorMessage = "올바른 이메일 주소를 입력하세요.")] 
    public string Email { get; set; }
    
    /// <summary>
    /// A null phone passes, because Phone only checks values that are present.
    /// </summary>
    [Phone(ErrorMessage = "올바른 전화번호를 입력하세요.")]
    public string? Phone { get; set; }
    
    public IEnumerable<string> Roles { get; set; }
}
