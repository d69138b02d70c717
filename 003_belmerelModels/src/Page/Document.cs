/*
 * Maps a page record to the Document table, with a unique index on Code and a plain index on
 * IsActive for queries that filter on it.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page;

[Table("Document")]
[Index(nameof(Code), Name = "IX_Document_Code", IsUnique = true)]
[Index(nameof(IsActive), Name = "IX_Document_IsActive")]
public class Document
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Code must be 1 to 30 ASCII letters or digits, so "about2" passes while "about-us" or an
    /// empty value fails validation; the unique index also rejects duplicates at the database.
    /// </summary>
    [Required]
    [DisplayName("주소")]
    [DataType(DataType.Text)]
    [MaxLength(30)]
    [RegularExpression(@"^[a-zA-Z0-9]+$", ErrorMessage = "Code는 영문 및 숫자로만 구성되어야 합니다.")]
    public string Code { get; set; } = null!;

    [Required]
    [DisplayName("제목")]
    [DataType(DataType.Text)]
    [MaxLength(120)]
    public string Subject { get; set; } = null!;

    [DisplayName("내용")]
    [DataType(DataType.Html)]
    public string? Content { get; set; }

    [Required]
    [DisplayName("사용 여부")]
    public bool IsActive { get; set; } = false;

    [DisplayName("조회 수")]
    public int Views { get; set; } = 0;

    [Display(Name = "수정일시")]
    [DataType(DataType.DateTime)]
    public DateTime? UpdatedAt { get; set; }


    [Display(Name = "등록일시")]
    [DataType(DataType.DateTime)]
    public DateTime? CreatedAt { get; set; }
}
