/*
 * Synchronous HTTP helpers built on WebRequest. The two POST overloads send a form-urlencoded
 * body, read the response as UTF-8 in 256-character chunks, and return the text, or the Error
 * constant when anything throws. GET returns the whole response body, or an empty string on
 * failure; UpdateProcessing uses GET to fetch its update list.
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
        /// Returned by both POST overloads on failure, so callers compare the result against it; a
        /// response whose body is exactly this text looks the same as a failure.
        /// </summary>
        public const string Error = "Error";

        /// <summary>
        /// Синхронный POST-запрос с кодировкой UTF8
        /// </summary>
        public static string POST(string url, string data)
        {
            try
            {
                WebRequest webRequest = WebRequest.Create(url);
                webRequest.Method = "POST";
                // The timeout is in milliseconds, so 100000 gives 100 seconds for GetRequestStream
                // and GetResponse.
                webRequest.Timeout = 100000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                // The body of this overload is encoded with code page 1251, while the response is
                // decoded as UTF-8.
                byte[] sentData = Encoding.GetEncoding(1251).GetBytes(data);
                webRequest.ContentLength = sentData.Length;
                Stream sendStream = webRequest.GetRequestStream();
                sendStream.Write(sentData, 0, sentData.Length);
                sendStream.Close();
                WebResponse webResponse = webRequest.GetResponse();
                Stream receiveStream = webResponse.GetResponseStream();
                StreamReader reader = new StreamReader(receiveStream, Encoding.UTF8);
                char[] cbuffer = new char[256];
                // Reading stops when Read returns 0 at the end of the stream, and each chunk of up
                // to 256 characters is appended to the result.
                int charsRead = reader.Read(cbuffer, 0, 256);
                string result = string.Empty;
                while (charsRead > 0)
                {
                    result += new string(cbuffer, 0, charsRead);
                    charsRead = reader.Read(cbuffer, 0, 256);
                }

                reader.Close();
                return result;
            }
            catch (Exception)
            {
                // Every failure comes back as this value instead of an exception, including an
                // HTTP error status, which GetResponse raises as a WebException.
                return Error;
            }
        }

        /// <summary>
        /// Синхронный POST-запрос с кодировкой UTF8
        /// </summary>
        /// <param name="url">Адрес</param>
        /// <param name="sentData">Отправляемые данные</param>
        /// <returns>Ответ</returns>
        public static string POST(string url, byte[] sentData)
        {
            try
            {
                WebRequest webRequest = WebRequest.Create(url);
                webRequest.Method = "POST";
                webRequest.Timeout = 100000;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                // This overload sends sentData unchanged, with no encoding step; a null array
                // throws inside the try and yields Error.
                webRequest.ContentLength = sentData.Length;
                Stream sendStream = webRequest.GetRequestStream();
                sendStream.Write(sentData, 0, sentData.Length);
                sendStream.Close();
                WebResponse webResponse = webRequest.GetResponse();
                Stream receiveStream = webResponse.GetResponseStream();
                StreamReader reader = new StreamReader(receiveStream, Encoding.UTF8);
                char[] cbuffer = new char[256];
                int charsRead = reader.Read(cbuffer, 0, 256);
                string result = string.Empty;
                while (charsRead > 0)
                {
                    result += new string(cbuffer, 0, charsRead);
                    charsRead = reader.Read(cbuffer, 0, 256);
                }

                reader.Close();
                return result;
            }
            catch (Exception)
            {
                return Error;
            }
        }

        /// <summary>
        /// Синхронный GET-запрос с кодировкой UTF8
        /// </summary>
        public static string GET(string url)
        {
            try
            {
                WebRequest webRequest = WebRequest.Create(url);
                WebResponse webResponse = webRequest.GetResponse();
                Stream receiveStream = webResponse.GetResponseStream();
                // With no encoding given, StreamReader decodes as UTF-8 but still honours a
                // byte-order mark.
                StreamReader reader = new StreamReader(receiveStream);
                string result = reader.ReadToEnd();
                reader.Close();

                return result;
            }
            catch (Exception)
            {
                // On failure LoadAddresses receives an empty string, so its IndexOf returns -1 and
                // Substring throws; StartUpdate catches that exception.
                return string.Empty;
            }
        }
    }
}
