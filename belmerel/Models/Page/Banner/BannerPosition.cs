/*
 * Entity for a named slot that groups banner items; EF Core maps it to the BannerPosition table
 * with a unique index on Code and a non-unique one on IsActive.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.Page.Banner
{
    [Table("BannerPosition")]
    [Index(nameof(Code), Name = "IX_BannerPosition_Code", IsUnique = true)]
    [Index(nameof(IsActive), Name = "IX_BannerPosition_IsActive")]
    public class BannerPosition
    {
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// Code must be unique and made only of ASCII letters and digits, up to 30 characters:
        /// "mainTop" passes, "main-top" fails validation.
        /// </summary>
        [Required]
        [DisplayName("위치 구분")]
        [DataType(DataType.Text)]
        [MaxLength(30)]
        [RegularExpression(@"^[a-zA-Z0-9]+$", ErrorMessage = "위치 구분은 영문 및 숫자로만 구성되어야 합니다.")]
        public string Code { get; set; }

        [Required]
        [DisplayName("위치 명")]
        [DataType(DataType.Text)]
        [MaxLength(255)]
        public string Subject { get; set; }

        [Required]
        [DisplayName("사용 여부")]
        public bool IsActive { get; set; } = false;

        /// <summary>
        /// Inverse side of BannerItem.BannerPosition, started as an empty list so items can be
        /// added without a null check.
        /// </summary>
        public virtual ICollection<BannerItem> BannerItem { get; set; } = new List<BannerItem>();

        [DisplayName("수정일시")]
        [DataType(DataType.DateTime)]
        public DateTime? UpdatedAt { get; set; }

        [DisplayName("등록일시")]
        [DataType(DataType.DateTime)]
        public DateTime? CreatedAt { get; set; }
    }
}
