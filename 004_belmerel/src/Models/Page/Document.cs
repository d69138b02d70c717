/*
 * Stores a standalone content page looked up by a unique Code, with an HTML body, an active flag
 * and a view counter.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page;

[Index(nameof(Code), Name = "IX_Document_Code", IsUnique = true)]
[Index(nameof(IsActive), Name = "IX_Document_IsActive")]
public class Document
{
    [Key]
    public int ID { get; set; }
    
    /// <summary>
    /// The pattern admits only ASCII letters and digits, up to 30 characters, and the unique index
    /// rejects a second row with the same Code.
    /// </summary>
    [Required]
    [DisplayName("주소")]
    [DataType(DataType.Text)]
    [MaxLength(30)]
    [RegularExpression(@"^[a-zA-Z0-9]+$", ErrorMessage = "Code는 영문 및 숫자로만 구성되어야 합니다.")]
    public string Code { get; set; }
    
    [Required]
    [DisplayName("제목")]
    [DataType(DataType.Text)]
    [MaxLength(120)]
    public string Subject { get; set; }
    
    /// <summary>
    /// DataType.Html only guides editor and display templates and does not alter the stored markup.
    /// </summary>
    [DisplayName("내용")]
    [DataType(DataType.Html)]
    public string? Content { get; set; }

    [Required]
    [DisplayName("사용 여부")]
    public bool IsActive { get; set; }

    [DisplayName("조회 수")]
    public int Views { get; set; }

    [Display(Name = "수정일시")]
    [DataType(DataType.DateTime)]
    public DateTime? UpdatedAt { get; set; }

    [Display(Name = "등록일시")]
    [DataType(DataType.DateTime)]
    public DateTime? CreatedAt { get; set; }
}
