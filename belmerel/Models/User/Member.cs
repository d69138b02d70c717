/*
 * Maps a site member to the Member table for Entity Framework Core, with a Korean schema comment
 * on each column. SID, Email and Name each carry a unique index, so inserting or updating a
 * duplicate is rejected by the database. Profile, verification, status and counter columns default
 * to empty, false or zero, while the required timestamps and SignupIP have no default and must be
 * set before saving. A member links to an optional grade through GradeID and to one consent row
 * that shares its key.
 */
using belmerel.Constants;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.User;

/// <summary>
/// These unique indexes make a second member with the same SID, email or nickname fail at save
/// time, not at validation.
/// </summary>
[Table("Member"), Comment("회원 정보")]
[Index(nameof(SID), Name = "IX_Member_SID", IsUnique = true)]
[Index(nameof(Email), Name = "IX_Member_Email", IsUnique = true)]
[Index(nameof(Name), Name = "IX_Member_Name", IsUnique = true)]

public class Member
{
    /// <summary>
    /// The database generates this key on insert, so new members are added with it left at 0.
    /// </summary>
    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), Comment("PK")]
    public int ID { get; set; }

    /// <summary>
    /// Stays null for a member with no grade; the MemberGrade navigation below uses it as its
    /// foreign key.
    /// </summary>
    [Comment("회원등급 ID")]
    public int? GradeID { get; set; }

    [Required, MaxLength(20), Comment("SID")]
    public string SID { get; set; }

    [MaxLength(20), Comment("별명")]
    public string? Name { get; set; } = null;

    /// <summary>
    /// DataType only hints how views render the field; it does not check the address format.
    /// </summary>
    [Required, MaxLength(255), Comment("이메일")]
    [DataType(DataType.EmailAddress)]
    public string Email { get; set; }

    [Required, MaxLength(255), Comment("비밀번호")]
    [DataType(DataType.Password)]
    public string Password { get; set; }

    [MaxLength(40), Comment("본명")]
    public string? FullName { get; set; } = null;

    [MaxLength(20), Comment("본명(성)")]
    public string? FirstName { get; set; } = null;

    [MaxLength(40), Comment("본명(이름)")]
    public string? LastName { get; set; } = null;

    [MaxLength(10), Comment("생년월일")]
    public DateOnly? Birthday { get; set; } = null;

    [MaxLength(6), Comment("성별")]
    public Gender? Gender { get; set; } = null;

    [MaxLength(1000), Comment("자기소개")]
    public string? Intro { get; set; } = null;

    [MaxLength(50), Comment("한마디")]
    public string? Summary { get; set; } = null;

    [MaxLength(255), Comment("사진")]
    public string? Photo { get; set; } = null;

    /// <summary>
    /// Coin is a 64-bit integer, while Exp and the follow counters are 32-bit.
    /// </summary>
    [Comment("코인")]
    public long Coin { get; set; } = 0;

    [Comment("경험치")]
    public int Exp { get; set; } = 0;

    [MaxLength(15), Comment("연락처")]
    public string? Phone { get; set; } = null;

    [Comment("이메일 인증 여부")]
    public bool IsEmailVerified { get; set; } = false;

    [Comment("본인 인증 여부")]
    public bool IsAuthCertified { get; set; } = false;

    [Comment("차단 여부")]
    public bool IsDenied { get; set; } = false;

    [Comment("운영진 여부")]
    public bool IsAdmin { get; set; } = false;

    [Comment("탈퇴 여부")]
    public bool IsWithdraw { get; set; } = false;

    [Comment("구독 중")]
    public int Following { get; set; } = 0;

    [Comment("구독자")]
    public int Followed { get; set; } = 0;

    /// <summary>
    /// Forty-five characters fit a dotted IPv4 address and every IPv6 text form, IPv4-mapped ones
    /// included.
    /// </summary>
    [MaxLength(45), Required, Comment("회원가입 시 IP")]
    public string SignupIP { get; set; }

    [Comment("마지막 로그인 일시")]
    public DateTime? LastLoginAt { get; set; } = null;

    [MaxLength(400), Comment("로그인 단말기 정보")]
    public string? DeviceInfo { get; set; } = null;

    [MaxLength(45), Comment("마지막 로그인 IP")]
    public string? LastLoginIp { get; set; } = null;

    [Comment("이메일 인증 일시")]
    public DateTime? EmailVerifiedAt { get; set; } = null;

    [Comment("본인인증 일시")]
    public DateTime? AuthCertifiedAt { get; set; } = null;

    /// <summary>
    /// Being non-nullable DateTime values, these become DateTime.MinValue if the caller never sets
    /// them.
    /// </summary>
    [Required, Comment("비밀번호 변경 일시")]
    public DateTime PasswordUpdatedAt { get; set; }

    [Required, Comment("가입 일시")]
    public DateTime CreatedAt { get; set; }

    [Comment("수정 일시")]
    public DateTime? UpdatedAt { get; set; } = null;

    [Comment("탈퇴 일시")]
    public DateTime? DeletedAt { get; set; } = null;

    /// <summary>
    /// Pairs with MemberApprove.Member, whose key is also its foreign key to this member, so each
    /// member has at most one consent row.
    /// </summary>
    [InverseProperty(nameof(MemberApprove.Member))]
    public virtual MemberApprove MemberApproves { get; set; }

    [ForeignKey("GradeID")]
    public virtual MemberGrade MemberGrade { get; set; }
}
