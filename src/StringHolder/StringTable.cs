using System.Collections.Generic;
using System.Configuration;

namespace StringHolder
{
	/// <summary>
	/// 字符串表：程序中按编号取用的全部字符串。
	/// 网站地址的根取自程序 .config 的 appSettings["NovelServer"]。
	/// </summary>
	internal static class StringTable
	{
		private static readonly string Site = ConfigurationManager.AppSettings["NovelServer"] ?? "http://127.0.0.1:8808/";

		private const string Check = " ✔";

		private const string Anchors = "n1={1}&c1={2}&n2={3}&c2={4}&n3={5}&c3={6}";

		private static readonly Dictionary<int, string> Table = new Dictionary<int, string>
		{
			// 阅读器 FormReader
			{ 4214, "show" }, { 4226, "隐藏目录 (F11)" }, { 4256, "clearContent" },
			{ 4270, "章节内容获取失败，请稍后重试或点击换源。" }, { 4284, "showContent" },
			{ 4310, "|" }, { 4316, "|" }, { 4322, "|" }, { 4328, "setStyle" }, { 4352, "setWidth" }, { 4372, "scrollTop" },
			{ 4386, Check }, { 4392, Check }, { 4398, Check }, { 4404, Check }, { 4410, Check }, { 4416, Check },
			{ 4422, "0" }, { 4428, "1" }, { 4434, "2" }, { 4440, "3" }, { 4446, "4" }, { 4452, "5" },
			{ 4458, Check }, { 4464, Check }, { 4470, Check }, { 4476, Check }, { 4482, Check }, { 4488, Check },
			{ 4494, Check }, { 4500, Check }, { 4506, Check }, { 4512, Check },
			{ 4518, "微软雅黑" }, { 4526, "宋体" }, { 4534, "楷体" }, { 4546, "黑体" },
			{ 4554, Check }, { 4560, Check }, { 4566, Check }, { 4572, Check },
			{ 4578, "prev" }, { 4584, "已经是第一章了！" }, { 4604, "next" }, { 4610, "已经是最新章节了，正在检查更新..." },
			{ 4632, "prev" }, { 4638, "show" }, { 4650, "隐藏目录 (F11)" }, { 4680, "next" },
			{ 4686, "larger" }, { 4692, "smaller" }, { 4698, "focusPage" },
			{ 4712, "show" }, { 4724, "hide" }, { 4736, "显示目录 (F11)" },
			{ 4768, "hide" }, { 4780, "show" }, { 4792, "隐藏目录 (F11)" },
			{ 4822, "prev" }, { 4828, "next" },
			{ 4834, "0" }, { 4840, "1" }, { 4846, "2" }, { 4852, "3" }, { 4858, "4" }, { 4864, "5" },
			{ 4870, "smaller" }, { 4876, "larger" }, { 4882, "larger" }, { 4888, "smaller" },
			{ 4894, "微软雅黑" }, { 4902, "宋体" }, { 4910, "楷体" }, { 4922, "黑体" }, { 4930, "showContent" },
			{ 4956, "pnlMain" }, { 4972, "btnReload" }, { 4996, "换源" }, { 5008, "btnFont" }, { 5028, "字体" },
			{ 5040, "btnFontSmaller" }, { 5062, "缩小字号 (-)" }, { 5086, "btnFontLarger" }, { 5108, "放大字号 (+)" },
			{ 5132, "btnTheme" }, { 5152, "主题" }, { 5164, "btnNext" }, { 5184, "下一章 (→)" },
			{ 5206, "btnPrev" }, { 5224, "上一章 (←)" }, { 5246, "btnFrame" },
			{ 5268, "layeredPanel.Canvas" }, { 5306, "layeredPanel" }, { 5330, "webBrowser" },
			{ 5356, "微软雅黑" }, { 5364, "menuTheme" },
			{ 5410, "微软雅黑" }, { 5424, "menuTheme0" }, { 5440, "素雅白" },
			{ 5448, "微软雅黑" }, { 5462, "menuTheme1" }, { 5478, "护眼绿" },
			{ 5486, "微软雅黑" }, { 5500, "menuTheme2" }, { 5516, "羊皮纸" },
			{ 5524, "微软雅黑" }, { 5538, "menuTheme3" }, { 5554, "天空蓝" },
			{ 5562, "微软雅黑" }, { 5576, "menuTheme4" }, { 5592, "樱花粉" },
			{ 5600, "微软雅黑" }, { 5614, "menuTheme5" }, { 5630, "夜间" },
			{ 5638, "微软雅黑" }, { 5646, "menuFont" },
			{ 5692, "menuFont0" }, { 5706, "微软雅黑" }, { 5714, "menuFont1" }, { 5728, "宋体" },
			{ 5736, "menuFont2" }, { 5750, "楷体" }, { 5758, "menuFont3" }, { 5772, "黑体" }, { 5780, "FormReader" },

			// 主窗口 FormMain
			{ 7654, "有小说" }, { 7666, "有小说 - 我的书架" }, { 7686, "有小说 - 最新上架" }, { 7706, "有小说 - 全文搜索" },
			{ 7726, "删除书籍" }, { 7738, "正在删除《" }, { 7744, "》，请稍候..." },
			{ 7762, "加载章节" }, { 7770, "正在加载章节，请稍候..." }, { 7794, "提示" },
			{ 7802, "btnSetting" }, { 7826, "help.html" }, { 7848, "." }, { 7944, "explorer.exe" },
			{ 7972, "picLogo" }, { 8006, "微软雅黑" }, { 8018, "btnBooks" }, { 8040, "微软雅黑" }, { 8052, "btnSearch" },
			{ 8076, "微软雅黑" }, { 8088, "btnTop" }, { 8106, "panelBooks" }, { 8128, "picTitle" },
			{ 8162, "panelTop" }, { 8180, "panelSearch" }, { 8204, "panelStatus.Canvas" }, { 8248, "panelStatus" },
			{ 8278, "微软雅黑" }, { 8290, "lblStatus" }, { 8314, "微软雅黑" }, { 8330, "{0}%" }, { 8346, "progressBar" },
			{ 8370, "defaultAnimation.BlindCoeff" }, { 8416, "defaultAnimation.MosaicCoeff" },
			{ 8464, "defaultAnimation.MosaicShift" }, { 8512, "defaultAnimation.ScaleCoeff" },
			{ 8558, "defaultAnimation.SlideCoeff" },
			{ 8604, "微软雅黑" }, { 8612, "lblHelp" }, { 8636, "帮助" }, { 8644, "微软雅黑" },
			{ 8684, "$this.Icon" }, { 8708, "FormMain" }, { 8728, "btnSetting" }, { 8752, "系统设置" },

			// 单实例检查
			{ 10662, ".vshost.exe" }, { 10668, ".exe" },

			// Utils
			{ 12178, "-" }, { 12184, "setBar" },
			{ 12200, Site }, { 12242, "Mozilla/5.0 (Windows NT 6.1; WOW64) YouBook" },
			{ 12516, "^\uFEFF" }, { 12532, "" },
			{ 12538, Site }, { 12580, "utf-8" }, { 12590, "Mozilla/5.0 (Windows NT 6.1; WOW64) YouBook" },
			{ 12864, "\r\n?" }, { 12880, "\n" }, { 12886, "YouBook.ini" },
			{ 12912, Site + "book/{0}" },
			{ 13048, Site + "update/{0}?" + Anchors },
			{ 13272, Site + "chapter/{0}?url={1}" },
			{ 13374, Site + "prev/{0}?" + Anchors + "&count={7}" },
			{ 13624, Site + "next/{0}?" + Anchors + "&count={7}" },
			{ 13874, Site + "similar/{0}?cmd={1}" },
			{ 13996, Site + "search?keyword={0}&page={1}" },
			{ 14222, "/" }, { 14228, "books/" }, { 14244, "books/books.db" }, { 14270, "books/{0}/" },
			{ 14294, "books/{0}/cover.png" }, { 14334, "books/{0}/book.db" }, { 14368, "books/{0}/{1}.txt" },

			// 程序集解析
			{ 14412, "YouBook.Assemblies." }
		};

		internal static string GetString(int id)
		{
			return Table[id];
		}
	}
}
