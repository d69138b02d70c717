/*
 * Defines an FAQ category with a unique alphanumeric Code and a display Order, and it owns its
 * FaqItem rows through the FaqItem list.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page.Faq;

[Index(nameof(Code), Name = "IX_FaqCategory_Code", IsUnique = true)]
[Index(nameof(Order), Name = "IX_FaqCategory_Order")]
public class FaqCategory
{
    [Key]
    public int ID { get; set; }
    
    [Required]
    [DisplayName("주소")]
    [DataType(DataType.Text)]
    [MaxLength(30)]
    [RegularExpression(@"^[a-zA-Z0-9]+$", ErrorMessage = "Code는 영문 및 숫자로만 구성되어야 합니다.")]
    public string Code { get; set; }
    
    [Required]
    [DisplayName("분류 명")]
    [DataType(DataType.Text)]
    [MaxLength(255)]
    public string Subject { get; set; }
    
    /// <summary>
    /// Order is indexed without a uniqueness rule, so two categories may share a value.
    /// </summary>
    [Required]
    [DisplayName("순서")]
    public int Order { get; set; }

    [Required]
    [DisplayName("사용 여부")]
    public bool IsActive { get; set; }

    [Display(Name = "수정일시")]
    [DataType(DataType.DateTime)]
    public DateTime? UpdatedAt { get; set; }

    [Display(Name = "등록일시")]
    [DataType(DataType.DateTime)]
    public DateTime? CreatedAt { get; set; }
    
    /// <summary>
    /// Has no initializer, so it stays null until EF Core loads it or code assigns it.
    /// </summary>
    public virtual List<FaqItem> FaqItem { get; set; }
}
