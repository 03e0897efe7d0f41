// Stand-in for BestHTTP's HTTPResponse (BestHTTP namespace): the status and body of an answer received by HTTPRequest.
using System.Text;

namespace BestHTTP
{
    public class HTTPResponse
    {
        private string dataAsText;

        public HTTPResponse(int statusCode, byte[] data)
        {
            StatusCode = statusCode;
            Data = data ?? new byte[0];
        }

        public int StatusCode { get; private set; }

        /// <summary>True for a 2xx status or 304 Not Modified.</summary>
        public bool IsSuccess
        {
            get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; }
        }

        public byte[] Data { get; private set; }

        /// <summary>The body decoded as UTF-8 (a leading byte-order mark is dropped).</summary>
        public string DataAsText
        {
            get
            {
                if (dataAsText == null)
                {
                    int skip = Data.Length >= 3 && Data[0] == 0xEF && Data[1] == 0xBB && Data[2] == 0xBF ? 3 : 0;
                    dataAsText = Encoding.UTF8.GetString(Data, skip, Data.Length - skip);
                }
                return dataAsText;
            }
        }
    }
}
