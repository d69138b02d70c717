/*
 * Builds the navigation menu as a fixed two-level tree of Menu objects written out in code.
 * GetMenus is the class's only member and keeps no state, so every call yields the same eleven
 * top-level entries, each with its own list of children. Top-level entries carry Font Awesome
 * class strings prefixed with nav-icon, while every child uses the same far fa-circle icon. A
 * child's path usually starts with its parent's path, but not always: the entries under /User
 * point to /Director routes, so code that matches children to parents by path prefix would not
 * find them.
 */
namespace belmerel.Constants;

/// <summary>
/// Declared static with no fields, so there is nothing to initialise or share between callers, and
/// GetMenus is the only way to reach the tree.
/// </summary>
public static class MenuData
{
		/// <summary>
		/// Builds a new tree on every call, so callers may change it without affecting others.
		/// </summary>
		public static List<Menu> GetMenus()
		{
			// The list keeps the order written here, and that is not always Id order: under
			// Accounting, 7010 sits between 7006 and 7007, so any code that sorts by Id would move
			// it to the end of that group. Only top-level entries set Children; child entries
			// leave it out, so they hold whatever default Menu gives that property, and code
			// walking the tree should not assume more than two levels. The /예시 paths contain
			// non-ASCII characters, which a browser percent-encodes when they appear in a URL, so
			// a route or string compare against the raw text may need to decode first.
			return new List<Menu>
			{
				new Menu
				{
					// Top-level ids run 1 to 11 and child ids are parent*1000+n; keep new entries
					// unique under that scheme.
					Id = 1, Name = "Dashboard", Path = "/Dashboard", Icon = "nav-icon fas fa-tachometer-alt",
					Children = new List<Menu>
					{
						new Menu { Id = 1001, Name = "Dashboard v1", Path = "/Dashboard/v1", Icon = "far fa-circle"},
						new Menu { Id = 1002, Name = "Dashboard v2", Path = "/Dashboard/v2", Icon = "far fa-circle"},
						new Menu { Id = 1003, Name = "Dashboard v3", Path = "/Dashboard/v3", Icon = "far fa-circle"},
					}
				},
				new Menu 
				{ 
					Id = 2, Name = "Board", Path = "/Board", Icon = "nav-icon fas fa-copy",
					Children = new List<Menu>
					{
						new Menu { Id = 2001, Name = "게시판 관리", Path = "/Board/Management", Icon = "far fa-circle"},
						new Menu { Id = 2002, Name = "게시글 관리", Path = "/Board/List", Icon = "far fa-circle"}
					}
				}, 
				new Menu 
				{ 
					Id = 3, Name = "Charts", Path = "/Charts", Icon = "nav-icon fas fa-chart-pie",
					Children = new List<Menu>
					{
						new Menu { Id = 3001, Name = "ChartJS", Path = "/Charts/ChartJS", Icon = "far fa-circle"}
					}
				}, 
				new Menu { Id = 4, Name = "UI Elements", Path = "/UIElements", Icon = "nav-icon fas fa-tree",
					Children = new List<Menu>
					{
						new Menu { Id = 4001, Name = "General", Path = "/UIElements/General", Icon = "far fa-circle"},
					}
				}, 
				new Menu { Id = 5, Name = "Page", Path = "/Page", Icon = "nav-icon fas fa-edit",
					Children = new List<Menu>
					{
						new Menu { Id = 5001, Name = "배너", Path = "/Page/Banner", Icon = "far fa-circle"},
						new Menu { Id = 5002, Name = "팝업", Path = "/Page/Popup", Icon = "far fa-circle"},
						new Menu { Id = 5003, Name = "FAQ", Path = "/Page/Faq", Icon = "far fa-circle"},
						new Menu { Id = 5004, Name = "페이지", Path = "/Page/Document", Icon = "far fa-circle"},
					}
				}, 
				new Menu { Id = 6, Name = "Tables", Path = "/Tables", Icon = "nav-icon fas fa-table",
					Children = new List<Menu>
					{
						new Menu { Id = 6001, Name = "Simple Tables", Path = "/Tables/Simple", Icon = "far fa-circle"},
						new Menu { Id = 6002, Name = "DataTables", Path = "/Tables/DataTables", Icon = "far fa-circle"},
					}
				}, 
				new Menu { Id = 7, Name = "Accounting", Path = "/Accounting", Icon = "nav-icon fas fa-cog",
					Children = new List<Menu>
					{
						new Menu { Id = 7001, Name = "은행 계좌 관리", Path = "/Accounting/BankAccount", Icon = "far fa-circle"},
						new Menu { Id = 7002, Name = "거래처 관리", Path = "/Accounting/Client", Icon = "far fa-circle"},
						new Menu { Id = 7003, Name = "OTC 매수/매도/나의 내역", Path = "/Accounting/OTCTransactionHistory", Icon = "far fa-circle"},
						new Menu { Id = 7004, Name = "OTC 매수/매도/나의 내역 V2", Path = "/Accounting/OTCTransactionHistoryV2", Icon = "far fa-circle"},
						new Menu { Id = 7005, Name = "OTC 매수/매도 내역", Path = "/Accounting/OTCTransactionHistoryV3", Icon = "far fa-circle"},
						new Menu { Id = 7006, Name = "전체 거래 내역", Path = "/Accounting/TransactionHistory", Icon = "far fa-circle"},
						new Menu { Id = 7010, Name = "입출금 내역", Path = "/Accounting/InOutCash", Icon = "far fa-circle"},
						new Menu { Id = 7007, Name = "매매 내역", Path = "/Accounting/TradingHistory", Icon = "far fa-circle"},
						new Menu { Id = 7008, Name = "OTC 매매 내역", Path = "/Accounting/OTCTrade", Icon = "far fa-circle"},
						new Menu { Id = 7009, Name = "Total 주문리스트", Path = "/Accounting/TotalRequestList", Icon = "far fa-circle"},
					}
				}, 
				new Menu { Id = 8, Name = "Domain", Path = "/Domain", Icon = "nav-icon fas fa-book",
					Children = new List<Menu>
					{
						new Menu { Id = 8001, Name = "도메인 목록", Path = "/Domain/Domain", Icon = "far fa-circle"},
						new Menu { Id = 8002, Name = "현물 시장 관리", Path = "/Domain/MarketManagement", Icon = "far fa-circle"},
						new Menu { Id = 8003, Name = "선물 시장 관리", Path = "/Domain/FuturesMarketManagement", Icon = "far fa-circle"},
						new Menu { Id = 8004, Name = "통화 관리", Path = "/Domain/Currency", Icon = "far fa-circle"},
						new Menu { Id = 8005, Name = "해외 주식 관리", Path = "/Domain/FStock", Icon = "far fa-circle"},
					}
				}, 
				new Menu { Id = 9, Name = "예시", Path = "/예시", Icon = "nav-icon fas fa-desktop",
					Children = new List<Menu>
					{
						new Menu { Id = 9001, Name = "필터 예시", Path = "/예시/Filter", Icon = "far fa-circle"},
					}
				}, 
				new Menu { Id = 10, Name = "사용자 관리", Path = "/User", Icon = "nav-icon fas fa-users",
					Children = new List<Menu>
					{
						new Menu { Id = 10001, Name = "사용자 목록", Path = "/Director/User", Icon = "far fa-circle"},
						new Menu { Id = 10002, Name = "역할 목록", Path = "/Director/Role", Icon = "far fa-circle"},
					}
				}, 
				new Menu { Id = 11, Name = "Documentation", Path = "/Documentation", Icon = "nav-icon fas fa-book",
					Children = new List<Menu>
					{
						new Menu { Id = 11001, Name = "메뉴 1", Path = "/Documentation/Menu_1", Icon = "far fa-circle"},
						new Menu { Id = 11002, Name = "메뉴 2", Path = "/Documentation/Menu_2", Icon = "far fa-circle"},
						new Menu { Id = 11003, Name = "메뉴 3", Path = "/Documentation/Menu_3", Icon = "far fa-circle"},
						new Menu { Id = 11004, Name = "메뉴 4", Path = "/Documentation/Menu_4", Icon = "far fa-circle"}
					}
				},
			};
		}
}
