/*
 * Form model for the site's basic settings: site name, root administrator, sender and SMTP mail
 * details, admin-side and user-side IP lists, the title and content of a block notice, and
 * maintenance mode. Each property binds from the snake_case form field named in its BindProperty
 * attribute rather than from the C# property name. Its Display name supplies the label text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;


namespace belmerel.Models
{
    /// <summary>
    /// IsMaintenance is the only non-text field. It is a char that defaults to '0', and its regular
    /// expression accepts only '0' or '1', so any other posted value fails model validation. Every
    /// text field starts as null and none is marked Required, so a field absent from the post stays
    /// null. SmtpPort is held as text with no numeric or range check.
    /// </summary>
    public class BasicForm
    {
        /// <summary>
        /// 사이트 이름.
        /// </summary>
        [Display(Name = "사이트 이름")]
        [BindProperty(Name = "site_name")]
        public String SiteName { get; set; } = null;

        /// <summary>
        /// 최고 관리자.
        /// </summary>
        [Display(Name = "최고 관리자")]
        [BindProperty(Name = "root_id")]
        public String RootID { get; set; } = null;

        /// <summary>
        /// 송수신 이메일.
        /// </summary>
        [Display(Name = "송수신 이메일")]
        [BindProperty(Name = "from_email")]
        public String FromEmail { get; set; } = null;

        /// <summary>
        /// 송수신자 이름.
        /// </summary>
        [Display(Name = "송수신자 이름")]
        [BindProperty(Name = "from_email_name")]
        public String FromEmailName { get; set; } = null;

        /// <summary>
        /// SMTP Server.
        /// </summary>
        [Display(Name = "SMTP Server")]
        [BindProperty(Name = "smtp_server")]
        public String SmtpServer { get; set; } = null;

        /// <summary>
        /// SMTP Port.
        /// </summary>
        [Display(Name = "SMTP Port")]
        [BindProperty(Name = "smtp_port")]
        public String SmtpPort { get; set; } = null;

        /// <summary>
        /// SMTP FromEmail.
        /// </summary>
        [Display(Name = "SMTP From Email")]
        [BindProperty(Name = "smtp_from_email")]
        public String SmtpFromEmail { get; set; } = null;

        /// <summary>
        /// SMTP 이메일 비밀번호.
        /// </summary>
        [Display(Name = "SMTP Email Password")]
        [BindProperty(Name = "smtp_email_password")]
        public String SmtpEmailPassword { get; set; } = null;

        /// <summary>
        /// 관리자단 접근 가능 IP.
        /// </summary>
        [Display(Name = "관리자단 접근 가능 IP")]
        [BindProperty(Name = "admin_white_ip_list")]
        public String AdminWhiteIPList { get; set; } = null;

        /// <summary>
        /// 사용자단 접근 가능 IP.
        /// </summary>
        [Display(Name = "사용자단 접근 가능 IP")]
        [BindProperty(Name = "front_white_ip_list")]
        public String FrontWhiteIPList { get; set; } = null;

        /// <summary>
        /// 차단 시 안내문 제목.
        /// </summary>
        [Display(Name = "차단 시 안내문 제목")]
        [BindProperty(Name = "block_alert_title")]
        public String BlockAlertTitle { get; set; } = null;

        /// <summary>
        /// 차단 시 안내문 내용.
        /// </summary>
        [Display(Name = "차단 시 안내문 내용")]
        [BindProperty(Name = "block_alert_content")]
        public String BlockAlertContent { get; set; } = null;

        /// <summary>
        /// 점검 여부.
        /// </summary>
        [Display(Name = "점검 여부")]
        [BindProperty(Name = "is_maintenance")]
        [RegularExpression("^[01]$", ErrorMessage = "점검 여부는 0 또는 1이어야 합니다.")]
        public char IsMaintenance { get; set; } = '0';

        /// <summary>
        /// 점검 내용.
        /// </summary>
        [Display(Name = "점검 내용")]
        [BindProperty(Name = "maintenance_content")]
        public String MaintenanceContent { get; set; } = null;

    }
}
