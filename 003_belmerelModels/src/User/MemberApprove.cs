/*
 * Per-member consent flags in the MemberApprove table. ID is both the primary key and the foreign
 * key to Member, so each member has at most one row, and every flag defaults to false until opted
 * in.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.User;

[Table("MemberApprove"), Comment("회원 동의 및 수신 여부")]
public class MemberApprove
{
    [Key, ForeignKey(nameof(Member)), Comment("회원 ID")]
    public int ID { get; set; }

    public Member? Member { get; set; }

    /// <summary>SMS 수신 여부</summary>
    [Required, Comment("SMS 수신 여부")]
    public bool IsReceiveSMS { get; set; } = false;

    [Required, Comment("E-MAIL 수신 여부")]
    public bool IsReceiveEmail { get; set; } = false;

    [Required, Comment("쪽지 수신 여부")]
    public bool IsReceiveNote { get; set; } = false;

    [Required, Comment("투자 현황 공개 여부")]
    public bool IsDisclosureInvest { get; set; } = false;
}
