/*
 * Entity for an FAQ group that owns its FaqItem rows; EF Core maps it to the FaqCategory table
 * with a unique index on Code and an index on Order for sorted listing.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.Page.Faq
{
    [Table("FaqCategory")]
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
        /// [Required] on a non-nullable int never rejects a value, because 0 is itself a valid
        /// value, so the default 0 is accepted.
        /// </summary>
        [Required]
        [DisplayName("순서")]
        public int Order { get; set; } = 0;

        [Required]
        [DisplayName("사용 여부")]
        public bool IsActive { get; set; } = false;

        [Display(Name = "수정일시")]
        [DataType(DataType.DateTime)]
        public DateTime? UpdatedAt { get; set; }

        [Display(Name = "등록일시")]
        [DataType(DataType.DateTime)]
        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// Inverse side of FaqItem.FaqCategory, initialized empty so code can add items to it
        /// without a null check.
        /// </summary>
        public virtual List<FaqItem> FaqItem { get; set; } = new List<FaqItem>();
    }
}
