/*
 * Builds pagination bars as HTML strings for the current ASP.NET request. Each public method
 * copies the request's query string into a dictionary with lowercased keys and turns recordCount
 * and pageSize into a page count. It then clamps index into that range, places a window of nine
 * page numbers around it, and emits previous, number and next items. The link-based variants build
 * hrefs with GetPageUrl, which rewrites the pageindex entry of that dictionary on each call, while
 * the two _JS variants emit onclick calls to a client Paging function. All of them read
 * HttpContext.Current, so they must run during a request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace PushPlatform.Common.Util
{
    public static class PageUtil
    {
        public static string PageUrl(int recordCount, int index, int pageSize)
        {

            // Keys are lowercased so GetPageUrl finds an existing pageindex parameter in any
            // casing. If two keys differ only in case, the later one wins, and entries without a
            // key are dropped.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (key != null) dic[key.ToLower()] = HttpContext.Current.Request.QueryString[key];
            }
            // Example: 95 records at 10 per page give ceil(9.5) = 10 pages. With no records the
            // count is 0, and any index of 1 or more is clamped to 0.
            int pageCount = (int)Math.Ceiling((double)recordCount / pageSize);
            if (index > pageCount) index = pageCount;
            else if (index < 1) index = 1;
            // A single page or no page at all produces no bar, so the caller gets an empty string.
            if (pageCount <= 1) return "";

            int beginPage = 1;
            if (pageCount > 9)
            {
                // The loop widens the range [pre, next] by one page per side on each pass until
                // eight steps are spent. A side stuck at 1 or at pageCount hands its steps to the
                // other side, so the window covers nine pages. With 20 pages, index 3 gives pre 1,
                // index 10 gives pre 6, and index 20 gives pre 12.
                int times = 8;
                int pre = index;
                int next = index;
                while (times > 0)
                {
                    // These flags record whether each side moved on this pass, so times drops by
                    // the number of pages actually added.
                    bool alreadyPre = false, alreadyNext = false;
                    if (pre > 1)
                    {
                        alreadyPre = true;
                        pre--;
                    }
                    if (next < pageCount)
                    {
                        alreadyNext = true;
                        next++;
                    }

                    if (alreadyPre) times--;
                    if (alreadyNext) times--;

                    // With more than nine pages both sides cannot be stuck before the steps run
                    // out, but this decrement still keeps the loop finite.
                    if (!alreadyPre && !alreadyNext) times--;
                }
                beginPage = pre;
            }

            StringBuilder sb = new StringBuilder();
            // The output is one HTML fragment with one element per line: a centred pagination div
            // around a ul of li items.
            sb.AppendLine("<!-- Pagination: Aligned center -->");
            sb.AppendLine("<div class=\"pagination pagination-large pagination-centered margin-none\">");
            sb.AppendLine("<ul class=\"pagination pagination-centered margin-none\">");

            //上一页
            int prevPageIndex = index <= 1 ? 1 : index - 1;
            // prevPageIndex is index - 1 here, because this branch runs only for index 2 or more.
            // On page 1 the button is rendered disabled with a '#' link.
            if (1 < index)
            {
                sb.AppendLine("<li><a href=\"" + GetPageUrl(prevPageIndex, dic) + "\" myPageIndex=\"" + prevPageIndex + "\" >上一页</a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"#\">上一页</a></li>");
            }

            //其他页
            int length = beginPage + 9;
            // length is one past the last page of the nine-page window. With nine pages or fewer,
            // beginPage is 1, the pageCount bound ends the loop, and every page is listed.
            for (int i = beginPage; i <= pageCount && i < length; i++)
            {
                string actived = "";
                // The current page's item gets the active class; the other items get an empty
                // attribute slot.
                if (i == index) //当前页
                {
                    actived = "class=\"active\"";
                }
                // With more than 9 pages, once index passes 5, the first number of the window is
                // dropped; with index 10 of 20 the bar shows 7 to 14.
                if (pageCount > 9 && index > 5 && i == beginPage) continue;
                // The href carries the URL from GetPageUrl, and myPageIndex repeats the target
                // page number as a plain attribute.
                sb.AppendLine("<li " + actived + "><a href=\"" + GetPageUrl(i, dic) + " \"  myPageIndex=\"" + i + "\" >" + i + "</a></li>");
            }

            //下一页
            int nextPageIndex = index < pageCount ? index + 1 : index;
            // On the last page the next item is rendered disabled.
            if (index < pageCount)
            {
                sb.AppendLine("<li><a href=\"" + GetPageUrl(nextPageIndex, dic) + "\"   myPageIndex=\"" + nextPageIndex + "\" >下一页</a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"#\">下一页</a></li>");
            }

            sb.AppendLine("</ul>");
            sb.AppendLine("</div>");
            sb.AppendLine("<!-- // Pagination: Aligned center END -->");

            return sb.ToString();
        }

        public static string PageUrl_Web(int recordCount, int index, int pageSize)
        {

            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (key != null) dic[key.ToLower()] = HttpContext.Current.Request.QueryString[key];
            }
            // Unlike PageUrl there is no early return here, so a single page still gets a bar.
            // With no records, no page numbers are listed and every arrow is disabled, while the
            // totals span still reports 0 pages.
            int pageCount = (int)Math.Ceiling((double)recordCount / pageSize);
            if (index > pageCount) index = pageCount;
            else if (index < 1) index = 1;

            int beginPage = 1;
            if (pageCount > 9)
            {
                int times = 8;
                int pre = index;
                int next = index;
                while (times > 0)
                {
                    bool alreadyPre = false, alreadyNext = false;
                    if (pre > 1)
                    {
                        alreadyPre = true;
                        pre--;
                    }
                    if (next < pageCount)
                    {
                        alreadyNext = true;
                        next++;
                    }

                    if (alreadyPre) times--;
                    if (alreadyNext) times--;

                    if (!alreadyPre && !alreadyNext) times--;
                }
                beginPage = pre;
            }

            StringBuilder sb = new StringBuilder();

            // The arrows are Font Awesome angle icons: two icons for a ten-page jump and one for a
            // single step.
            sb.AppendLine("<ul class=\"pagination pagination-split pull-right nm_pages\">");

            //上一页
            int prevPageIndex = index <= 1 ? 1 : index - 1;
            // Jumps back ten pages; from index 14 the target is 4, and
            // from 10 or less the button is disabled.
            int prevTenIndex = index <= 10 ? 1 : index - 10;
            // The ten-back item is emitted before the one-back item, so the double arrow sits
            // leftmost. On page 1 both are emitted disabled in a single line.
            if (1 < index)
            {
                if (10 < index)
                {
                    sb.AppendLine("<li><a href=\"" + GetPageUrl(prevTenIndex, dic) + "\" myPageIndex=\"" + prevTenIndex + "\" ><i class=\"fa fa-angle-left\"></i><i class=\"fa fa-angle-left\"></i></a></li>");
                }
                else
                {
                    sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-left\"></i><i class=\"fa fa-angle-left\"></i></a></li>");
                }
                sb.AppendLine("<li><a href=\"" + GetPageUrl(prevPageIndex, dic) + "\" myPageIndex=\"" + prevPageIndex + "\" ><i class=\"fa fa-angle-left\"></i></a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-left\"></i><i class=\"fa fa-angle-left\"></i></a></li><li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-left\"></i></a></li>");
            }

            //其他页
            int length = beginPage + 9;
            for (int i = beginPage; i <= pageCount && i < length; i++)
            {
                string actived = "";
                if (i == index) //当前页
                {
                    actived = "class=\"active\"";
                }
                // As in PageUrl, once index passes 5 the first number of the window is left out,
                // so eight numbers show.
                if (pageCount > 9 && index > 5 && i == beginPage) continue;
                sb.AppendLine("<li " + actived + "><a href=\"" + GetPageUrl(i, dic) + " \"  myPageIndex=\"" + i + "\" >" + i + "</a></li>");
            }

            //下一页
            int nextPageIndex = index < pageCount ? index + 1 : index;
            // Jumps forward ten pages; with 30 pages, index 15 goes to 25, and index 21 or more
            // disables the button.
            int nextTenIndex = index < (pageCount - 10) ? index + 10 : pageCount;
            // The right side mirrors the left: one-forward first, then ten-forward, which is
            // enabled only when index + 10 still fits within pageCount.
            if (index < pageCount)
            {
                sb.AppendLine("<li><a href=\"" + GetPageUrl(nextPageIndex, dic) + "\"   myPageIndex=\"" + nextPageIndex + "\" ><i class=\"fa fa-angle-right\"></i></a></li>");
                if (index <= (pageCount - 10))
                {
                    sb.AppendLine("<li><a href=\"" + GetPageUrl(nextTenIndex, dic) + "\"   myPageIndex=\"" + nextTenIndex + "\" ><i class=\"fa fa-angle-right\"></i><i class=\"fa fa-angle-right\"></i></a></li>");
                }
                else
                {
                    sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-right\"></i><i class=\"fa fa-angle-right\"></i></a></li>");
                }
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-right\"></i></a></li><li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-right\"></i><i class=\"fa fa-angle-right\"></i></a></li>");
            }
            sb.AppendLine("</ul>");
            // The totals span is appended after the list; for example, 25 records at 10 per page
            // report 3 pages and 25 records.
            sb.AppendLine("<span style=\"color:#797979;\" class=\"pull-right\">共" + pageCount + "页，" + recordCount + "条数据</span>");

            return sb.ToString();
        }

        /// <summary>
        /// 网站开发前端分页控件(输入页数)
        /// </summary>
        /// <param name="recordCount"></param>
        /// <param name="index"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static string PageUrl_Web_InputPage(int recordCount, int index, int pageSize)
        {

            // The paging math and arrow logic match PageUrl_Web; this method only adds a
            // jump-to-page box after the totals.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (key != null) dic[key.ToLower()] = HttpContext.Current.Request.QueryString[key];
            }
            int pageCount = (int)Math.Ceiling((double)recordCount / pageSize);
            if (index > pageCount) index = pageCount;
            else if (index < 1) index = 1;

            int beginPage = 1;
            if (pageCount > 9)
            {
                int times = 8;
                int pre = index;
                int next = index;
                while (times > 0)
                {
                    bool alreadyPre = false, alreadyNext = false;
                    if (pre > 1)
                    {
                        alreadyPre = true;
                        pre--;
                    }
                    if (next < pageCount)
                    {
                        alreadyNext = true;
                        next++;
                    }

                    if (alreadyPre) times--;
                    if (alreadyNext) times--;

                    if (!alreadyPre && !alreadyNext) times--;
                }
                beginPage = pre;
            }

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<ul class=\"pagination pagination-split pull-right nm_pages\">");

            //上一页
            int prevPageIndex = index <= 1 ? 1 : index - 1;
            // Both ten-page targets are computed as in PageUrl_Web. With 12 pages, index 12
            // enables ten-back to page 2 and disables ten-forward.
            int prevTenIndex = index <= 10 ? 1 : index - 10;
            if (1 < index)
            {
                if (10 < index)
                {
                    sb.AppendLine("<li><a href=\"" + GetPageUrl(prevTenIndex, dic) + "\" myPageIndex=\"" + prevTenIndex + "\" ><i class=\"fa fa-angle-left\"></i><i class=\"fa fa-angle-left\"></i></a></li>");
                }
                else
                {
                    sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-left\"></i><i class=\"fa fa-angle-left\"></i></a></li>");
                }
                sb.AppendLine("<li><a href=\"" + GetPageUrl(prevPageIndex, dic) + "\" myPageIndex=\"" + prevPageIndex + "\" ><i class=\"fa fa-angle-left\"></i></a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-left\"></i><i class=\"fa fa-angle-left\"></i></a></li><li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-left\"></i></a></li>");
            }

            //其他页
            int length = beginPage + 9;
            for (int i = beginPage; i <= pageCount && i < length; i++)
            {
                string actived = "";
                if (i == index) //当前页
                {
                    actived = "class=\"active\"";
                }
                if (pageCount > 9 && index > 5 && i == beginPage) continue;
                sb.AppendLine("<li " + actived + "><a href=\"" + GetPageUrl(i, dic) + " \"  myPageIndex=\"" + i + "\" >" + i + "</a></li>");
            }

            //下一页
            int nextPageIndex = index < pageCount ? index + 1 : index;
            int nextTenIndex = index < (pageCount - 10) ? index + 10 : pageCount;
            if (index < pageCount)
            {
                sb.AppendLine("<li><a href=\"" + GetPageUrl(nextPageIndex, dic) + "\"   myPageIndex=\"" + nextPageIndex + "\" ><i class=\"fa fa-angle-right\"></i></a></li>");
                // This enables ten-forward for index <= pageCount - 10; with 30 pages that means
                // index 20 or less.
                if (index <= (pageCount - 10))
                {
                    sb.AppendLine("<li><a href=\"" + GetPageUrl(nextTenIndex, dic) + "\"   myPageIndex=\"" + nextTenIndex + "\" ><i class=\"fa fa-angle-right\"></i><i class=\"fa fa-angle-right\"></i></a></li>");
                }
                else
                {
                    sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-right\"></i><i class=\"fa fa-angle-right\"></i></a></li>");
                }
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-right\"></i></a></li><li class=\"disabled\"><a href=\"#\"><i class=\"fa fa-angle-right\"></i><i class=\"fa fa-angle-right\"></i></a></li>");
            }
            sb.AppendLine("</ul>");
            sb.AppendLine("<span style=\"color:#797979;\" class=\"pull-right\">共" + pageCount + "页，" + recordCount + "条数据</span>");
            //添加输入页数
            sb.AppendLine("<div class=\"pull-right skipPage\">");
            sb.AppendLine("<div class=\"form-inline\">");
            sb.AppendLine("<div class=\"form-group\">");
            sb.AppendLine("<span class=\"form-control\">跳转到第</span>");
            sb.AppendLine("</div><div class=\"form-group\"><input type=\"text\" id=\"inputPage\" class=\"form-control\" /></div><div class=\"form-group\"><span class=\"form-control\">页</span></div><div class=\"form-group\">");
            // locationPath holds the URL for page 1 with every other query parameter kept. The
            // number typed into the inputPage box is not read by this method.
            sb.AppendLine("<button type=\"button\" locationPath=\"" + GetPageUrl(1, dic) + "\" class=\"btn btn-white\">确定</button>");
            sb.AppendLine("</div></div></div> ");
            return sb.ToString();
        }

        public static string PageUrl_JS(int recordCount, int index, int pageSize)
        {

            // The query string is collected as in the other variants, but the links here call
            // Paging with a page number instead of carrying a URL.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (key != null) dic[key.ToLower()] = HttpContext.Current.Request.QueryString[key];
            }
            int pageCount = (int)Math.Ceiling((double)recordCount / pageSize);
            if (index > pageCount) index = pageCount;
            else if (index < 1) index = 1;
            // As in PageUrl, a single page or no records yields an empty string.
            if (pageCount <= 1) return "";

            int beginPage = 1;
            if (pageCount > 9)
            {
                int times = 8;
                int pre = index;
                int next = index;
                while (times > 0)
                {
                    bool alreadyPre = false, alreadyNext = false;
                    if (pre > 1)
                    {
                        alreadyPre = true;
                        pre--;
                    }
                    if (next < pageCount)
                    {
                        alreadyNext = true;
                        next++;
                    }

                    if (alreadyPre) times--;
                    if (alreadyNext) times--;

                    if (!alreadyPre && !alreadyNext) times--;
                }
                beginPage = pre;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!-- Pagination: Aligned center -->");
            sb.AppendLine("<div class=\"pagination pagination-large pagination-centered margin-none\">");
            sb.AppendLine("<ul class=\"pagination pagination-centered margin-none\">");

            //上一页
            int prevPageIndex = index <= 1 ? 1 : index - 1;
            if (1 < index)
            {
                // Paging receives index - 1, the same number written to myPageIndex. The disabled
                // item keeps a javascript:void(0) href and has no onclick, so clicking it does
                // nothing.
                sb.AppendLine("<li><a href=\"javascript:void(0);\" onclick=\"Paging(" + (index - 1) + ")\"  myPageIndex=\"" + prevPageIndex + "\" >上一页</a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"javascript:void(0);\">上一页</a></li>");
            }

            //其他页
            int length = beginPage + 9;
            for (int i = beginPage; i <= pageCount && i < length; i++)
            {
                string actived = "";
                if (i == index) //当前页
                {
                    actived = "class=\"active\"";
                }
                if (pageCount > 9 && index > 5 && i == beginPage) continue;
                // Each number item calls Paging(i); the window and the skipped first number follow
                // the same rules as in PageUrl.
                sb.AppendLine("<li " + actived + "><a href=\"javascript:void(0);\" onclick=\"Paging(" + i + ")\"  myPageIndex=\"" + i + "\" >" + i + "</a></li>");
            }

            //下一页
            int nextPageIndex = index < pageCount ? index + 1 : index;
            if (index < pageCount)
            {
                // Paging(index + 1) is emitted only while index is below pageCount, so it never
                // points past the last page.
                sb.AppendLine("<li><a href=\"javascript:void(0);\" onclick=\"Paging(" + (index + 1) + ")\"  myPageIndex=\"" + nextPageIndex + "\" >下一页</a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"javascript:void(0);\">下一页</a></li>");
            }

            sb.AppendLine("</ul>");
            sb.AppendLine("</div>");
            sb.AppendLine("<!-- // Pagination: Aligned center END -->");

            return sb.ToString();
        }

        public static string PageUrl_JS(int recordCount, int index, int pageSize, string searchUrl, string formID, string modalID)
        {

            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (key != null) dic[key.ToLower()] = HttpContext.Current.Request.QueryString[key];
            }
            int pageCount = (int)Math.Ceiling((double)recordCount / pageSize);
            if (index > pageCount) index = pageCount;
            else if (index < 1) index = 1;
            if (pageCount <= 1) return "";

            int beginPage = 1;
            if (pageCount > 9)
            {
                int times = 8;
                int pre = index;
                int next = index;
                while (times > 0)
                {
                    bool alreadyPre = false, alreadyNext = false;
                    if (pre > 1)
                    {
                        alreadyPre = true;
                        pre--;
                    }
                    if (next < pageCount)
                    {
                        alreadyNext = true;
                        next++;
                    }

                    if (alreadyPre) times--;
                    if (alreadyNext) times--;

                    if (!alreadyPre && !alreadyNext) times--;
                }
                beginPage = pre;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!-- Pagination: Aligned center -->");
            sb.AppendLine("<div class=\"pagination pagination-large pagination-centered margin-none\">");
            sb.AppendLine("<ul class=\"pagination pagination-centered margin-none\">");

            //上一页
            int prevPageIndex = index <= 1 ? 1 : index - 1;
            if (1 < index)
            {
                // The three extra arguments follow the page number as single-quoted JavaScript
                // string literals; for example, page 3 yields Paging(3,'u','f','m') for searchUrl
                // u, formID f and modalID m.
                sb.AppendLine("<li><a href=\"javascript:void(0);\" onclick=\"Paging(" + (index - 1) + ",'" + searchUrl + "','" + formID + "','" + modalID + "')\"  myPageIndex=\"" + prevPageIndex + "\" >上一页</a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"javascript:void(0);\">上一页</a></li>");
            }

            //其他页
            int length = beginPage + 9;
            for (int i = beginPage; i <= pageCount && i < length; i++)
            {
                string actived = "";
                if (i == index) //当前页
                {
                    actived = "class=\"active\"";
                }
                if (pageCount > 9 && index > 5 && i == beginPage) continue;
                // Every number item repeats the same three arguments, so each click passes Paging
                // the same search URL, form id and modal id.
                sb.AppendLine("<li " + actived + "><a href=\"javascript:void(0);\" onclick=\"Paging(" + i + ",'" + searchUrl + "','" + formID + "','" + modalID + "')\"  myPageIndex=\"" + i + "\" >" + i + "</a></li>");
            }

            //下一页
            int nextPageIndex = index < pageCount ? index + 1 : index;
            if (index < pageCount)
            {
                // Apart from the extra arguments, previous and next are enabled exactly as in the
                // single-argument overload.
                sb.AppendLine("<li><a href=\"javascript:void(0);\" onclick=\"Paging(" + (index + 1) + ",'" + searchUrl + "','" + formID + "','" + modalID + "')\"  myPageIndex=\"" + nextPageIndex + "\" >下一页</a></li>");
            }
            else
            {
                sb.AppendLine("<li class=\"disabled\"><a href=\"javascript:void(0);\">下一页</a></li>");
            }

            sb.AppendLine("</ul>");
            sb.AppendLine("</div>");
            sb.AppendLine("<!-- // Pagination: Aligned center END -->");

            return sb.ToString();
        }

        private static string GetPageUrl(int pageIndex, Dictionary<string, string> dic)
        {
            // This writes into the caller's dictionary, so the value persists until the next call.
            // Because each call overwrites it, one dictionary can serve every link of a bar.
            if (dic.ContainsKey("pageindex"))
            {
                dic["pageindex"] = pageIndex.ToString();
            }
            else
            {
                dic.Add("pageindex", pageIndex.ToString());
            }
            // The URL is the request path with the incoming query string replaced by one rebuilt
            // from the dictionary. For example, a request with type=a, asked for page 2, gets a
            // query holding type=a and pageindex=2.
            string result = HttpContext.Current.Request.Path;
            // pageindex has just been put in, so the dictionary is not empty here and the URL gets
            // a query string.
            if (dic.Count > 0)
            {
                result += "?";
                foreach (string key in dic.Keys)
                {
                    // Keys and values are URL-encoded separately, and the trailing & left after
                    // the last pair is trimmed below.
                    result += HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(dic[key]) + "&";
                }
                result = result.TrimEnd('&');
            }
            return result;
        }
    }
}
