/*
 * Entity for one FAQ question and answer that belongs to an FaqCategory through CategoryID; EF
 * Core maps it to the FaqItem table with non-unique indexes on Order and IsActive.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.Page.Faq
{
    [Table("FaqItem")]
    [Index(nameof(Order), Name = "IX_FaqItem_Order")]
    [Index(nameof(IsActive), Name = "IX_FaqItem_IsActive")]
    public class FaqItem
    {
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// [ForeignKey] names the FaqCategory navigation, which makes this the key column EF uses
        /// for that relationship.
        /// </summary>
        [Required]
        [ForeignKey(nameof(FaqCategory))]
        [DisplayName("분류ID")]
        public int CategoryID { get; set; }

        [Required]
        [DisplayName("질문")]
        [DataType(DataType.Text)]
        [MaxLength(255)]
        public string Question { get; set; }

        /// <summary>
        /// Answer may be null, so a row can be stored with only its question filled in.
        /// </summary>
        [DisplayName("답변")]
        [DataType(DataType.Html)]
        public string Answer { get; set; } = null;

        [Required]
        [DisplayName("순서")]
        public int Order { get; set; } = 0;

        [Required]
        [DisplayName("사용 여부")]
        public bool IsActive { get; set; } = false;

        [DisplayName("조회 수")]
        public int Views { get; set; } = 0;

        [DisplayName("수정일시")]
        [DataType(DataType.DateTime)]
        public DateTime? UpdatedAt { get; set; }

        [DisplayName("등록일시")]
        [DataType(DataType.DateTime)]
        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// ValidateNever keeps validation from requiring the category's own fields when only
        /// CategoryID is posted.
        /// </summary>
        [ValidateNever]
        public virtual FaqCategory FaqCategory { get; set; } = null;
    }
}
