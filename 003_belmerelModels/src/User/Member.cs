/*
 * Member account record for the Member table. It links to an optional MemberGrade through GradeID
 * and to one MemberApprove row that shares its key. Unique indexes keep SID, Email and Name
 * distinct, and the Comment attributes become database column comments when EF Core builds the
 * schema.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using belmerel.Constants;

namespace belmerel.Models.User;

[Table("Member"), Comment("회원 정보")]
[Index(nameof(SID), Name = "IX_Member_SID", IsUnique = true)]
[Index(nameof(Email), Name = "IX_Member_Email", IsUnique = true)]
[Index(nameof(Name), Name = "IX_Member_Name", IsUnique = true)]
public class Member
{
    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), Comment("PK")]
    public int ID { get; set; }

    [ForeignKey(nameof(GradeID))]
    public virtual MemberGrade? MemberGrade { get; set; }
    
    /// <summary>
    /// One-to-one back-reference: the MemberApprove row uses this member's ID as its own key, so at
    /// most one such row exists per member.
    /// </summary>
    [InverseProperty(nameof(MemberApprove.Member))]
    public virtual MemberApprove? MemberApproves { get; set; }

    

    /// <summary>
    /// Nullable, so a member may have no grade; MemberGrade stays null then.
    /// </summary>
    [Comment("회원등급 ID")]
    public int? GradeID { get; set; }

    [Required, MaxLength(20), Comment("SID")]
    public string SID { get; set; } = null!;

    [Required, MaxLength(255), Comment("이메일"), DataType(DataType.EmailAddress)]
    public string Email { get; set; } = null!;

    /// <summary>
    /// Nullable but uniquely indexed, so two members cannot share the same non-null nickname.
    /// </summary>
    [MaxLength(20), Comment("별명")]
    public string? Name { get; set; }

    [MaxLength(40), Comment("본명")]
    public string? FullName { get; set; }

    [MaxLength(20), Comment("본명(성)")]
    public string? FirstName { get; set; }

    [MaxLength(40), Comment("본명(이름)")]
    public string? LastName { get; set; }

    [Required, MaxLength(255), Comment("비밀번호"), DataType(DataType.Password)]
    public string Password { get; set; } = null!;

    [MaxLength(1000), Comment("자기소개")]
    public string? Intro { get; set; }

    [MaxLength(50), Comment("한마디")]
    public string? Summary { get; set; }

    /// <summary>
    /// The coin balance is a long, while MemberGrade.RequiredCoin is an int.
    /// </summary>
    [Comment("코인")]
    public long Coin { get; set; }

    [Comment("경험치")]
    public int Exp { get; set; }

    [MaxLength(15), Comment("연락처")]
    public string? Phone { get; set; }

    [MaxLength(10), Comment("생년월일")]
    public DateOnly? Birthday { get; set; }

    [MaxLength(6), Comment("성별")]
    public Gender? Gender { get; set; }

    [MaxLength(255), Comment("사진")]
    public string? Photo { get; set; }

    /// <summary>
    /// All status flags start false, so a new member is unverified, not blocked, not an admin and
    /// not withdrawn.
    /// </summary>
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

    /// <summary>
    /// Counts of followings and followers, both starting at zero.
    /// </summary>
    [Comment("구독 중")]
    public int Following { get; set; } = 0;

    [Comment("구독자")]
    public int Followed { get; set; } = 0;


    [MaxLength(400), Comment("로그인 단말기 정보")]
    public string? DeviceInfo { get; set; }

    /// <summary>
    /// IP columns hold at most 45 characters, enough for dotted IPv4 text and every IPv6 text form.
    /// </summary>
    [Required, MaxLength(45), Comment("회원가입 시 IP")]
    public string SignupIP { get; set; } = null!;

    [MaxLength(45), Comment("마지막 로그인 IP")]
    public string? LastLoginIp { get; set; }

    /// <summary>
    /// Stays null until a login is recorded.
    /// </summary>
    [Comment("마지막 로그인 일시")]
    public DateTime? LastLoginAt { get; set; }

    [Comment("이메일 인증 일시")]
    public DateTime? EmailVerifiedAt { get; set; }

    [Comment("본인인증 일시")]
    public DateTime? AuthCertifiedAt { get; set; }

    /// <summary>
    /// Both timestamps default to local DateTime.Now when the object is constructed, not when the
    /// row is saved.
    /// </summary>
    [Required, Comment("비밀번호 변경 일시")]
    public DateTime PasswordUpdatedAt { get; set; } = DateTime.Now;

    [Required, Comment("가입 일시")]
    public DateTime CreatedAt { get; set; } = DateTime.Now;

    [Comment("수정 일시")]
    public DateTime? UpdatedAt { get; set; }

    [Comment("탈퇴 일시")]
    public DateTime? DeletedAt { get; set; }
}
