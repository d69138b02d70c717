/*
 * Groups banner items under a position keyed by a unique alphanumeric Code. The BannerItem
 * collection holds the items whose PositionID points to this row.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page.Banner;

[Index(nameof(Code), Name = "IX_BannerPosition_Code", IsUnique = true)]
[Index(nameof(IsActive), Name = "IX_BannerPosition_IsActive")]
public class BannerPosition
{
    [Key]
    public int ID { get; set; }
    
    /// <summary>
    /// The pattern admits only letters and digits, so mainTop1 passes while main-top or main top
    /// fails, and the unique index stops two positions from sharing a code.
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
    public bool IsActive { get; set; }
    
    [DisplayName("수정일시")]
    [DataType(DataType.DateTime)]
    public DateTime? UpdatedAt { get; set; }

    [DisplayName("등록일시")]
    [DataType(DataType.DateTime)]
    public DateTime? CreatedAt { get; set; }
    
    public virtual ICollection<BannerItem> BannerItem { get; set; }
}
