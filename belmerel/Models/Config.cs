/*
 * Entity for one key/value settings row in the Config table. A unique index on Key lets each key
 * appear at most once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Models
{
    /// <summary>
    /// Key is required, while Value and Description may be null. CreatedAt takes the local time
    /// when the object is constructed, not when the row is saved.
    /// </summary>
    [Table("Config")]
    [Index(nameof(Key), IsUnique = true)]
    public class Config
    {
        /// <summary>
        /// ID.
        /// </summary>
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// 키. [중복 불가]
        /// </summary>
        [Required]
        public string Key { get; set; }

        /// <summary>
        /// 값.
        /// </summary>
        public string? Value { get; set; }

        /// <summary>
        /// 설명.
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// 생성일.
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.Now;
    }
}
