/*
 * Entity for a stored document page, with its database indexes and validation rules set by
 * attributes. Code carries a unique index across documents. IsActive has its own non-unique index.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models.Page;

// [DB config]
[Index(nameof(Code), IsUnique = true, Name = "IX_Document_Code")]
[Index(nameof(IsActive), Name = "IX_Document_IsActive")]

public class Document
{
	[Key]
	public int ID { get; set; }

	/// <summary>
	/// Code must be 1 to 30 ASCII letters or digits. For example, "about2" passes, while "about-us"
	/// fails the pattern.
	/// </summary>
	[Required]
	[DisplayName("주소")]
	[DataType(DataType.Text)]
	[MaxLength(30)]
	[RegularExpression(@"^[a-zA-Z0-9]+$", ErrorMessage = "Code는 영문 및 숫자로만 구성되어야 합니다.")]
	public string? Code { get; set; }

	[Required]
	[DisplayName("제목")]
	[DataType(DataType.Text)]
	[MaxLength(120)]
	public string? Subject { get; set; }

	[DisplayName("내용")]
	[DataType(DataType.Html)]
	public string? Content { get; set; }

	/// <summary>
	/// Required never rejects false on a non-nullable bool, so the value alone marks a document
	/// active or inactive.
	/// </summary>
	[Required]
	[DisplayName("사용 여부")]
	public bool IsActive { get; set; }

	[DisplayName("조회 수")]
	public int Views { get; set; }

	[Display(Name = "수정일시")]
	[DataType(DataType.DateTime)]
	public DateTime? UpdatedAt { get; set; }

	[Display(Name = "등록일시")]
	[DataType(DataType.DateTime)]
	public DateTime? CreatedAt { get; set; }

}
