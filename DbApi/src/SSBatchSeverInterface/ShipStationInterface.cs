/*
 * Turns an endpoint identifier into a REST call against the ShipStation-style service and gives
 * back the raw response, with a few small data holders for results and errors. Execute is the
 * public entry point. It builds the resource path and HTTP verb from the endpoint, adds ListOrders
 * query parameters through UpdateRequest, then hands off to ExecuteRequest. ExecuteRequest adds
 * Basic authorization and the JSON body, sends the request, logs it, and retries recoverable
 * failures up to ApiRetryCount attempts. The last response is returned unparsed, so callers must
 * check its status and deserialize the content themselves.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using System.Threading;

using DbApi;

using SmuiApi = SmuiOrig.SmuiApi;
using MerchantInfo = DbApi.BatchShippingServer.MerchantInfo;
using Print = DbApi.BatchShippingServer.Print;
using PrintItemType = DbApi.BatchShippingServer.PrintItemType;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RestSharp;
using ShipStationOrder;
using System.Data.SqlClient;
using System.Security.Cryptography;
using RestSharp.Serializers;
using System.Web.Services.Protocols;

namespace DbApi.SSBatchSeverInterface
{
    public class MarkAsShippedInfo
    {
        public MarkAsShippedInfo()
        {
        }
    }
    /// <summary>
    /// One page of an order listing: total, page, pages and pageSize describe the paging, while
    /// Orders keeps the orders as a raw string rather than parsed objects.
    /// </summary>
    public class OrderResponse
    {
        public int total;
        public int page;
        public int pages;
        public int pageSize;
        public DateTime lastModifiedDateTime;
        public string Orders;
        public OrderResponse()
        {
        }
    }
    /// <summary>
    /// The constructor's argument is stored directly as IsSuccessFull, so passing true marks the
    /// list as successful; shipments starts as an empty list.
    /// </summary>
    public class ShipmentList
    {
        public List<ShipStationShipment> shipments;
        public bool IsSuccessFull;
        public ShipmentList(bool error)
        {
            shipments = new List<ShipStationShipment>();
            IsSuccessFull = error;
        }
    }
    /// <summary>
    /// Error result built from an HTTP response; Success is not set by the constructor, so it stays
    /// false unless assigned.
    /// </summary>
    public class HTTPResponseError
    {
        bool success;
        int errorCode;
        string message;
        public bool Success
        {
            get
            {
                return success;
            }
            set
            {
                success = value;
            }
        }
        public int ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
        public HTTPResponseError(string msg, int code)
        {
            Message = msg;
            ErrorCode = code;
        }
    }
    /// <summary>
    /// Base for endpoint proxies: holds the service base URL and the attempt limit, and leaves
    /// path, verb and sending to subclasses.
    /// </summary>
    public abstract class APIProxy
    {
        protected string EndpointURL;
        /// <summary>
        /// Compared against a 1-based attempt counter, so a value of 3 allows at most three
        /// requests, and 0 or 1 allows exactly one.
        /// </summary>
        protected int ApiRetryCount;
        protected abstract string GetEPName(ShipStationEndPoints epId);
        protected abstract Method GetEPHTTPMethod(ShipStationEndPoints epId);

        protected abstract string GetEPNameWithParams(ShipStationEndPoints epId, object[] args);
        public abstract IRestResponse Execute(ShipStationEndPoints epId, string JSONInput, string headerAuth, params object[] args);

        public APIProxy(string url, int retry)
        {
            EndpointURL = url;
            ApiRetryCount = retry;
        }
    }
    public class ShipStationAPIProxy : APIProxy
    {

        public ShipStationAPIProxy(string url, int retry) : base(url, retry)
        {
        }
        /// <summary>
        /// Endpoints not listed here, such as MarkAsShipped, are sent as POST.
        /// </summary>
        protected override Method GetEPHTTPMethod(ShipStationEndPoints ep)
        {
            Method epMethod = Method.POST;
            switch (ep)
            {
                case ShipStationEndPoints.GetAuth:
                case ShipStationEndPoints.GetWebStoreTypes:
                case ShipStationEndPoints.ListOrders:
                case ShipStationEndPoints.GetOrder:
                case ShipStationEndPoints.GetStore:
                case ShipStationEndPoints.ListStores:
                case ShipStationEndPoints.GetEditURL:
                case ShipStationEndPoints.SyncStore:
                case ShipStationEndPoints.syncStatus:
                    epMethod = Method.GET; break;
                case ShipStationEndPoints.DeActivateStore:
                case ShipStationEndPoints.ReActivateStore:
                case ShipStationEndPoints.UpdateStores:
                    epMethod = Method.PUT; break;
            }
            return epMethod;
        }
        /// <summary>
        /// Several endpoints share one path and differ only by verb or appended arguments:
        /// ListOrders and GetOrder both use GET on "Orders", while MarkAsShipped posts to it. An
        /// endpoint with no case yields an empty resource, so the request targets the base URL
        /// itself.
        /// </summary>
        protected override string GetEPName(ShipStationEndPoints ep)
        {
            string epName = "";
            switch (ep)
            {
                case ShipStationEndPoints.GetAuth:
                    epName = "Auth"; break;
                case ShipStationEndPoints.GetWebStoreTypes:
                    epName = "stores/GetWebStoreTypes"; break;
                case ShipStationEndPoints.ListOrders:
                case ShipStationEndPoints.GetOrder:
                case ShipStationEndPoints.MarkAsShipped:
                    epName = "Orders"; break;
                case ShipStationEndPoints.GetStore:
                case ShipStationEndPoints.ListStores:
                case ShipStationEndPoints.GetEditURL:
                    epName = "Stores"; break;
                case ShipStationEndPoints.UpdateStores:
                    epName = "stores/name"; break;
                case ShipStationEndPoints.DeActivateStore:
                case ShipStationEndPoints.ReActivateStore:
                    epName = "stores/status"; break;

                case ShipStationEndPoints.syncStatus:
                    epName = "stores/syncstatus"; break;
                case ShipStationEndPoints.SyncStore:
                    epName = "stores/Sync"; break;
            }
            return epName;
        }
        /// <summary>
        /// Only string arguments become path segments; other arguments, such as the dictionary
        /// ListOrders passes in args[1], are skipped here. For example, GetStore with args ("123")
        /// gives "Stores/123", and a null args leaves the bare name.
        /// </summary>
        protected override string GetEPNameWithParams(ShipStationEndPoints ep, object[] args)
        {
            //getting URL resource
            string EndPointName = GetEPName(ep);
            //Let's add the parameters
            if (args != null)
            {
                foreach (object param in args)
                {
                    if (param is string)
                    {
                        EndPointName = EndPointName + '/' + param;
                    }
                }
            }

            return EndPointName;
        }
        /// <summary>
        /// The limit is checked first, so even a retriable failure stops once the attempt count
        /// reaches ApiRetryCount. Any other status, such as 400 or 500, is not retried.
        /// </summary>
        private bool CanRetry(IRestResponse response, int attempt)
        {
            // Only a certain number of retries
            if (attempt >= ApiRetryCount)
            {
                return false;
            }

            // If we didn't get a response, retry
            if (response.StatusCode == 0)
            {
                return true;
            }

            // If the request did not complete or unspecified errors happended due to any network issues
            if ((response.ResponseStatus == ResponseStatus.None) || (response.ResponseStatus == ResponseStatus.Error))
            {
                return true;
            }

            // Retry if recoverable status code
            // Bad Gateway or Service Unavailable
            switch (response.StatusCode)
            {
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable: // Sometimes happens because of limits, but also happens even with single thread.
                    {
                        return true;
                    }
                default:
                    break;
            }

            // Also retry if 429, which supposedly only happens with 40 requests within 60 seconds.
            if (response.StatusCode == (HttpStatusCode)429/*Too Many Requests*/)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Only text wrapped in {…} or […] is parsed at all; a bare scalar such as 42 returns false
        /// without parsing, and parse failures are logged and reported as false.
        /// </summary>
        private bool isValidJSON(string strInput)
        {
            strInput = strInput.Trim();
            if ((strInput.StartsWith("{") && strInput.EndsWith("}")) || //For object
                (strInput.StartsWith("[") && strInput.EndsWith("]"))
                )  // For array
            {
                try
                {
                    var obj = JToken.Parse(strInput);
                    return true;
                }
                catch (JsonReaderException jex)
                {
                    SmuiApi.LogMessage(string.Format("Error while parsing JSON={0}", jex.Message), 0);
                    return false;
                }
                catch (Exception ex) //some other exception
                {
                    SmuiApi.LogMessage(string.Format("Exception while Parsing JSON ={0}", ex.ToString()), 0);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The error code is the numeric HTTP status, which is 0 when no response arrived. JSON
        /// content is stored reformatted by JToken. Non-JSON content is replaced by the status
        /// description, and empty content leaves the message empty.
        /// </summary>
        private object HandleErrorCases(ShipStationEndPoints ep, IRestResponse response)
        {
            var errorObject = new HTTPResponseError("", (int)response.StatusCode);
            if (!string.IsNullOrEmpty(response.Content))
            {
                if (isValidJSON(response.Content))
                {
                    //We have sone valid JSON in error response.
                    errorObject.Message = JToken.Parse(response.Content).ToString();
                }
                else
                {
                    //We have some text in error response
                    errorObject.Message = response.StatusDescription;
                }

                
                return errorObject;
            }
            return errorObject;
        }
        /// <summary>
        /// Any failure while building the log text is caught and logged, so logging never breaks
        /// the call.
        /// </summary>
        private void LogResponse(IRestResponse response, ShipStationEndPoints type)
        {
            try
            {
                string strResponse = "Response URI::" + EndpointURL + response.ResponseUri + "\r\n";
                strResponse += "Response Status Code::" + response.StatusCode.ToString() + "\r\n";
                strResponse += "Response message::" + response.ErrorMessage + "\r\n";
                strResponse += "Response Content::" + response.Content;
                SmuiApi.LogMessage(string.Format("Response ={0}", strResponse), 0);
            }
            catch (Exception ex) //some other exception
            {
                SmuiApi.LogMessage(string.Format("LogResponse function failed For  Exception ={0} , Content={1}", ex.Message, response.Content), 0);
            }
        }

        /// <summary>
        /// The Authorization header value is masked with asterisks; every other parameter,
        /// including the body, is written in full.
        /// </summary>
        private void LogRequest(IRestRequest request, ShipStationEndPoints type)
        {
            try
            {
                string strReq = "Request URL::" + EndpointURL + '/' + request.Resource + "\r\n";
                object body = null;
                foreach (var param in request.Parameters)
                {
                    if (param.Type == ParameterType.RequestBody)
                        body = param.Value;

                    if (param.Name.ToString().ToLower() == "authorization")
                    {
                        strReq += param.Name.ToString() + "::**********\r\n";
                    }
                    else
                    {
                        strReq += param.Name.ToString() + "::" + param.Value.ToString() + "\r\n";
                    }
                }
                if (body != null)
                {
                    strReq += "Request Body::" + body;
                    SmuiApi.LogMessage(string.Format("Request ={0} With Request Body={1}", strReq, body), 0);
                }
                SmuiApi.LogMessage(string.Format("Request ={0}", strReq), 0);
            }
            catch (Exception ex) //some other exception
            {
                SmuiApi.LogMessage(string.Format("LogRequest function failed For Exception ={0}", ex.Message), 0);
            }
        }
        /// <summary>
        /// Strips the enclosing brackets and appends a comma so several array pages can be
        /// concatenated. For example, "[{a},{b}]" becomes "{a},{b}," and PrepareJson later turns
        /// "{a},{b},{c}," into "[{a},{b},{c}]". Trim removes every leading and trailing bracket
        /// character, so "[[1]]" loses both layers.
        /// </summary>
        private string PreProcessResponse(string strResp)
        {
            //Because jsonResponse is truncated bc of array wrapping
            return strResp.Trim(new char[] { '[', ']' }) + ",";
        }

        /// <summary>
        /// Trims commas at both ends, which removes the trailing separator added by
        /// PreProcessResponse, then wraps the result in a single array.
        /// </summary>
        private string PrepareJson(string strResp)
        {
            strResp = strResp.Trim(new char[] { ',' });
            return '[' + strResp + ']';
        }
        /// <summary>
        /// Keeps the failure log from printing nothing or throwing when a response field is null.
        /// </summary>
        private string GetSafeString(string str)
        {
            if (str == null)
            {
                return "";
            }
            return str;
        }

        /// <summary>
        /// The header is "Basic " plus the given value, so the caller must pass credentials that
        /// are already encoded. The body and header are added once before the loop, so each retry
        /// resends the same request object.
        /// </summary>
        private IRestResponse ExecuteRequest(RestClient client, IRestRequest request, string AuthorizationHeader, string JSONInput, ShipStationEndPoints epType)
        {
            IRestResponse response = null;

            //Prepare Request
            int attempt = 1;
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Authorization", "Basic " + AuthorizationHeader);
            // Without a JSON input the request is sent with no body.
            if (JSONInput != null)
            {
                request.AddBody(JSONInput);
            }

            //Retry recoverable failures up to the configured number of attempts
            while (true)
            {
                //Use a longer timeout from the second attempt on
                if (attempt > 1)
                {
                    request.Timeout = 90000; //90 seconds
                }
                LogRequest(request, epType);
                response = client.Execute(request);
                // Only 200 OK counts as success. Any other status, including other 2xx codes, is
                // logged in detail and goes through the retry check.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    LogResponse(response, epType);
                    break;
                }
                {
                    // Catch all for more detailed logging
                    string msg = string.Format("BatchServerInterfaceV2::ExecuteRequest Failed (request: {0}):\r\n", client.BaseUrl);
                    msg += "Response:\r\n";
                    msg += "  Content: " + GetSafeString(response.Content) + "\r\n";
                    msg += "  ContentEncoding: " + GetSafeString(response.ContentEncoding) + "\r\n";
                    msg += "  ContentLength: " + response.ContentLength + "\r\n"; // use + to force int to string
                    msg += "  ContentType: " + GetSafeString(response.ContentType) + "\r\n";

                    // Errors
                    msg += "  ErrorException: " + GetSafeString((response.ErrorException != null ? response.ErrorException.Message : "")) + "\r\n";
                    msg += "  ErrorMessage: " + GetSafeString(response.ErrorMessage) + "\r\n";

                    // Status, etc…
                    msg += "  ResponseStatus: " + response.ResponseStatus.ToString() + "\r\n";
                    msg += "  ResponseUri: " + GetSafeString((response.ResponseUri != null ? response.ResponseUri.ToString() : "")) + "\r\n";
                    msg += "  StatusCode: " + response.StatusCode.ToString() + "\r\n";
                    msg += "  StatusDescription: " + GetSafeString(response.StatusDescription) + "\r\n";
                    SmuiApi.LogMessage(msg, -1);
                }
                if (!CanRetry(response, attempt))
                {
                    break;
                }

                // A server over its request limit or unavailable is given time before the next
                // attempt: 2 s, then 4 s.
                if (response.StatusCode == (HttpStatusCode)429 || response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    System.Threading.Thread.Sleep(2000 * attempt);
                }

                // BadGateway and failures with no response are retried at once, without sleeping.
                attempt++;
            }

            //returning Response for de-serialization at upper-level
            return response;
        }

        /// <summary>
        /// For ListOrders, args[1] is expected to be a dictionary of query parameters, each added
        /// as GetOrPost, which RestSharp sends in the query string for GET. If args has fewer than
        /// two items or args[1] is not such a dictionary, no parameters are added and the exception
        /// is swallowed.
        /// </summary>
        private void UpdateRequest(ref IRestRequest request, ShipStationEndPoints ep, params object[] args)
        {
            //Handle parameter if any missing for ListOrders API
            try
            {
                Dictionary<String, String> ValueList = null;
                if (ep == ShipStationEndPoints.ListOrders)
                {
                    ValueList = args[1] as Dictionary<String, String>;
                }
                if (ValueList != null)
                {
                    foreach (KeyValuePair<String, String> entry in ValueList)
                    {
                        request.AddParameter(entry.Key, entry.Value, ParameterType.GetOrPost);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A new RestClient is created for every call, and the request is built fresh from the
        /// endpoint's path and verb.
        /// </summary>
        public override IRestResponse Execute(ShipStationEndPoints ep, string JSONInput, string headerAuth, params object[] args)
        {
            RestClient client = new RestClient(EndpointURL);

            IRestRequest request = new RestRequest(GetEPNameWithParams(ep, args), GetEPHTTPMethod(ep));
            UpdateRequest(ref request, ep, args);
            return ExecuteRequest(client, request, headerAuth, JSONInput, ep);
        }
    }
}
