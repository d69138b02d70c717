/*
 * Entity for one banner shown in a BannerPosition, holding its image, size, link, optional
 * StartAt/EndAt window and ordering. EF Core maps it to the BannerItem table with non-unique
 * indexes on Order and IsActive, and the annotations shape both the columns and MVC model
 * validation.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.Page.Banner
{
    [Table("BannerItem")]
    [Index(nameof(Order), Name = "IX_BannerItem_Order")]
    [Index(nameof(IsActive), Name = "IX_BannerItem_IsActive")]
    public class BannerItem
    {
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// [ForeignKey] pairs this column with the BannerPosition navigation below, so EF uses
        /// PositionID as the relationship key instead of adding a shadow column.
        /// </summary>
        [Required]
        [ForeignKey(nameof(BannerPosition))]
        [DisplayName("배너 위치ID")]
        public int PositionID { get; set; }

        [Required]
        [DisplayName("배너 명")]
        [DataType(DataType.Text)]
        [MaxLength(255)]
        public string Subject { get; set; }

        /// <summary>
        /// The pattern is anchored on the extension and is case-sensitive, so "top.png" passes and
        /// "top.PNG" fails; a null or empty value is not checked by it.
        /// </summary>
        [DisplayName("이미지")]
        [RegularExpression(@"^.*\.(jpg|jpeg|png|gif)$", ErrorMessage = "이미지 파일은 jpg, jpeg, png, gif 형식이어야 합니다.")]
        [MaxLength(1024)]
        public string Image { get; set; } = null;

        /// <summary>
        /// The default 0 lies outside the range, so validation passes only once a value of 1 or
        /// more is assigned; Height follows the same rule.
        /// </summary>
        [DisplayName("가로 크기")]
        [Range(1, int.MaxValue, ErrorMessage = "숫자는 1 이상이어야 합니다.")]
        public int Width { get; set; } = 0;

        [DisplayName("세로 크기")]
        [Range(1, int.MaxValue, ErrorMessage = "숫자는 1 이상이어야 합니다.")]
        public int Height { get; set; } = 0;

        [DisplayName("사용 기간 - 시작")]
        [DataType(DataType.DateTime)]
        public DateTime? StartAt { get; set; }

        [DisplayName("사용 기간 - 종료")]
        [DataType(DataType.DateTime)]
        public DateTime? EndAt { get; set; }

        [DisplayName("주소")]
        [DataType(DataType.Url)]
        [MaxLength(255)]
        public string Link { get; set; } = null;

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
        /// ValidateNever stops model validation from demanding the related position's required
        /// fields when a form posts only PositionID.
        /// </summary>
        [ValidateNever]
        public virtual BannerPosition BannerPosition { get; set; } = null;
    }
}
