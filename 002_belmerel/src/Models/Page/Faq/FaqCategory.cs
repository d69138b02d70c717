/*
 * Entity for an FAQ category, the one side of a one-to-many link to FaqItem. Code has a unique
 * index. Order has a non-unique one, so two categories may share the same position value.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page.Faq;

// [DB config]
[Index(nameof(Code), IsUnique = true, Name = "IX_FaqCategory_Code")]
[Index(nameof(Order), IsUnique = false, Name = "IX_FaqCategory_Order")]

public class FaqCategory
{
  [Key]
  public int ID { get; set; }

  [Required]
  [DisplayName("주소")]
  [DataType(DataType.Text)]
  [MaxLength(30)]
  [RegularExpression(@"^[a-zA-Z0-9]+$", ErrorMessage = "Code는 영문 및 숫자로만 구성되어야 합니다.")]
  public string? Code { get; set; }

  [Required]
  [DisplayName("분류 명")]
  [DataType(DataType.Text)]
  [MaxLength(255)]
  public string? Subject { get; set; }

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
  /// Holds the category's items. FaqItem.CategoryID is the key that ties each item back to its
  /// category.
  /// </summary>
  public virtual List<FaqItem>? FaqItem { get; set; }
}
