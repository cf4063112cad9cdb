/*
 * Sends HTTP requests through WebRequest and hands back the response body as a string, turning any
 * exception into a sentinel value instead of throwing. Both POST overloads share one flow: send a
 * form-encoded body, then read the UTF-8 reply in 256-character chunks. GET reads the reply in one
 * call.
 */
namespace Obretix
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;

    public class WtInternet
    {
        /// <summary>
        /// Returned by both POST overloads on any failure; GET returns an empty string instead.
        /// </summary>
        public const string Error = "Error";

        public static string POST(string url, string data)
        {
            try
            {
                WebRequest req = WebRequest.Create(url);
                req.Method = "POST";
                // 100000 ms is 100 seconds; it bounds getting the request stream and the response.
                req.Timeout = 100000;
                req.ContentType = "application/x-www-form-urlencoded";
                // Code page 1251 is Windows Cyrillic, so characters outside it are replaced while
                // encoding; the text must already be form-encoded.
                byte[] sentData = Encoding.GetEncoding(1251).GetBytes(data);
                req.ContentLength = sentData.Length;
                Stream sendStream = req.GetRequestStream();
                sendStream.Write(sentData, 0, sentData.Length);
                sendStream.Close();
                WebResponse res = req.GetResponse();
                Stream ReceiveStream = res.GetResponseStream();
                // The reply is decoded as UTF-8 whatever charset the server declares.
                StreamReader sr = new StreamReader(ReceiveStream, Encoding.UTF8);
                //Кодировка указывается в зависимости от кодировки ответа сервера
                Char[] read = new Char[256];
                int count = sr.Read(read, 0, 256);
                string Out = String.Empty;
                // Read returns 0 only at the end of the stream, which ends the loop.
                while (count > 0)
                {
                    Out += new String(read, 0, count);
                    count = sr.Read(read, 0, 256);
                }
                // Closing the reader closes the response stream as well.
                sr.Close();
                return Out;
            }
            catch (Exception)
            {
                return Error;
            }
        }

        /// <summary>
        /// Sends the bytes exactly as given, with no text-encoding step; everything else matches
        /// the string overload.
        /// </summary>
        public static string POST(string url, byte[] sentData)
        {
            try
            {
                WebRequest req = WebRequest.Create(url);
                req.Method = "POST";
                req.Timeout = 100000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = sentData.Length;
                Stream sendStream = req.GetRequestStream();
                sendStream.Write(sentData, 0, sentData.Length);
                sendStream.Close();
                WebResponse res = req.GetResponse();
                Stream ReceiveStream = res.GetResponseStream();
                StreamReader sr = new StreamReader(ReceiveStream, Encoding.UTF8);
                //Кодировка указывается в зависимости от кодировки ответа сервера
                Char[] read = new Char[256];
                int count = sr.Read(read, 0, 256);
                string Out = String.Empty;
                while (count > 0)
                {
                    Out += new String(read, 0, count);
                    count = sr.Read(read, 0, 256);
                }
                sr.Close();
                return Out;
            }
            catch (Exception)
            {
                return Error;
            }
        }

        public static string GET(string url)
        {
            try
            {
                WebRequest req = WebRequest.Create(url);
                WebResponse resp = req.GetResponse();
                System.IO.Stream stream = resp.GetResponseStream();
                // With no encoding given, the reader uses UTF-8 unless a byte-order mark says
                // otherwise.
                System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                string Out = sr.ReadToEnd();
                sr.Close();

                return Out;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
