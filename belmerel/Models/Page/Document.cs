/*
 * Entity for a content page identified by Code; EF Core maps it to the Document table with a
 * unique index on Code and a non-unique index on IsActive.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace belmerel.Models.Page
{
    [Table("Document")]
    [Index(nameof(Code), Name = "IX_Document_Code", IsUnique = true)]
    [Index(nameof(IsActive), Name = "IX_Document_IsActive")]
    public class Document
    {
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// Only ASCII letters and digits, at most 30, and unique across rows: "about2" is accepted,
        /// while "about-us" is rejected by validation.
        /// </summary>
        [Required]
        [DisplayName("주소")]
        [DataType(DataType.Text)]
        [MaxLength(30)]
        [RegularExpression(@"^[a-zA-Z0-9]+$", ErrorMessage = "Code는 영문 및 숫자로만 구성되어야 합니다.")]
        public string Code { get; set; }

        [Required]
        [DisplayName("제목")]
        [DataType(DataType.Text)]
        [MaxLength(120)]
        public string Subject { get; set; }

        /// <summary>
        /// DataType.Html is only a rendering hint; with no MaxLength, the column length is left to
        /// the database provider's default.
        /// </summary>
        [DisplayName("내용")]
        [DataType(DataType.Html)]
        public string Content { get; set; } = null;

        [Required]
        [DisplayName("사용 여부")]
        public bool IsActive { get; set; } = false;

        [Display(Name = "수정일시")]
        [DataType(DataType.DateTime)]
        public DateTime? UpdatedAt { get; set; }

        [DisplayName("조회 수")]
        public int Views { get; set; } = 0;

        [Display(Name = "등록일시")]
        [DataType(DataType.DateTime)]
        public DateTime? CreatedAt { get; set; }
    }
}
