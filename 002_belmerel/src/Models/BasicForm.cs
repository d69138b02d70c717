/*
 * Holds site-wide settings bound from a posted form. Each property takes a snake_case form field
 * through BindProperty and a label through Display. The settings cover the site name, root
 * account, mail sender and SMTP details, IP allow lists, the block notice and maintenance mode.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.AspNetCore.Mvc;

namespace belmerel.Models;

public class BasicForm
{
    /// <summary>
    /// The BindProperty name is the form key, so a field named site_name fills SiteName.
    /// </summary>
    [Display(Name = "사이트 이름")]
    [BindProperty(Name = "site_name")]
    public string? SiteName { get; set; }

    [Display(Name = "최고 관리자")]
    [BindProperty(Name = "root_id")]
    public string? RootID { get; set; }

    [Display(Name = "송수신 이메일")]
    [BindProperty(Name = "from_email")]
    public string? FromEmail { get; set; }

    [Display(Name = "송수신자 이름")]
    [BindProperty(Name = "from_email_name")]
    public string? FromEmailName { get; set; }

    [Display(Name = "SMTP Server")]
    [BindProperty(Name = "smtp_server")]
    public string? SmtpServer { get; set; }

    /// <summary>
    /// The port is stored as text, so nothing here checks that it is a number.
    /// </summary>
    [Display(Name = "SMTP Port")]
    [BindProperty(Name = "smtp_port")]
    public string? SmtpPort { get; set; }

    [Display(Name = "SMTP From Email")]
    [BindProperty(Name = "smtp_from_email")]
    public string? SmtpFromEmail { get; set; }

    [Display(Name = "SMTP Email Password")]
    [BindProperty(Name = "smtp_email_password")]
    public string? SmtpEmailPassword { get; set; }

    /// <summary>
    /// Both IP lists arrive as single strings, and this model neither splits nor validates them.
    /// </summary>
    [Display(Name = "관리자단 접근 가능 IP")]
    [BindProperty(Name = "admin_white_ip_list")]
    public string? AdminWhiteIPList { get; set; }

    [Display(Name = "사용자단 접근 가능 IP")]
    [BindProperty(Name = "front_white_ip_list")]
    public string? FrontWhiteIPList { get; set; }

    [Display(Name = "차단 시 안내문 제목")]
    [BindProperty(Name = "block_alert_title")]
    public string? BlockAlertTitle { get; set; }

    [Display(Name = "차단 시 안내문 내용")]
    [BindProperty(Name = "block_alert_content")]
    public string? BlockAlertContent { get; set; }

    /// <summary>
    /// The pattern is checked against the char as text, so '0' or '1' passes and any other
    /// character fails with the attached message. Every other setting is an optional string with no
    /// validation.
    /// </summary>
    [Display(Name = "점검 여부")]
    [BindProperty(Name = "is_maintenance")]
    [RegularExpression("^[01]$", ErrorMessage = "점검 여부는 0 또는 1이어야 합니다.")]
    public char IsMaintenance { get; set; }

    [Display(Name = "점검 내용")]
    [BindProperty(Name = "maintenance_content")]
    public string? MaintenanceContent { get; set; }
}
