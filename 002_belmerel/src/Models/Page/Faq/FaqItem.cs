/*
 * Entity for a single FAQ question with an HTML answer, belonging to one FaqCategory. Order and
 * IsActive each get a non-unique index. Unlike Document and FaqCategory, this entity has no Code
 * column.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page.Faq;

// [DB config]
[Index(nameof(Order), IsUnique = false, Name = "IX_FaqItem_Order")]
[Index(nameof(IsActive), IsUnique = false, Name = "IX_FaqItem_IsActive")]

public class FaqItem {
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// The ForeignKey attribute names the FaqCategory navigation below. This makes CategoryID the
    /// column that links an item to its category.
    /// </summary>
    [Required]
    [ForeignKey("FaqCategory")]
    [DisplayName("분류ID")]
    public int CategoryID { get; set; }

    [DisplayName("질문")]
    [DataType(DataType.Text)]
    [MaxLength(255)]
    public string? Question { get; set; }
    
    [DisplayName("답변")]
    [DataType(DataType.Html)]
    public string? Answer { get; set; }

    [Required]
    [DisplayName("순서")]
    public int Order { get; set; }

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

    public virtual FaqCategory? FaqCategory { get; set; }
}
