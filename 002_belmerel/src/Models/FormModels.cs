/*
 * Defines three settings forms as plain classes bound from posted fields: meta tags, company
 * details and registration rules. On each property, BindProperty maps a snake_case field name such
 * as meta_keywords to the property, and Display supplies the label a view shows. None of the
 * classes carries validation attributes, so whatever binds is kept as it is.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models;

/// <summary>
/// Every property is a nullable string, so a field that is missing or posted empty binds as null
/// rather than as an empty string.
/// </summary>
public class MetaForm
{
  [Display(Name = "Meta Keywords")]
  [BindProperty(Name = "meta_keywords")]
  public string? MetaKeyword { get; set; }

  [Display(Name = "Meta Description")]
  [BindProperty(Name = "meta_description")]
  public string? MetaDescription { get; set; }

  [Display(Name = "Meta Author")]
  [BindProperty(Name = "meta_author")]
  public string? MetaAuthor { get; set; }

  [Display(Name = "Meta Viewport")]
  [BindProperty(Name = "meta_viewport")]
  public string? MetaViewport { get; set; }

  [Display(Name = "Meta Application Name")]
  [BindProperty(Name = "meta_application_name")]
  public string? MetaApplicationName { get; set; }

  [Display(Name = "Meta Generator")]
  [BindProperty(Name = "meta_generator")]
  public string? MetaGenerator { get; set; }

  [Display(Name = "Meta Robots")]
  [BindProperty(Name = "meta_robots")]
  public string? MetaRobots { get; set; }

  [Display(Name = "Meta Adds")]
  [BindProperty(Name = "meta_adds")]
  public string? MetaAdds { get; set; }
}

/// <summary>
/// The bank details are split into a numeric code, an owner and an account number. The account
/// number is kept as a string, so leading zeros in it survive.
/// </summary>
public class CompanyForm
{
  [Display(Name = "상호 명")]
  [BindProperty(Name = "company_name")]
  public string? CompanyName { get; set; }

  [Display(Name = "사업자 등록 번호")]
  [BindProperty(Name = "company_reg_no")]
  public string? CompanyRegNo { get; set; }

  [Display(Name = "대표자 명")]
  [BindProperty(Name = "company_owner")]
  public string? CompanyOwner { get; set; }

  [Display(Name = "대표 전화번호")]
  [BindProperty(Name = "company_tel")]
  public string? CompanyTel { get; set; }

  [Display(Name = "FAX 번호")]
  [BindProperty(Name = "company_fax")]
  public string? CompanyFax { get; set; }

  [Display(Name = "통신판매업 신고번호")]
  [BindProperty(Name = "company_retail_sale_no")]
  public string? CompanyRetailSaleNo { get; set; }

  [Display(Name = "부가통신 사업자번호")]
  [BindProperty(Name = "company_added_sale_no")]
  public string? CompanyAddedSaleNo { get; set; }

  [Display(Name = "사업장 주소")]
  [BindProperty(Name = "company_zip_code")]
  public string? CompanyZipCode { get; set; }

  [Display(Name = "호스팅 서비스")]
  [BindProperty(Name = "company_hosting")]
  public string? CompanyHosting { get; set; }

  [Display(Name = "정보관리책임자")]
  [BindProperty(Name = "company_admin_name")]
  public string? CompanyAdminName { get; set; }

  [Display(Name = "정보관리책임자 E-mail")]
  [BindProperty(Name = "company_admin_email")]
  public string? CompanyAdminEmail { get; set; }

  [Display(Name = "사이트 주소")]
  [BindProperty(Name = "company_site_url")]
  public string? CompanySiteURL { get; set; }

  /// <summary>
  /// Because this is int?, a blank field leaves it null. Non-numeric text fails binding and adds a
  /// model-state error instead of a value.
  /// </summary>
  [Display(Name = "입금 계좌")]
  [BindProperty(Name = "company_bank_code")]
  public int? CompanyBankCode { get; set; }

  [Display(Name = "예금주")]
  [BindProperty(Name = "company_bank_owner")]
  public string? CompanyBankOwner { get; set; }

  [Display(Name = "계좌번호")]
  [BindProperty(Name = "company_bank_number")]
  public string? CompanyBankNumber { get; set; }
}

/// <summary>
/// The switches are non-nullable bools, so a checkbox that is not posted leaves false. The limits
/// are nullable ints, so an empty box means null, which is distinct from an explicit 0.
/// </summary>
public class RegisterForm
{
  [Display(Name = "회원가입 차단")]
  [BindProperty(Name = "is_register_block")]
  public bool IsRegisterBlock { get; set; }
  
  /// <summary>
  /// The posted field name register_able binds to this flag, not the property name.
  /// </summary>
  [Display(Name = "회원가입 시 이메일 인증")]
  [BindProperty(Name = "register_able")]
  public bool IsRegisterEmailAuth { get; set; }

  /// <summary>
  /// No range attribute applies to these counts, so zero or negative values bind unchanged.
  /// </summary>
  [Display(Name = "비밀번호 최소 길이")]
  [BindProperty(Name = "password_min_length")]
  public int? PasswordMinLength { get; set; }
  
  [Display(Name = "비밀번호 최소 대문자 수")]
  [BindProperty(Name = "password_uppercase_length")]
  public int? PasswordUppercaseLength { get; set; }
  
  [Display(Name = "비밀번호 최소 숫자 수")]
  [BindProperty(Name = "password_numbers_length")]
  public int? PasswordNumbersLength { get; set; }
  
  [Display(Name = "비밀번호 최소 특수문자 수")]
  [BindProperty(Name = "password_specialchars_length")]
  public int? PasswordSpecialcharsLength { get; set; }

  
  /// <summary>
  /// Held as one string, with no format enforced here.
  /// </summary>
  [Display(Name = "금지 별명")]
  [BindProperty(Name = "denied_nickname_list")]
  public string? DeniedNicknameList { get; set; }
  
  [Display(Name = "별명 갱신 주기")]
  [BindProperty(Name = "change_nickname_day")]
  public int? ChangeNicknameDay { get; set; }
  
  [Display(Name = "이메일 갱신 주기")]
  [BindProperty(Name = "change_email_day")]
  public int? ChangeEmailDay { get; set; }
  
  [Display(Name = "비밀번호 갱신 주기")]
  [BindProperty(Name = "change_password_day")]
  public int? ChangePasswordDay { get; set; }
  
  [Display(Name = "로그인 시도 제한 횟수")]
  [BindProperty(Name = "max_login_try_count")]
  public int? MaxLoginTryCount { get; set; }
  
  [Display(Name = "로그인 시도 제한 시간")]
  [BindProperty(Name = "max_login_try_limit_second")]
  public int? MaxLoginTryLimitSecond { get; set; }
}
