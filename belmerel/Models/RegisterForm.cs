/*
 * Binds the operator settings sign-up form: password strength minimums, banned nicknames, change
 * intervals, login-attempt limits and two sign-up switches. Each property reads the snake_case key
 * in its BindProperty Name. The numeric settings are nullable, so a field that is left blank or
 * omitted arrives as null rather than 0, and saving code has to treat the two differently.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Security.Principal;

namespace belmerel.Models
{
    /// <summary>
    /// 운영자 설정 - 회원가입 폼
    /// </summary>
    public class RegisterForm
    {
        [BindProperty(Name = "password_min_length"), Display(Name = "비밀번호 최소 길이")]
        public int? PasswordMinLength { get; set; }
        [BindProperty(Name = "password_uppercase_length"), Display(Name = "비밀번호 최소 대문자 수")]
        public int? PasswordUppercaseLength { get; set; }
        [BindProperty(Name = "password_numbers_length"), Display(Name = "비밀번호 최소 숫자 수")]
        public int? PasswordNumbersLength { get; set; }
        [BindProperty(Name = "password_specialchars_length"), Display(Name = "비밀번호 최소 특수문자 수")]
        public int? PasswordSpecialcharsLength { get; set; }
        [BindProperty(Name = "denied_nickname_list"), Display(Name = "금지 별명")]
        public string? DeniedNicknameList { get; set; } = null;
        [BindProperty(Name = "change_nickname_day"), Display(Name = "별명 갱신 주기")]
        public int? ChangeNicknameDay { get; set; }
        [BindProperty(Name = "change_email_day"), Display(Name = "이메일 갱신 주기")]
        public int? ChangeEmailDay { get; set; }
        [BindProperty(Name = "change_password_day"), Display(Name = "비밀번호 갱신 주기")]
        public int? ChangePasswordDay { get; set; }
        [BindProperty(Name = "max_login_try_count"), Display(Name = "로그인 시도 제한 횟수")]
        public int? MaxLoginTryCount { get; set; }
        [BindProperty(Name = "max_login_try_limit_second"), Display(Name = "로그인 시도 제한 시간")]
        public int? MaxLoginTryLimitSecond { get; set; }
        /// <summary>
        /// An unchecked HTML checkbox posts nothing, so both switches fall back to false unless the
        /// box was ticked.
        /// </summary>
        [BindProperty(Name = "is_register_block"), Display(Name = "회원가입 차단")]
        public bool IsRegisterBlock { get; set; } = false;
        /// <summary>
        /// The bound key is register_able even though the property is about email verification, so
        /// the form field must use that key.
        /// </summary>
        [BindProperty(Name = "register_able"), Display(Name = "회원가입 시 이메일 인증")]
        public bool IsRegisterEmailAuth { get; set; } = false;     
    }
}
