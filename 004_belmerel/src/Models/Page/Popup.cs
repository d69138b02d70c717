/*
 * Describes a popup with HTML content, an optional link and an optional start and end time. It is
 * ordered by Order and switched on or off with IsActive, which is its only indexed column.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page;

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
    
    [DisplayName("내용")]
    [DataType(DataType.Html)]
    public string? Content { get; set; }
    
    [DisplayName("주소")]
    [DataType(DataType.Url)]
    [MaxLength(255)]
    public string? Link { get; set; }

    /// <summary>
    /// A null StartAt or EndAt leaves that side of the period unset, and the DataType attribute
    /// only shapes how the value is displayed and edited.
    /// </summary>
    [Display(Name = "사용 기간 - 시작")]
    [DataType(DataType.DateTime)]
    public DateTime? StartAt { get; set; }

    [Display(Name = "사용 기간 - 종료")]
    [DataType(DataType.DateTime)]
    public DateTime? EndAt { get; set; }
    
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
}
