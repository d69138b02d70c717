/*
 * Describes one banner for EF Core and MVC validation. Each row belongs to a BannerPosition
 * through PositionID and carries an optional image path, a size, a link and an active period.
 * Indexes on Order and IsActive support sorted and filtered lookups. The same attributes set the
 * database column limits, the form validation rules and the display labels.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page.Banner;

[Index(nameof(Order), Name = "IX_BannerItem_Order")]
[Index(nameof(IsActive), Name = "IX_BannerItem_IsActive")]
public class BannerItem
{
    [Key]
    public int ID { get; set; }
    
    /// <summary>
    /// The string names the BannerPosition navigation property below, so renaming that property
    /// without updating this argument breaks the foreign key mapping.
    /// </summary>
    [Required]
    [ForeignKey("BannerPosition")]
    [DisplayName("배너 위치ID")]
    public int PositionID { get; set; }
    
    [Required]
    [DisplayName("배너 명")]
    [DataType(DataType.Text)]
    [MaxLength(255)]
    public string Subject { get; set; }

    /// <summary>
    /// The pattern is anchored and case-sensitive, so banner.png passes but banner.PNG fails, and a
    /// null or empty value is never matched against it.
    /// </summary>
    [DisplayName("이미지")]
    [RegularExpression(
        @"^.*\.(jpg|jpeg|png|gif)$",
        ErrorMessage = "이미지 파일은 jpg, jpeg, png, gif 형식이어야 합니다.")]
    [MaxLength(1024)]
    public string? Image { get; set; }

    [DisplayName("가로 크기")] 
    [Range(1, int.MaxValue, ErrorMessage = "숫자는 1 이상이어야 합니다.")]
    public int Width { get; set; }

    [DisplayName("세로 크기")]
    [Range(1, int.MaxValue, ErrorMessage = "숫자는 1 이상이어야 합니다.")]
    public int Height { get; set; }

    [DisplayName("주소")]
    [DataType(DataType.Url)]
    [MaxLength(255)]
    public string? Link { get; set; }

    [Required]
    [DisplayName("순서")]
    public int Order { get; set; }

    [Required]
    [DisplayName("사용 여부")]
    public bool IsActive { get; set; }

    [DisplayName("사용 기간 - 시작")]
    [DataType(DataType.DateTime)]
    public DateTime? StartAt { get; set; }

    [DisplayName("사용 기간 - 종료")]
    [DataType(DataType.DateTime)]
    public DateTime? EndAt { get; set; }

    [DisplayName("조회 수")]
    public int Views { get; set; }
    
    [DisplayName("수정일시")]
    [DataType(DataType.DateTime)]
    public DateTime? UpdatedAt { get; set; }

    [DisplayName("등록일시")]
    [DataType(DataType.DateTime)]
    public DateTime? CreatedAt { get; set; }

    [ValidateNever]
    public virtual BannerPosition BannerPosition { get; set; }
}
