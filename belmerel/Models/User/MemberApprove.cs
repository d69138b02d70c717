/*
 * Stores one member's consent and receive flags: SMS, email, note and investment-status
 * disclosure. Each flag defaults to false.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.User;

[Table("MemberApprove"), Comment("회원 동의 및 수신 여부")]
public class MemberApprove
{
    /// <summary>
    /// As both key and foreign key, ID must equal an existing Member.ID rather than being
    /// generated.
    /// </summary>
    [Key, ForeignKey("Member"), Comment("회원 ID")]
    public int ID { get; set; }
    public Member Member { get; set; }

    [Required, Comment("SMS 수신 여부")]
    public bool IsReceiveSMS { get; set; } = false;

    [Required, Comment("E-MAIL 수신 여부")]
    public bool IsReceiveEmail { get; set; } = false;

    [Required, Comment("쪽지 수신 여부")]
    public bool IsReceiveNote { get; set; } = false;

    [Required, Comment("투자 현황 공개 여부")]
    public bool IsDisclosureInvest { get; set; } = false;
}
