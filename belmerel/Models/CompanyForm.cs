/*
 * Binds the operator settings company-information form to properties, one per posted field. Each
 * property reads the snake_case key given in its BindProperty Name, and the Display name supplies
 * the Korean label a view shows. Every field is an optional string except the bank code, which is
 * a nullable integer. A field that is not posted stays null, so code that saves the form has to
 * decide whether null clears a setting or leaves it unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Security.Principal;

namespace belmerel.Models
{
    /// <summary>
    /// 운영자 설정 - 회사정보 폼
    /// </summary>
    public class CompanyForm
    {
        /// <summary>
        /// The BindProperty Name string, not the property name, must match the form field name, so
        /// changing either side on its own stops that value from binding.
        /// </summary>
        [BindProperty(Name = "company_name"), Display(Name = "상호 명")]
        public string? CompanyName { get; set; } = null;
        [BindProperty(Name = "company_reg_no"), Display(Name = "사업자 등록 번호")]
        public string? CompanyRegNo { get; set; } = null;
        [BindProperty(Name = "company_owner"), Display(Name = "대표자 명")]
        public string? CompanyOwner { get; set; } = null;
        [BindProperty(Name = "company_tel"), Display(Name = "대표 전화번호")]
        public string? CompanyTel { get; set; } = null;
        [BindProperty(Name = "company_fax"), Display(Name = "FAX 번호")]
        public string? CompanyFax { get; set; } = null;
        [BindProperty(Name = "company_retail_sale_no"), Display(Name = "통신판매업 신고번호")]
        public string? CompanyRetailSaleNo { get; set; } = null;
        [BindProperty(Name = "company_added_sale_no"), Display(Name = "부가통신 사업자번호")]
        public string? CompanyAddedSaleNo { get; set; } = null;
        /// <summary>
        /// This zip-code property carries the business-address label, so a view that uses its
        /// Display name shows an address caption for it.
        /// </summary>
        [BindProperty(Name = "company_zip_code"), Display(Name = "사업장 주소")]
        public string? CompanyZipCode { get; set; } = null;
        [BindProperty(Name = "company_hosting"), Display(Name = "호스팅 서비스")]
        public string? CompanyHosting { get; set; } = null;
        [BindProperty(Name = "company_admin_name"), Display(Name = "정보관리책임자")]
        public string? CompanyAdminName { get; set; } = null;
        [BindProperty(Name = "company_admin_email"), Display(Name = "정보관리책임자 E-mail")]
        public string? CompanyAdminEmail { get; set; } = null;
        [BindProperty(Name = "company_site_url"), Display(Name = "사이트 주소")]
        public string? CompanySiteURL { get; set; } = null;
        [BindProperty(Name = "company_bank_owner"), Display(Name = "예금주")]
        public string? CompanyBankOwner { get; set; } = null;
        [BindProperty(Name = "company_bank_number"), Display(Name = "계좌번호")]
        public string? CompanyBankNumber { get; set; } = null;
        /// <summary>
        /// A posted value that is not a whole number fails to bind, which leaves this null and adds
        /// a model-state error.
        /// </summary>
        [BindProperty(Name = "company_bank_code"), Display(Name = "입금 계좌")]
        public int? CompanyBankCode { get; set; }
    }
}
