/*
 * Checks code that reads the current HTTP request: client IP lookup and PageUtil's paging bars.
 * Each test builds a request with SimpleWorkerRequest and sets it as HttpContext.Current only for
 * the render call. It then inspects the returned HTML for links, page windows, totals and script
 * calls.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Hosting;
    using PushPlatform.Common.Util;
    using Xunit;

    public class WebContextTests
    {
        /// <summary>
        /// Clearing HttpContext.Current in finally keeps one test's request from leaking into later
        /// code on the same thread.
        /// </summary>
        private static string InRequest(string page, string query, Func<string> render)
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest(page, query, new StringWriter()));
            try
            {
                return render();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void ClientIpIsTheRemoteAddress()
        {
            // Both helpers return this request's remote address, 127.0.0.1.
            Assert.Equal("127.0.0.1", InRequest("list.aspx", "", HttpHelper.GetClientIp));
            Assert.Equal("127.0.0.1", InRequest("list.aspx", "", new IpAddressHelper().GetClientIp));
        }

        [Fact]
        public void PageUrlShowsAWindowAroundTheIndex()
        {
            // 200 records at 10 per page make 20 pages, and with page 10 current the shown links
            // run from 7 to 14, three before and four after the index. The query's PageIndex is
            // replaced in place, keys come out lower-cased and values URL-encoded, and the link
            // labelled 上一页 points to page 9.
            string bar = InRequest("list.aspx", "PageIndex=3&Name=a b", () => PageUtil.PageUrl(200, 10, 10));
            Assert.Contains("<li class=\"active\"><a href=\"", bar);
            Assert.Contains("pageindex=9&name=a+b\" myPageIndex=\"9\" >上一页", bar);
            for (int i = 1; i <= 20; i++)
                Assert.Equal(i >= 7 && i <= 14, bar.Contains("myPageIndex=\"" + i + "\" >" + i + "<"));
            // 10 records at 10 per page make a single page, which yields no bar at all.
            Assert.Equal("", InRequest("list.aspx", "", () => PageUtil.PageUrl(10, 1, 10)));
            // With no PageIndex in the query, pageindex is appended after the kept keys, and the
            // bare top entry does not appear.
            Assert.Contains("?name=a&pageindex=1\"", InRequest("list.aspx", "top&Name=a", () => PageUtil.PageUrl(20, 2, 10)));
        }

        [Fact]
        public void WebBarsJumpTenPagesAndCount()
        {
            // 300 records in pages of 10 make 30 pages; from page 15 the arrows jump ten pages,
            // back to 5 and forward to 25, and the footer shows the page and record totals.
            string bar = InRequest("list.aspx", "", () => PageUtil.PageUrl_Web(300, 15, 10));
            Assert.Contains("myPageIndex=\"5\" ><i class=\"fa fa-angle-left\"></i><i", bar);
            Assert.Contains("myPageIndex=\"25\" ><i class=\"fa fa-angle-right\"></i><i", bar);
            Assert.Contains("共30页，300条数据", bar);
            Assert.Contains("共1页，5条数据", InRequest("list.aspx", "", () => PageUtil.PageUrl_Web(5, 1, 10)));

            // Jumping ten pages from 21 would pass page 30, so the forward arrow is disabled; the
            // input form's button link starts at pageindex=1.
            string input = InRequest("list.aspx", "", () => PageUtil.PageUrl_Web_InputPage(300, 21, 10));
            Assert.Contains("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-right\"></i><i", input);
            Assert.Contains("locationPath=\"", input);
            Assert.Contains("pageindex=1\" class=\"btn btn-white\">确定", input);
        }

        [Fact]
        public void ScriptBarsCallPaging()
        {
            // The script bar emits onclick Paging(n) calls instead of page hrefs, and on page 1
            // the previous link is disabled.
            string bar = InRequest("list.aspx", "", () => PageUtil.PageUrl_JS(50, 1, 10));
            Assert.Contains("<li class=\"disabled\"><a href=\"javascript:void(0);\">上一页", bar);
            Assert.Contains("onclick=\"Paging(2)\"  myPageIndex=\"2\" >下一页", bar);
            // A url, form and modal id are passed as extra quoted Paging arguments, and page 5 of
            // 5 disables the next link.
            string search = InRequest("list.aspx", "", () => PageUtil.PageUrl_JS(50, 5, 10, "/search", "form1", "modal1"));
            Assert.Contains("onclick=\"Paging(4,'/search','form1','modal1')\"  myPageIndex=\"4\" >上一页", search);
            Assert.Contains("<li class=\"disabled\"><a href=\"javascript:void(0);\">下一页", search);
        }
    }
}
