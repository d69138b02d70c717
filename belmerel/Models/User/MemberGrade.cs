using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.User
{
    /// <summary>
    /// 회원 등급
    /// </summary>
    [Comment("회원 등급")]
    [Table("MemberGrade")]
    [Index(nameof(KorName), Name = "IX_MemberGrade_KorName", IsUnique = true)]
    [Index(nameof(EngName), Name = "IX_MemberGrade_EngName", IsUnique = true)]
    public class MemberGrade
    {
        /// <summary>
        /// PK
        /// </summary>
        [Comment("PK")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int ID { get; set; }

        /// <summary>
        /// 한글 명
        /// </summary>
        [Comment("한글 명")]
        [Required]
        [MaxLength(120)]
        public string KorName { get; set; }

        /// <summary>
        /// 영문 명
        /// </summary>
        [Comment("영문 명")]
        [Required]
        [MaxLength(120)]
        public string EngName { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        [Comment("설명")]
        [MaxLength(1000)]
        public string Description { get; set; } = null;

        /// <summary>
        /// 수정 일시
        /// </summary>
        [Comment("수정 일시")]
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// 등록 일시
        /// </summary>
        [Comment("등록 일시")]
        [Required]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// 순서
        /// </summary>
        [Comment("순서")]
        [Required]
        public short Order { get; set; } = 0;

        /// <summary>
        /// 이미지
        /// </summary>
        [Comment("이미지")]
        [DataType(DataType.ImageUrl)]
        public string Image { get; set; } = null;

        /// <summary>
        /// 최소 경험치(Exp)
        /// </summary>
        [Comment("최소 경험치(Exp)")]
        [Required]
        public int RequiredExp { get; set; } = 0;

        /// <summary>
        /// 최소 코인(Coin)
        /// </summary>
        [Comment("최소 코인(Coin)")]
        [Required]
        public int RequiredCoin { get; set; } = 0;

        /// <summary>
        /// 사용 여부
        /// </summary>
        [Comment("사용 여부")]
        public bool IsActive { get; set; } = false;
    }
}
