/*
 * Sends HTTP requests with HttpWebRequest: a form GET or POST that returns the body text, a
 * multipart file upload, a download that resumes a partly written file, and a lookup of the
 * caller's IP from the current ASP.NET request. GetResponse turns an object's public properties
 * into a URL-encoded string through GetParamStr and sends it either as the query or as the POST
 * body. HttpUploadFile builds the whole multipart body in memory before opening the request. The
 * class keeps no per-request state, but some methods change process-wide ServicePointManager
 * settings.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;


namespace PushPlatform.Common.Util
{
    public class HttpHelper
    {
        private static HttpHelper _instance = null;

        private HttpHelper() { }

        /// <summary>
        /// Creates the shared instance on the first call with a plain null check, and returns the
        /// same object afterwards.
        /// </summary>
        public static HttpHelper Instance()
        {
            if (_instance == null)
                _instance = new HttpHelper();
            return _instance;
        }

        /// <summary>
        /// 调用Http接口（GET/POST）获取返回结果，返回结果为Json、Html等字符串数据结构
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parametersObj">参数对象</param>
        /// <param name="method">GET/POST</param>
        /// <returns></returns>
        public string GetResponse(string url, Object parametersObj, string method)
        {
            string ResponseStr = string.Empty;
            string paramStr = string.Empty;

            // Parameters are encoded before the url is checked, and a null parameter object leaves
            // an empty string.
            if (parametersObj != null)
                paramStr = GetParamStr(parametersObj);

            if (string.IsNullOrEmpty(url)) throw new Exception("url can not by empty");
            // A null method defaults to GET, and case is normalised; any method other than GET or
            // POST is sent without a query string and without a body.
            method = method ?? "GET";
            method = method.ToUpper();
            if (method == "GET")
            {
                if (url.EndsWith("?"))
                    url += paramStr;
                else
                    url = url + "?" + paramStr;
            }

            System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)WebRequest.Create(url);
            httpRequest.Method = method;
            httpRequest.KeepAlive = true;
            // The timeout is in milliseconds, so 50000 is 50 seconds.
            httpRequest.Timeout = 50000;//50秒

            if (method == "POST")
            {
                // Expect100Continue is a process-wide setting, so changing it here applies to
                // later requests as well.
                System.Net.ServicePointManager.Expect100Continue = false;
                httpRequest.ContentType = "application/x-www-form-urlencoded";

                // The body is the same URL-encoded string as UTF-8 bytes, and ContentLength is set
                // to their exact count before the stream is opened.
                byte[] bytes = Encoding.UTF8.GetBytes(paramStr);
                httpRequest.ContentLength = bytes.Length;

                using (Stream writeReqStream = httpRequest.GetRequestStream())
                {
                    writeReqStream.Write(bytes, 0, bytes.Length);
                }
            }

            // HttpWebRequest.GetResponse throws for error statuses; any other status besides 200
            // that reaches here causes a 500 ms wait, and then the body is still read and
            // returned.
            using (System.Net.HttpWebResponse respResult = (System.Net.HttpWebResponse)httpRequest.GetResponse())
            {
                if (respResult.StatusCode != HttpStatusCode.OK)
                {
                    System.Threading.Thread.Sleep(500);
                }
                Stream streamResult = respResult.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                ResponseStr = new StreamReader(streamResult, Encoding.UTF8).ReadToEnd();

                streamResult.Close();
            }
            return ResponseStr;
        }

        /// <summary>
        /// http上传文件（不支持大文件上传，即 httpRequestStream内存流限制，默认2G）
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileNameValue">文件的名称 提交时不要加入路径（例如"a.txt")</param>
        /// <param name="uploadStream"></param>
        /// <param name="otherParameters"></param>
        /// <param name="encoding">通常用UTF-8</param>
        /// <param name="fileNameKey">文件名key,默认fileName</param>
        /// <returns></returns>
        public string HttpUploadFile(string url, string fileNameValue, Stream uploadStream,
            Dictionary<string, string> otherParameters, Encoding encoding, string fileNameKey = "fileName")
        {
            using (var httpRequestStream = new MemoryStream())
            {
                // The boundary is four dashes followed by the current tick count in hex, so it
                // changes with each call.
                string boundary = string.Format("----{0}", DateTime.Now.Ticks.ToString("x"));

                // Each part opens with "--boundary" and CRLF; the closing marker adds a leading
                // CRLF to end the file content and a trailing "--" to end the body.
                string beginboundary = string.Format("--{0}\r\n", boundary);
                string endboundary = string.Format("\r\n--{0}--\r\n", boundary);

                byte[] beginboundarybytes = encoding.GetBytes(beginboundary);
                byte[] endboundarybytes = encoding.GetBytes(endboundary);

                httpRequestStream.Write(beginboundarybytes, 0, beginboundarybytes.Length);

                if (otherParameters != null && otherParameters.Count > 0)
                {
                    foreach (var item in otherParameters)
                    {
                        // Each field ends with the next part's opening boundary, so after the loop
                        // the stream sits at the start of a new part, ready for the file header.
                        string headerString = string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n{2}", item.Key, item.Value, beginboundary);
                        byte[] headerBytes = encoding.GetBytes(headerString);
                        httpRequestStream.Write(headerBytes, 0, headerBytes.Length);
                    }
                }

                string fileHeaderString = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", fileNameKey, fileNameValue);
                byte[] fileheaderBytes = encoding.GetBytes(fileHeaderString);
                httpRequestStream.Write(fileheaderBytes, 0, fileheaderBytes.Length);

                // Reads from the upload stream's current position in 1 MiB chunks until Read
                // returns 0.
                var buffer = new byte[1024 * 1024];
                var bytesRead = uploadStream.Read(buffer, 0, buffer.Length);
                while (bytesRead > 0)
                {
                    httpRequestStream.Write(buffer, 0, bytesRead);
                    bytesRead = uploadStream.Read(buffer, 0, buffer.Length);
                }
                httpRequestStream.Write(endboundarybytes, 0, endboundarybytes.Length);
                // The complete body lives in memory here, and its length becomes the ContentLength
                // below.
                var requestRawData = httpRequestStream.ToArray();

                // 准备请求...  
                // 设置参数  
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url, UriKind.RelativeOrAbsolute));
                httpWebRequest.Method = "POST";
                // The upload allows 10 seconds, much less than the 50 seconds GetResponse allows.
                httpWebRequest.Timeout = 10000;
                httpWebRequest.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
                httpWebRequest.ContentLength = requestRawData.Length;

                // For https URLs the protocol choice and the certificate callback are set on
                // ServicePointManager, which affects every later request in the process.
                if (Regex.IsMatch(url, "^https://"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                }

                using (var httpStream = httpWebRequest.GetRequestStream())
                {
                    //把之前处理的内存流写入请求流
                    httpStream.Write(requestRawData, 0, requestRawData.Length);
                    httpStream.Close();
                }

                using (HttpWebResponse webResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    // The response is decoded with the encoding the caller passed in, not with
                    // UTF-8.
                    using (var streamReader = new StreamReader(webResponse.GetResponseStream(), encoding))
                    {
                        var responseData = streamReader.ReadToEnd();
                        streamReader.Close();
                        return responseData;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// 下载文件（支持断点续传）
        /// </summary>
        /// <param name="url">http地址</param>
        /// <param name="strFileName">保存磁盘地址</param>
        /// <returns></returns>
        public bool DeownloadFile(string url, string strFileName)
        {
            // Resumes a download: an existing file is appended to from its current length, and the
            // server is asked for the bytes starting at that offset.
            bool flag = false;
            long startPos = 0;

            System.IO.FileStream fs;
            System.IO.Stream myStream = null;
            // 打开已下载文件，如果不存在，则创建文件
            if (System.IO.File.Exists(strFileName))
            {
                // OpenWrite starts at position 0, so seeking by the file length from Current moves
                // the write position to the end.
                fs = System.IO.File.OpenWrite(strFileName);
                startPos = fs.Length;
                fs.Seek(startPos, System.IO.SeekOrigin.Current);

            }
            else
            {
                fs = new System.IO.FileStream(strFileName, System.IO.FileMode.Create);
                startPos = 0;
            }
            try
            {
                // 打开网络连接
                System.Net.HttpWebRequest myRequest = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(url);
                if (startPos > 0)
                    myRequest.AddRange(startPos);//设置Range值,与上面的writer.Seek用意相同,是为了定义远程文件读取位置

                System.Net.HttpWebResponse myResponse = (System.Net.HttpWebResponse)myRequest.GetResponse();
                // Truncating to zero also moves the write position back to the start, because it
                // now lies past the new end.
                if (myResponse.StatusCode != System.Net.HttpStatusCode.PartialContent)
                    fs.SetLength(0);//服务器未按Range返回时是整个文件,从头写入
                myStream = myResponse.GetResponseStream();

                // Copies the response in 512-byte chunks until the network stream returns 0.
                byte[] btContent = new byte[512];
                int intSize = myStream.Read(btContent, 0, btContent.Length);
                while (intSize > 0)
                {
                    fs.Write(btContent, 0, intSize);
                    intSize = myStream.Read(btContent, 0, btContent.Length);
                }
                //关闭流
                fs.Close();
                myStream.Close();
                flag = true;
            }
            catch (Exception)
            {
                // Any failure closes both streams and returns false; bytes already written stay in
                // the file and are used by the next call's Range request.
                fs.Close();
                if (myStream != null) myStream.Close();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Each public property becomes key=value with both parts URL-encoded, joined by "&amp;";
        /// null values become empty and values are trimmed, so properties a = 1 and b = " x " give
        /// a=1 and b=x.
        /// </summary>
        private static string GetParamStr(Object obj)
        {
            string str = string.Empty;

            PropertyInfo[] properties = obj.GetType().GetProperties();

            foreach (PropertyInfo p in properties)
            {
                string key = p.Name;
                string value = Convert.ToString(p.GetValue(obj, null)).Trim();
                str += HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(value) + "&";
            }
            str = str.TrimEnd('&');

            return str;
        }

        /// <summary>
        /// 获取客户端IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetClientIp()
        {
            // REMOTE_ADDR wins whenever it is present; the forwarded header is read only when it
            // is missing and HTTP_VIA is set, otherwise UserHostAddress is used. It requires
            // HttpContext.Current, so the call must come from within an ASP.NET request.
            string sIP = "";
            if (HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"] != null)
            {
                sIP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            else if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] != null)
            {
                if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    sIP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    sIP = HttpContext.Current.Request.UserHostAddress;
                }
            }
            else
            {
                sIP = HttpContext.Current.Request.UserHostAddress;
            }
            return sIP;
        }
    }
}
