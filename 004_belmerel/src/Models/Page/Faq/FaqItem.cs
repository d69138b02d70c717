/*
 * Holds one FAQ question and its HTML answer inside a FaqCategory, linked by CategoryID. Order and
 * IsActive are indexed so active items can be listed in sequence.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page.Faq;

[Index(nameof(Order), Name = "IX_FaqItem_Order")]
[Index(nameof(IsActive), Name = "IX_FaqItem_IsActive")]
public class FaqItem
{
    [Key]
    public int ID { get; set; }
    
    /// <summary>
    /// The string names the FaqCategory navigation property below, which is how EF Core pairs this
    /// column with that relationship.
    /// </summary>
    [Required]
    [ForeignKey("FaqCategory")]
    [DisplayName("분류ID")]
    public int CategoryID { get; set; }
    
    [Required]
    [DisplayName("질문")]
    [DataType(DataType.Text)]
    [MaxLength(255)]
    public string Question { get; set; }
    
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
    
    [DisplayName("수정일시")]
    [DataType(DataType.DateTime)]
    public DateTime? UpdatedAt { get; set; }

    [DisplayName("등록일시")]
    [DataType(DataType.DateTime)]
    public DateTime? CreatedAt { get; set; }
    
    /// <summary>
    /// Model validation skips this property, so a form that posts only CategoryID can pass without
    /// the category object being loaded.
    /// </summary>
    [ValidateNever]
    public virtual FaqCategory FaqCategory { get; set; }
}
