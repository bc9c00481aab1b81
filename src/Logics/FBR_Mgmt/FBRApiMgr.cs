/*
 * Wraps the FBR gateway for this application. A set of GET lookups (tax rates, SRO schedules and
 * items, units of measure, registration type and status) all send through FetchFbrDataAsync, which
 * attaches a bearer token; each caller throws on a non-success status and then deserializes the
 * JSON body. Invoice submission goes through SubmitData in two steps: ValidateData posts the
 * camel-cased invoice to the validate endpoint, and PostData sends the same invoice only if that
 * status equals Const.Valid. Both steps pick production or sandbox endpoints and tokens from
 * Program.ClientBusiness.IsProductionReady, and log each OK response to a file before parsing it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using VELVOVEX.Desktop;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.FBRModels;
using VELVOVEX.Desktop.Logics;

namespace FBRDigitalSaleInvoice.Logics
{
    public class FBRApiMgr
    {
        /// <summary>
        /// Read once when the type is first used: the FbrApiUrl app setting, or the public gateway
        /// host if that key is absent. Every endpoint path is appended to this value, so a config
        /// change only takes effect in a new process.
        /// </summary>
        private static readonly string BaseUrl = ConfigurationManager.AppSettings["FbrApiUrl"] ?? "https://gw.fbr.gov.pk";

        // get rates = GET https://gw.fbr.gov.pk/pdi/v2/SaleTypeToRate
        public async Task<List<RateModel>> GetTaxRates(int transTypeId)
        {
            string apiUrl = BaseUrl + "/pdi/v2/SaleTypeToRate";
            // Uses the local clock and a hyphenated day, month abbreviation and four-digit year;
            // MMM follows the current thread culture's month names.
            string formattedDate = DateTime.Now.ToString("dd-MMM-yyyy");

            // Build the full URI
            var query = $"?date={formattedDate}&transtypeId={transTypeId}&originationSupplier=1";
            var fullUrl = apiUrl + query;

            // EnsureSuccessStatusCode throws HttpRequestException for any non-2xx reply, so
            // callers get an exception rather than an empty list.
            HttpResponseMessage response = await FetchFbrDataAsync(fullUrl);
            response.EnsureSuccessStatusCode();

            string content = await response.Content.ReadAsStringAsync();
            var list = JsonConvert.DeserializeObject<List<RateModel>>(content);
            return list;
        }

        // get sro schedule = GET https://gw.fbr.gov.pk/pdi/v1/SroSchedule
        public async Task<List<SroScheduleModel>> GetSroSchedules(int rateId)
        {
            string apiUrl = BaseUrl + "/pdi/v1/SroSchedule";
            // Same hyphenated date format as the rate lookup, with the rate id supplied by the
            // caller.
            string formattedDate = DateTime.Now.ToString("dd-MMM-yyyy");

            // Build the full URI
            var query = $"?date={formattedDate}&rate_id={rateId}&origination_supplier_csv=1";
            var fullUrl = apiUrl + query;

            HttpResponseMessage response = await FetchFbrDataAsync(fullUrl);
            response.EnsureSuccessStatusCode();

            string content = await response.Content.ReadAsStringAsync();
            var list = JsonConvert.DeserializeObject<List<SroScheduleModel>>(content);
            return list;
        }

        // get uom = GET https://gw.fbr.gov.pk/pdi/v2/HS_UOM
        public async Task<List<UoMModel>> GetUoM(string hsCode)
        {
            string apiUrl = BaseUrl + "/pdi/v2/HS_UOM";
            // The HS code goes into the query as given, with no URL encoding, and annexure_id is
            // fixed.
            string completeUrl = $"{apiUrl}?hs_code={hsCode}&annexure_id=3";

            HttpResponseMessage response = await FetchFbrDataAsync(completeUrl);
            response.EnsureSuccessStatusCode();

            string content = await response.Content.ReadAsStringAsync();
            var list = JsonConvert.DeserializeObject<List<UoMModel>>(content);
            return list;
        }

        // sro item = GET https://gw.fbr.gov.pk/pdi/v2/SROItem
        public async Task<List<SroItemModel>> GetSroItems(int sroId)
        {
            string apiUrl = BaseUrl + "/pdi/v2/SROItem";
            // This endpoint takes an ISO-style year-month-day date, unlike the rate and schedule
            // lookups, so the two date formats cannot be merged.
            string formattedDate = DateTime.Now.ToString("yyyy-MM-dd");

            // Build the full URI
            var query = $"?date={formattedDate}&sro_id={sroId}";
            var fullUrl = apiUrl + query;

            HttpResponseMessage response = await FetchFbrDataAsync(fullUrl);
            response.EnsureSuccessStatusCode();

            string content = await response.Content.ReadAsStringAsync();
            var list = JsonConvert.DeserializeObject<List<SroItemModel>>(content);
            return list;
        }

        // get registration_type
        public async Task<RegistrationTypeModel> GetRegistrationType()
        {
            string apiUrl = BaseUrl + "/dist/v1/Get_Reg_Type";
            // The CNIC is used only when Type is exactly "Individual" (an ordinal, case-sensitive
            // comparison); every other type sends the NTN.
            string regNo = Program.ClientBusiness.Type == "Individual" ? Program.ClientBusiness.Cnic : Program.ClientBusiness.Ntn;
            var url = apiUrl + "?Registration_No=" + regNo;
            HttpResponseMessage response = await FetchFbrDataAsync(url);
            response.EnsureSuccessStatusCode();

            // Read and deserialize the responses
            string content = await response.Content.ReadAsStringAsync();
            var regObj = JsonConvert.DeserializeObject<RegistrationTypeModel>(content);
            return regObj;
        }

        // get registration_status
        public async Task<FBRStatus> GetRegistrationStatus()
        {
            string apiUrl = BaseUrl + "/dist/v1/statl";
            string formattedDate = DateTime.Now.ToString("yyyy-MM-dd");
            string regNo = Program.ClientBusiness.Type == "Individual" ? Program.ClientBusiness.Cnic : Program.ClientBusiness.Ntn;
            // The same CNIC-or-NTN choice as the registration type lookup, plus today's local
            // date.
            string completeUrl = $"{apiUrl}?date={formattedDate}&regno={regNo}";
            HttpResponseMessage response = await FetchFbrDataAsync(completeUrl);
            response.EnsureSuccessStatusCode();

            // Read and deserialize the responses
            string content = await response.Content.ReadAsStringAsync();
            var regObj = JsonConvert.DeserializeObject<FBRStatus>(content);
            return regObj;
        }

        // get data from fbr
        public async Task<HttpResponseMessage> FetchFbrDataAsync(string apiUrl)
        {
            // Prepare the GET request
            var request = new HttpRequestMessage(HttpMethod.Get, apiUrl);
            // The token is chosen on every call, so switching IsProductionReady affects the next
            // request without rebuilding anything.
            request.Headers.Add("Authorization", "Bearer " + GetTokenStr());

            // SendAsync with its default completion option buffers the whole body. Callers can
            // therefore still read Content after this client is disposed.
            using (var httpClient = new HttpClient())
                return await httpClient.SendAsync(request);
        }

        /// <summary>
        /// Returns null when either the validate or the post step reports a status other than
        /// Const.Valid. Otherwise it returns the FBR invoice number, and stores that number against
        /// invoiceId when it is not empty.
        /// </summary>
        public async Task<string> SubmitData(int invoiceId, FBRSaleInvoiceHeaderModel inv)
        {
            // First validate the data
            var validationRootObj = await ValidateData(inv);
            if (validationRootObj.validationResponse.status != Const.Valid)
                return null;

            // Second post the data
            Root postRootObj = await PostData(inv);
            if (postRootObj.validationResponse.status != Const.Valid)
                return null;

            // Only the first entry of invoiceStatuses is read, so the number comes from the first
            // invoice status in the reply.
            string invoiceFbrNo = postRootObj.validationResponse.invoiceStatuses[0].invoiceNo.ToString();
            // Both branches return the same string; the difference is that an empty number is
            // returned without being saved.
            if (!string.IsNullOrEmpty(invoiceFbrNo))
            {
                var salesMgr = new SaleInvoiceData();
                salesMgr.AddFBRInvoiceNo(invoiceId, invoiceFbrNo);
                return invoiceFbrNo;
            }
            return invoiceFbrNo;
        }

        private async Task<Root> ValidateData(FBRSaleInvoiceHeaderModel inv)
        {
            HttpClientHandler handler = new HttpClientHandler();
            handler.AllowAutoRedirect = true;
            handler.UseCookies = false;
            handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            // A fresh handler and client are used for each call and disposed when the call ends;
            // the headers below apply only to this one request.
            using (HttpClient client = new HttpClient(handler))
            {
                client.DefaultRequestHeaders.ExpectContinue = false;
                client.DefaultRequestHeaders.ConnectionClose = false;
                // After three minutes PostAsync is cancelled and throws instead of returning a
                // response.
                client.Timeout = TimeSpan.FromMinutes(3);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetTokenStr());
                client.DefaultRequestHeaders.Add("Cache-Control", "no-cache");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var validationRootObj = new Root();
                // Camel casing changes property names on the wire, so InvoiceRefNo is sent as
                // invoiceRefNo.
                var settings = new JsonSerializerSettings { ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() } };
                var content = new StringContent(JsonConvert.SerializeObject(inv, settings).Trim(), Encoding.UTF8, "application/json");
                var response = await client.PostAsync(GetApiUrl(SubmissionType.Validate), content);
                string json = null;
                // Only HTTP 200 is logged and parsed. Any other status returns the empty Root
                // created above, whose members keep their defaults.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    json = await response.Content.ReadAsStringAsync();
                    // The backslashes are swapped for the platform separator, so the path also
                    // resolves where the separator is '/'.
                    var v_log_path = Program.StartUpPath + @"\logs\validations\".Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    // Hyphens are stripped from the date, and spaces and colons from the short
                    // time. Both depend on the culture's short formats, and the time has minute
                    // resolution.
                    string v_fileDateStr = FBRLogic.GetFormattedDate(DateTime.Now.ToShortDateString()).Replace("-", "");
                    string v_fileTimeStr = DateTime.Now.ToShortTimeString().Replace(" ", "").Replace(":", "");
                    if (!System.IO.Directory.Exists(v_log_path))
                    {
                        System.IO.Directory.CreateDirectory(v_log_path);
                    }
                    // Invalid file-name characters in the invoice reference become underscores, so
                    // "INV/01" gives "INV_01_" followed by the date and time. AppendAllText adds
                    // to an existing file, so two replies for the same reference in the same
                    // minute end up in one file.
                    System.IO.File.AppendAllText(v_log_path + string.Join("_", inv.InvoiceRefNo.Split(System.IO.Path.GetInvalidFileNameChars())) + "_" + v_fileDateStr + v_fileTimeStr + ".txt", json.Trim());
                    validationRootObj = JsonConvert.DeserializeObject<Root>(json);
                }
                return validationRootObj;
            }
        }

        private string GetTokenStr()
        {
            // The IsProductionReady flag picks the production string; otherwise the sandbox string
            // is used. GetApiUrl uses the same flag, so the token and endpoint always match.
            return Program.ClientBusiness.IsProductionReady ? Program.ClientBusiness.PrdStr : Program.ClientBusiness.SbxStr;
        }

        /// <summary>
        /// Selects which submission endpoint GetApiUrl returns.
        /// </summary>
        private enum SubmissionType
        {
            Validate = 0,
            Post = 1
        }

        private string GetApiUrl(SubmissionType submissionType)
        {
            switch (submissionType)
            {
                case SubmissionType.Validate:
                    // Sandbox endpoints are the production paths with an "_sb" suffix.
                    return Program.ClientBusiness.IsProductionReady ? BaseUrl + "/di_data/v1/di/validateinvoicedata" : BaseUrl + "/di_data/v1/di/validateinvoicedata_sb";
                // The default branch covers Post and any other value, so anything that is not
                // Validate goes to the post endpoint.
                default:
                    return Program.ClientBusiness.IsProductionReady ? BaseUrl + "/di_data/v1/di/postinvoicedata" : BaseUrl + "/di_data/v1/di/postinvoicedata_sb";
            }
        }

        /// <summary>
        /// Mirrors ValidateData, but sends the invoice to the post endpoint and logs under the
        /// posts folder.
        /// </summary>
        private async Task<Root> PostData(FBRSaleInvoiceHeaderModel inv)
        {
            HttpClientHandler handler = new HttpClientHandler();
            handler.AllowAutoRedirect = true;
            handler.UseCookies = false;
            handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            using (HttpClient client = new HttpClient(handler))
            {
                client.DefaultRequestHeaders.ExpectContinue = false;
                client.DefaultRequestHeaders.ConnectionClose = false;
                client.Timeout = TimeSpan.FromMinutes(3);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetTokenStr());
                client.DefaultRequestHeaders.Add("Cache-Control", "no-cache");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var postRootObj = new Root();
                var settings = new JsonSerializerSettings { ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() } };
                var content = new StringContent(JsonConvert.SerializeObject(inv, settings).Trim(), Encoding.UTF8, "application/json");
                var response = await client.PostAsync(GetApiUrl(SubmissionType.Post), content);
                string json = null;
                // As in validation, a status other than 200 returns an empty Root without logging
                // anything.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    json = await response.Content.ReadAsStringAsync();
                    var p_log_path = Program.StartUpPath + @"\logs\posts\".Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    string p_fileDateStr = FBRLogic.GetFormattedDate(DateTime.Now.ToShortDateString()).Replace("-", "");
                    string p_fileTimeStr = DateTime.Now.ToShortTimeString().Replace(" ", "").Replace(":", "");
                    if (!System.IO.Directory.Exists(p_log_path))
                    {
                        System.IO.Directory.CreateDirectory(p_log_path);
                    }
                    // Uses the same file-naming scheme as the validation log, so a post log and a
                    // validation log for one invoice share a file name in different folders.
                    System.IO.File.AppendAllText(p_log_path + string.Join("_", inv.InvoiceRefNo.Split(System.IO.Path.GetInvalidFileNameChars())) + "_" + p_fileDateStr + p_fileTimeStr + ".txt", json.Trim());
                    postRootObj = JsonConvert.DeserializeObject<Root>(json);
                }
                return postRootObj;
            }
        }
    }
}
