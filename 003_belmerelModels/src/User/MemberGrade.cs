/*
 * Grade definitions for members, each with a sort position and a Korean and an English name, both
 * kept unique by two indexes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.User;

[Table("MemberGrade"),Comment("회원 등급")]
[Index(nameof(KorName), Name = "IX_MemberGrade_KorName", IsUnique = true)]
[Index(nameof(EngName), Name = "IX_MemberGrade_EngName", IsUnique = true)]
public class MemberGrade
{
    [Key,DatabaseGenerated(DatabaseGeneratedOption.Identity), Comment("PK")]
    public int ID { get; set; }

    [Required, MaxLength(120), Comment("한글 명")]
    public string KorName { get; set; } = null!;

    [Required, MaxLength(120), Comment("영문 명")]
    public string EngName { get; set; } = null!;

    [MaxLength(1000), Comment("설명")]
    public string? Description { get; set; }

    /// <summary>
    /// Sort position among the grades.
    /// </summary>
    [Required, Comment("순서")]
    public short Order { get; set; }

    [Comment("이미지"), DataType(DataType.ImageUrl)]
    public string? Image { get; set; }

    /// <summary>
    /// Experience and coin thresholds tied to the grade; RequiredCoin is an int while Member.Coin
    /// is a long.
    /// </summary>
    [Required, Comment("최소 경험치(Exp)")]
    public int RequiredExp { get; set; }

    [Required, Comment("최소 코인(Coin)")]
    public int RequiredCoin { get; set; }

    /// <summary>
    /// Grades start inactive, and CreatedAt takes local time when the object is built.
    /// </summary>
    [Comment("사용 여부")]
    public bool IsActive { get; set; } = false;

    [Comment("수정 일시")]
    public DateTime? UpdatedAt { get; set; }

    [Required, Comment("등록 일시")]
    public DateTime CreatedAt { get; set; } = DateTime.Now;
}
