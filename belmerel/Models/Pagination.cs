/*
 * Works out total pages and the ten-page link group around the current page for a list view, and
 * keeps the caller's filter values so that page links can carry them. The constructor does all the
 * arithmetic once, and views then read the resulting properties and fields. Filter values come
 * from a plain object's public properties, and BuildQueryString turns them into a query-string
 * fragment.
 */
using Microsoft.AspNetCore.WebUtilities;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace belmerel.Models;

public class Pagination
{
    public int Page { get; set; } = 0;
    public int TotalRows { get; set; } = 0;
    public int TotalPage { get; set; } = 0;
    public int PerPage = 10;
    public int StartPage = 0;
    public int EndPage = 0;
    public int PageGroupSize = 10;
    public int CurrentPageGroup = 0;
    public int GroupStartPage = 0;
    public int GroupEndPage = 0;
    public int PrevGroupPage = 0;
    public int NextGroupPage = 0;

    public Pagination(int? totalRows, int page, int perPage, object queryParams)
    {
        // 각 페이지의 시작 위치
        this.Page = page;
        PerPage = perPage;



        // 전체 페이지
        TotalRows = totalRows ?? 0;
        // Rounds up, so 125 rows at 10 per page give 13 pages, and no rows give 0.
        TotalPage = (int)Math.Ceiling((double)TotalRows / perPage);

        // 페이지 시작
        CurrentPageGroup = (int)Math.Ceiling((double)Page / PageGroupSize);
        StartPage = (CurrentPageGroup - 1) * PageGroupSize + 1;
        EndPage = Math.Min(StartPage + PageGroupSize - 1, TotalPage);
        GroupStartPage -= PageGroupSize;
        GroupEndPage = ((Page - 1) / PageGroupSize + 1) * PageGroupSize;

        // The previous-group and next-group targets are clamped to page 1 and to TotalPage; with
        // StartPage 11 and EndPage 13 of 13 pages they are 1 and 13.
        PrevGroupPage = Math.Max(StartPage - PageGroupSize, 1);
        NextGroupPage = Math.Min(EndPage + 1, TotalPage);

        QueryStringParams = this.ToDictionary(queryParams);
    }

    // 첫 번째 페이지인지 여부
    public bool HasPreviousPage => this.Page > 1;
    // 마지막 페이지인지 여부
    public bool HasNextPage => this.Page < this.TotalPage;
    // 쿼리스트링 매개변수들을 담을 딕셔너리
    private Dictionary<string, string> QueryStringParams;

    /// <summary>
    /// Keeps only properties whose ToString is non-empty, so null or empty filters drop out while 0
    /// and false stay as "0" and "False".
    /// </summary>
    private Dictionary<string, string?> ToDictionary(object? obj)
    {
        var dict = new Dictionary<string, string?>();

        if (obj == null) return dict;

        PropertyInfo[] properties = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

        foreach (PropertyInfo prop in properties)
        {
            object? value = prop.GetValue(obj);
            string? stringValue = value?.ToString();
            if (!string.IsNullOrEmpty(stringValue))
            {
                dict.Add(prop.Name, stringValue);
            }
        }

        return dict;
    }

    /// <summary>
    /// 쿼리스트링 파라메터 생성
    /// </summary>
    /// <returns></returns>
    public string BuildQueryString()
    {
        if (QueryStringParams == null || QueryStringParams.Count == 0)
        {
            return "";
        }
        else return "&" + QueryHelpers.AddQueryString("", QueryStringParams).TrimStart('?');
    }
}
