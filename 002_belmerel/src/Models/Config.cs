/*
 * Entity for one configuration entry in the Config table, keyed by a unique Key string, with an
 * optional value, description and creation time.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models;

// 환경설정
[Table("Config")]
[Index("Key", IsUnique = true)]
public class Config
{
    /// <summary>
    /// ID is the primary key. Key is unique through the class-level Index, so saving a second row
    /// with the same Key fails in the database.
    /// </summary>
    [Key]
    public int ID { get; set; }

    // Key(필수)
    [Required]
    public string Key { get; set; } = null!;

    // Values
    public string? Value { get; set; } 

    // 환경 설명
    public string? Description { get; set; }

    // 추가 일자
    public DateTime CreatedAt { get; set; }
}
