/*
 * Entity for a popup with HTML content, an optional link and an optional StartAt/EndAt window. EF
 * Core maps it to the Popup table, indexes it on IsActive only, and gives it no foreign keys.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.Page
{
    [Table("Popup")]
    [Index(nameof(IsActive), Name = "IX_Popup_IsActive")]
    public class Popup
    {
        [Key]
        public int ID { get; set; }

        [Required]
        [DisplayName("제목")]
        [DataType(DataType.Text)]
        [MaxLength(255)]
        public string Subject { get; set; }

        [Display(Name = "사용 기간 - 시작")]
        [DataType(DataType.DateTime)]
        public DateTime? StartAt { get; set; }

        [Display(Name = "사용 기간 - 종료")]
        [DataType(DataType.DateTime)]
        public DateTime? EndAt { get; set; }

        /// <summary>
        /// Unlike BannerItem and the FAQ entities, Order has no index here, so sorting by it has no
        /// index to use.
        /// </summary>
        [DisplayName("순서")]
        [Required]
        public int Order { get; set; } = 0;

        [DisplayName("내용")]
        [DataType(DataType.Html)]
        public string Content { get; set; } = null;

        /// <summary>
        /// DataType.Url is only a format hint and does not check that the value is a URL, so any
        /// text up to 255 characters passes.
        /// </summary>
        [DisplayName("주소")]
        [DataType(DataType.Url)]
        [MaxLength(255)]
        public string Link { get; set; } = null;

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
    }
}
