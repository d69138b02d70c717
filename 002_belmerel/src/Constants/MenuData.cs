/*
 * Builds the fixed navigation tree as nested Menu objects, with top-level entries for /Home/Index,
 * /Admin/Manage, /Admin/Document and /Admin/FAQ. Two of these carry child entries. Leaf entries
 * set Children to null rather than an empty list, so any code walking the tree has to check for
 * null before descending.
 */
namespace belmerel.Constants;

public static class MenuData
{
  /// <summary>
  /// Returns a freshly built list on each call, so a caller that changes or reorders it does not
  /// affect what the next caller gets. Ids are unique across the whole tree, not only within one
  /// level.
  /// </summary>
  public static List<Menu> GetMenus()
  {
    var menus = new List<Menu>
    {
      new() 
      { 
        Id = 1, Name = "홈", Path = "/Home/Index", Icon = "fa-solid fa-house", Children = null
      },
      new() 
      { 
        Id = 2, Name = "사이트 관리", Path = "/Admin/Manage", Icon = "fa-solid fa-gear",
        Children = new List<Menu> {
          new () { 
            Id = 3, Name = "Basic Config", Path = "/Admin/Manage", Icon = "fa-solid ", Children = null
          },
          new () { 
            Id = 4, Name = "Meta Global", Path = "/Admin/MetaGlobal", Icon = "fa-solid ", Children = null
          },
          new () { 
            Id = 5, Name = "Company", Path = "/Admin/Company", Icon = "fa-solid ", Children = null
          },
          new () { 
            Id = 6, Name = "회원가입", Path = "/Admin/Register", Icon = "fa-solid ", Children = null
          },
          new () { 
            Id = 10, Name = "디자인 설정", Path = "/Admin/Design", Icon = "fa-solid ", Children = null
          }
        } 
      },
      new() 
      { 
        Id = 12, Name = "문서 관리", Path = "/Admin/Document", Icon = "fa-solid fa-file-lines", Children = null
      },
      new() 
      { 
        Id = 13, Name = "FAQ 관리", Path = "/Admin/FAQ", Icon = "fa-solid fa-question-circle",
        Children = new List<Menu> {
          new () { 
            Id = 14, Name = "분류 관리", Path = "/Admin/FAQCategory", Icon = "fa-solid ", Children = null
          },
          new () { 
            Id = 15, Name = "항목 관리", Path = "/Admin/FAQItem", Icon = "fa-solid ", Children = null
          }
        } 
      }
    };

    return menus;
  }
}
