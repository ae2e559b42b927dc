/*
 * Wraps a remote logistics REST API for derived classes. CreateBooking turns invoice rows, invoice
 * item totals and user-supplied box sizes into a booking request, and PrintDocument fetches a
 * barcode or consignment-note download link for an existing booking. Both send their request
 * through RivigoPostAPI, which first calls GetAuthorizationToken to trade the user id and secret
 * for a bearer token, so every data call makes two HTTP requests. Validation and API failures come
 * back as Status false with a message, while missing credentials or a rejected token request
 * throw. The remaining classes are the JSON request and response shapes serialised with Json.NET.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Ethics.HelperModules.Logging;
using Ethics.HelperModules.ExtensionMethods;

namespace VELBEZA.CPOS.BAL.Rivigo
{
    /// <summary>
    /// Abstract, so only subclasses can create it, and the booking and print operations are exposed
    /// to them as protected methods.
    /// </summary>
    public abstract class RivigoAPI
    {
        /// <summary>
        /// Kept for derived classes, which receive it through the constructor.
        /// </summary>
        protected readonly CPOSEntities _objContext;
        /// <summary>
        /// Base address for both the token call and the data calls; endpoint paths such as
        /// "oauth/token" and "operations/booking" are relative to it.
        /// </summary>
        private string apiUrl = "https://client-integration-api.rivigo.com";

        /// <summary>
        /// Created once per instance and returned by both PrintDocument and CreateBooking, so Data,
        /// Status and message set by one call remain on the same object for a later call on that
        /// instance.
        /// </summary>
        private ApiResponse result;

        protected RivigoBookingSPModel objRivigoVm;

        public RivigoAPI(CPOSEntities objContext)
        {
            _objContext = objContext;
            result = new ApiResponse();
        }

        /// <summary>
        /// Requests an OAuth token by posting an empty body to "oauth/token" with an HTTP Basic
        /// header built from the user id and secret. On an HTTP success the JSON body is returned
        /// deserialised. Callers still have to check its own statusCode, because that code is
        /// separate from the HTTP status.
        /// </summary>
        protected ResponseOAuthV2GrantTokenResponse GetAuthorizationToken(RivigoRequestVM rivigoReq)
        {
            ResponseOAuthV2GrantTokenResponse rivigoAccessToken;
            try
            {
                // Both values must be non-empty before Base64UIdSecretKey is read, since that
                // property calls ToString on each of them and would throw on null.
                if (!string.IsNullOrEmpty(rivigoReq.UserId) && !string.IsNullOrEmpty(rivigoReq.SecreatKey))
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.BaseAddress = new Uri(apiUrl);
                        httpClient.DefaultRequestHeaders.Clear();
                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("basic", rivigoReq.Base64UIdSecretKey.ToString());
                        // Blocks on the async call with .Result. The token endpoint takes its
                        // input from the Authorization header only, so the body is an empty
                        // string.
                        var response = httpClient.PostAsync("oauth/token", new StringContent("")).Result;
                        if (response.IsSuccessStatusCode)
                        {
                            var json = response.Content.ReadAsStringAsync().Result;
                            return rivigoAccessToken = JsonConvert.DeserializeObject<ResponseOAuthV2GrantTokenResponse>(json);
                        }
                        else
                        {
                            // The request reached the API but the HTTP status was not a success,
                            // which is reported as invalid credentials.
                            throw new Exception("Rivigo User Credential not valid .");
                        }
                    }
                }
                else
                {
                    throw new Exception("User Credential not found for rivigo.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a booking through the tracking endpoint and puts the download URL of the
        /// requested document in result.Data. A null or non-positive BookingId never reaches the
        /// API, because a null decimal? compared with 0 is false.
        /// </summary>
        protected ApiResponse PrintDocument(RivigoRequestVM rivigoReq)
        {
            if (rivigoReq.BookingId > 0)
            {
                cnotes cnoteJson = new cnotes();
                // The body is {"cnotesList":[RB_CNOTE_ID]}, a single-entry list, while the booking
                // id goes in the query string.
                cnoteJson.cnotesList.Add(rivigoReq.RB_CNOTE_ID);
                string jsonData = JsonConvert.SerializeObject(cnoteJson).ToString();
                var printResponse = RivigoPostAPI(rivigoReq, jsonData, "operations/tracking?bookingId=" + rivigoReq.BookingId.ToString());
                if (printResponse.IsSuccessStatusCode)
                {
                    var jsonResponse = printResponse.Content.ReadAsStringAsync().Result;
                    var printResult = JsonConvert.DeserializeObject<ResponseTrackBookingResponseDTO>(jsonResponse);
                    // The body's statusCode is checked separately from the HTTP status, because
                    // the API can answer HTTP 200 with an error in the payload.
                    if (printResult.statusCode == 200)
                    {
                        // Only the first tracking entry is read. A DocType other than Barcode or
                        // CNote leaves result.Data unchanged, with no error set.
                        if (rivigoReq.DocType == RivigoPrintType.Barcode)
                            result.Data = printResult.payload.individualTrackingList[0].downloads.barcodesPrint.downloadUrl;
                        else if (rivigoReq.DocType == RivigoPrintType.CNote)
                            result.Data = printResult.payload.individualTrackingList[0].downloads.cnotePrint.downloadUrl;
                    }
                    else
                    {
                        result.Status = false;
                        result.message = printResult.status + ":" + printResult.statusCode + " --> " + printResult.errorMessage;
                    }
                }
                else
                {
                    result.Status = false;
                    // For an HTTP failure the message is the response's ToString text, which holds
                    // the status code and reason phrase, not the body.
                    result.message = printResponse.ToString();
                }
            }
            else
            {
                result.Status = false;
                result.message = "Booking id not found";
            }

            return result;
        }
       
        /// <summary>
        /// Gets a new token for every call, then posts jsonData to apiEndPoint with the appUuid and
        /// bearer headers. It returns the raw response for the caller to check. A token body whose
        /// statusCode is not 200 throws here instead of returning.
        /// </summary>
        private HttpResponseMessage RivigoPostAPI(RivigoRequestVM rivigoReq, string jsonData, string apiEndPoint)
        {
            HttpResponseMessage hResponse;
            ResponseOAuthV2GrantTokenResponse authResponse = GetAuthorizationToken(rivigoReq);
            if (authResponse != null && authResponse.statusCode == 200)
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(apiUrl);
                    httpClient.DefaultRequestHeaders.Clear();
                    // The API expects the client user id in this custom appUuid header alongside
                    // the bearer token.
                    httpClient.DefaultRequestHeaders.Add("appUuid", Convert.ToString(rivigoReq.UserId));
                    // The header is added as a raw string so the lower-case "bearer" scheme is
                    // sent exactly as written.
                    httpClient.DefaultRequestHeaders.Add("Authorization", "bearer " + authResponse.payload.access_token);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                    hResponse = httpClient.PostAsync(apiEndPoint, content).Result;
                }
            }
            else
            {
                throw new Exception("Failed to connect with rivigo.");
            }
            return hResponse;
        }
        /// <summary>
        /// Converts a DateTime to milliseconds since the Unix epoch in UTC, dropping any fraction.
        /// Example: a UTC time of 1970-01-02 00:00:00.5 gives 86,400,500. A local time is first
        /// shifted to UTC by ToUniversalTime.
        /// </summary>
        private long GetUnixTime(DateTime date)
        {
            return (long)Math.Truncate(date.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
        }

        /// <summary>
        /// Builds one booking with one individual booking that covers every invoice in rivigo. All
        /// invoices go to the address of the first invoice, and their box and weight totals are
        /// summed. The pickup time is sent as epoch milliseconds. Each validation or API failure
        /// sets Status false with a message and is logged together with the serialised user
        /// request. userReq must not be null, because its Volumes are read before any check.
        /// </summary>
        protected ApiResponse CreateBooking(List<INVOICE_DETAILS> rivigo, GenerateBookingVM userReq, List<SalesInvoiceItemDetailVM> rivigoInvoiceItemTotal)
        {
            // An empty or null invoice list, no volumes, or no pickup time ends in the "Invoice
            // details not found." branch without any HTTP call.
            if (rivigo != null && rivigo.Count > 0 && userReq.Volumes.Count > 0 && userReq.PickUpDateTime.HasValue)
            {
                CreateBookingDTO createBookingReq = new CreateBookingDTO()
                {
                    scheduledBookingDateTime = GetUnixTime(userReq.PickUpDateTime.GetValueOrDefault()),
                };

                CreateIndividualBookingDTO individualItem = new CreateIndividualBookingDTO(rivigo);
                // Totals treat null box counts and weights as 0. Example: boxes 3 and null with
                // weights 10.5 and 4 give totalBoxes 3 and weight 14.5, which passes. If every box
                // count is null, the total is 0 and the booking is refused.
                if (individualItem.loadDetails.totalBoxes > 0 && individualItem.loadDetails.weight > 0)
                {
                    // Each user volume becomes one box type with its count and its length, breadth
                    // and height. The load unit is set to "IN" in CreateIndividualBookingDTO.
                    individualItem.loadDetails.boxTypesList = userReq.Volumes.Select(t => new ClientVolumeDTO
                    {
                        boxTypeCount = t.boxTypeCount,
                        breadth = t.breadth,
                        height = t.height,
                        length = t.length,
                    }).ToList();

                    ZoomInvoiceDTO hsnDetials = null;
                    // Each invoice gets its own entry, and the whole rivigoInvoiceItemTotal list
                    // is copied into each entry's HSN list. With two invoices and three items,
                    // each invoice carries all three HSN lines.
                    foreach (var invTime in rivigo)
                    {
                        hsnDetials = new ZoomInvoiceDTO(invTime);
                        foreach (var dr in rivigoInvoiceItemTotal)
                            hsnDetials.hsnCodesList.Add(new ZoomHsnDetailsDTO(dr));

                        individualItem.loadDetails.invoicesList.Add(hsnDetials);
                    }

                    createBookingReq.individualBookingList.Add(individualItem);
                    string jsonData = JsonConvert.SerializeObject(createBookingReq).ToString();

                    // The API credentials come from the first invoice row only.
                    var request = new RivigoRequestVM
                    {
                        UserId = rivigo[0].UserId,
                        SecreatKey = rivigo[0].SecreatKey
                    };

                    var response = RivigoPostAPI(request, jsonData, "operations/booking");
                    if (response.IsSuccessStatusCode)
                    {
                        var json = response.Content.ReadAsStringAsync().Result;
                        var resultReq = JsonConvert.DeserializeObject<ResponseCreateBookingResponseDTO>(json);
                        if (resultReq.statusCode == 200)
                        {
                            string resMsg = string.Empty;
                            // The call as a whole can succeed while single bookings inside it
                            // fail. Each failed entry's message is added after a newline, so one
                            // error still starts with a newline.
                            foreach (var indi in resultReq.payload.individualBookingList)
                            {
                                if (indi.individualBookingError)
                                {
                                    resMsg += Environment.NewLine + indi.individualBookingErrorMessage;
                                }
                            }
                            if (!string.IsNullOrEmpty(resMsg))
                            {
                                result.Status = false;
                                result.message = resMsg;
                            }
                            else
                            {
                                // On success the whole deserialised response, including booking id
                                // and consignment notes, is returned as Data.
                                result.Data = resultReq;
                                result.message = resultReq.status + ":" + resultReq.statusCode + " --> " + resultReq.errorMessage;
                            }
                        }
                        else
                        {
                            result.Status = false;
                            result.message = resultReq.status + ":" + resultReq.statusCode + " --> " + resultReq.errorMessage;
                        }
                    }
                    else
                    {
                        result.Status = false;
                        result.message = response.ToString();
                    }
                }
                else
                {
                    result.Status = false;
                    result.message = "No of box or Weight should not be zero.";
                }
            }
            else
            {
                result.Status = false;
                result.message = "Invoice details not found.";
            }

            // Logging depends only on Status being false at this point. Success paths leave Status
            // as it already was on the shared result.
            if(result.Status==false)
            {
                Logger.Log(result.message, LogType.Error);
                Logger.Log("Error Generated in User Request of:" + userReq.ToSerialize(), LogType.Error);
            }
                    
            return result;
        }
    }

    //request model
    public class RivigoRequestVM
    {
        public string UserId { get; set; }
        public string SecreatKey { get; set; }
        public string RB_CNOTE_ID { get; set; }
        public RivigoPrintType DocType { get; set; }
        public decimal? BookingId { get; set; }

        /// <summary>
        /// Base64 of "UserId:SecreatKey" in UTF-8, the HTTP Basic format. Example: "ab" and "cd"
        /// give "ab:cd", encoded as "YWI6Y2Q=". It throws if either value is null.
        /// </summary>
        public string Base64UIdSecretKey
        {
            get
            {
                var textBytes = System.Text.Encoding.UTF8.GetBytes($"{UserId.ToString()}:{SecreatKey.ToString()}");
                return System.Convert.ToBase64String(textBytes);
            }
        }
    }

    //response model
    public class ResponseTrackBookingResponseDTO
    {
        public long statusCode { get; set; }
        public String status { get; set; }
        public String errorMessage { get; set; }
        public TrackBookingResponseDTO payload { get; set; }

    }
    //response model
    public class ResponseOAuthV2GrantTokenResponse
    {
        public long statusCode { get; set; }
        public String status { get; set; }
        public String errorMessage { get; set; }
        public OAuthV2GrantTokenResponse payload { get; set; }
    }

    /// <summary>
    /// Request body for tracking; the lower-case name does not matter because Json.NET serialises
    /// only the property name, cnotesList.
    /// </summary>
    public class cnotes
    {
        public cnotes()
        {
            cnotesList = new List<string>();
        }

        public List<string> cnotesList { get; set; }
    }

    public class OAuthV2GrantTokenResponse
    {
        public String access_token { get; set; }
        public long expires_in { get; set; }
        public String jti { get; set; }
        public String scope { get; set; }
        public String token_type { get; set; }
    }

    public class TrackBookingResponseDTO
    {
        public long bookingId { get; set; }
        public long scheduledBookingDateTime { get; set; }
        public List<string> cnotesList { get; set; }
        public List<ZoomClientTrackingDTO> individualTrackingList { get; set; }
    }

    public class ZoomClientTrackingDTO
    {
        public String cnote { get; set; }
        public String expectedDateOfDelivery { get; set; }
        public String actualDateOfDelivery { get; set; }
        public String clientPromisedDate { get; set; }
        public String status { get; set; }
        public String presentLocation { get; set; }
        public DownloadSection downloads { get; set; }
        public List<ZoomTrackingTransitHistory> transitHistory { get; set; }
        public bool delivered { get; set; }
        public decimal percentageOfDistanceCovered { get; set; }
        public decimal latLong { get; set; }
        public bool proofOfDeliveryUploaded { get; set; }
        public String pickedBy { get; set; }
    }

    public class DownloadSection
    {
        public UrlSection barcodesPrint { get; set; }
        public UrlSection cnotePrint { get; set; }
        public UrlSection proofOfDelivery { get; set; }
        public UrlSection invoice { get; set; }

    }

    public class ZoomTrackingTransitHistory
    {
        public String transitLocation { get; set; }
        public String activityAtLocation { get; set; }
        public String dateAndTime { get; set; }
    }

    public class UrlSection
    {
        public String downloadUrl { get; set; }
    }

    /// <summary>
    /// Top-level booking request. The constructor fills fromAddress with fixed sender details, so
    /// every booking sent by CreateBooking carries that same pickup contact.
    /// </summary>
    public class CreateBookingDTO
    {
        public CreateBookingDTO()
        {
            fromAddress = new FromClientContactDetailsDTO();
            individualBookingList = new List<CreateIndividualBookingDTO>();
        }
        public long scheduledBookingDateTime { get; set; }
        public FromClientContactDetailsDTO fromAddress { get; set; }
        public List<CreateIndividualBookingDTO> individualBookingList { get; set; }
    }

    public class CreateIndividualBookingDTO
    {
        /// <summary>
        /// Builds the single consignment from the invoice rows. The destination comes from the
        /// first row, and the retail type, payment mode, packaging, contents and fragile flag are
        /// fixed values. When rivigo is null, both properties stay null.
        /// </summary>
        public CreateIndividualBookingDTO(List<INVOICE_DETAILS> rivigo)
        {
            if (rivigo != null)
            {
                toAddressList = new List<ToClientContactDetailsDTO>();
                toAddressList.Add(new ToClientContactDetailsDTO(rivigo[0]));

                loadDetails = new PartTruckLoadDetailsDTO
                {
                    retailType = "NORMAL",
                    paymentMode = "PAID",
                    packaging = "BUNDLE",
                    contents = "Chemicals",
                    isFragile = true,
                    totalBoxes = rivigo.Sum(t => t.Sih_No_Of_Box ?? 0),
                    weight = rivigo.Sum(t => t.Sih_Tot_Weight ?? 0),
                    unit = "IN" 
                };
            }
        }
        public List<ToClientContactDetailsDTO> toAddressList { get; set; }
        public PartTruckLoadDetailsDTO loadDetails { get; set; }
    }

    public class FromClientContactDetailsDTO
    {
        /// <summary>
        /// The sender address, contact and company are literal values, not read from any input.
        /// </summary>
        public FromClientContactDetailsDTO()
        {
            addressDetails = new FromClientAddressDTO
            {
                city = "Gurgaun",
                detailedAddress = "Sample Logistic Park, Warehouse No.1, Sample Road",
                pincode = "122413"
            };
            callDetails = new FromCallDetailsDTO
            {
                email = "contact@sender.example",
                name = "Sample Contact",
                phone = "0000000000"
            };
            companyDetails = new FromCompanyDetailsDTO
            {
                companyName = "Sample Traders PVT. LTD.",
                GSTIN = "GSTIN_PLACEHOLDER",
                PAN = "PAN_PLACEHOLDER"
            };
        }
        public FromClientAddressDTO addressDetails { get; set; }
        public FromCallDetailsDTO callDetails { get; set; }
        public FromCompanyDetailsDTO companyDetails { get; set; }
    }

    public class FromClientAddressDTO
    {
        public String detailedAddress { get; set; }
        public String city { get; set; }
        public String pincode { get; set; }
        public String latitude { get; set; }
        public String longitude { get; set; }
    }

    public class FromCompanyDetailsDTO
    {
        public String companyName { get; set; }
        public String GSTIN { get; set; }
        public String PAN { get; set; }
    }

    public class FromCallDetailsDTO
    {
        public String name { get; set; }
        public String phone { get; set; }
        public String email { get; set; }
    }

    public class ToClientContactDetailsDTO
    {
        /// <summary>
        /// Creates empty parts, so a deserialised or hand-built object never has null sections.
        /// </summary>
        public ToClientContactDetailsDTO()
        {
            addressDetails = new ToClientAddressDTO();
            callDetails = new ToCallDetailsDTO();
            companyDetails = new ToComapanyDetailsDTO();

        }
        /// <summary>
        /// Maps the store fields of an invoice row to the destination address, contact and company.
        /// A null row leaves all three sections null, unlike the parameterless constructor.
        /// </summary>
        public ToClientContactDetailsDTO(INVOICE_DETAILS rivigo)
        {
            if (rivigo != null)
            {
                addressDetails = new ToClientAddressDTO
                {
                    city = rivigo.Store_Area_Name,
                    detailedAddress = rivigo.Address,
                    pincode = rivigo.Pincode
                };
                callDetails = new ToCallDetailsDTO
                {
                    email = rivigo.Email_ID,
                    name = rivigo.Store_Contact_Person,
                    phone = rivigo.Mobile_No
                };
                companyDetails = new ToComapanyDetailsDTO
                {
                    companyName = rivigo.Store_Name,
                    GSTIN = rivigo.GST_NO,
                    PAN = rivigo.PAN_NO
                };
            }
        }
        public ToClientAddressDTO addressDetails { get; set; }
        public ToCallDetailsDTO callDetails { get; set; }
        public ToComapanyDetailsDTO companyDetails { get; set; }
    }
    public class ToClientAddressDTO
    {
        public String detailedAddress { get; set; }
        public String city { get; set; }
        public String pincode { get; set; }
        public String latitude { get; set; }
        public String longitude { get; set; }
    }
    public class ToCallDetailsDTO
    {
        public String name { get; set; }
        public String phone { get; set; }
        public String email { get; set; }
    }
    public class ToComapanyDetailsDTO
    {
        public String companyName { get; set; }
        public String GSTIN { get; set; }
        public String PAN { get; set; }
    }

    /// <summary>
    /// Load description sent with each individual booking. The constructor creates the invoice and
    /// box type lists so CreateBooking can add to them directly; barcodesList and vasDetails stay
    /// null unless set.
    /// </summary>
    public class PartTruckLoadDetailsDTO
    {
        public PartTruckLoadDetailsDTO()
        {
            invoicesList = new List<ZoomInvoiceDTO>();
            boxTypesList = new List<ClientVolumeDTO>();
        }
        public long totalBoxes { get; set; }
        public decimal weight { get; set; }
        public String unit { get; set; }
        public List<ClientVolumeDTO> boxTypesList { get; set; }
        public List<ZoomInvoiceDTO> invoicesList { get; set; }
        public List<String> barcodesList { get; set; }
        public String retailType { get; set; }
        public String paymentMode { get; set; }
        public String taxId { get; set; }
        public String taxIdType { get; set; }
        public String packaging { get; set; }
        public String contents { get; set; }
        public bool isFragile { get; set; }
        public ZoomVasDetailsDTO vasDetails { get; set; }
    }

    public class ZoomInvoiceDTO
    {
        public ZoomInvoiceDTO()
        {
            hsnCodesList = new List<ZoomHsnDetailsDTO>();
        }

        /// <summary>
        /// Takes invoice number, e-way bill number and total from an invoice row, with a null total
        /// sent as 0. A null row leaves hsnCodesList null, so later additions would fail.
        /// </summary>
        public ZoomInvoiceDTO(INVOICE_DETAILS item)
        {
            if (item != null)
            {
                hsnCodesList = new List<ZoomHsnDetailsDTO>();
                ewaybillNumber =Convert.ToString(item.Sih_EWAY_NO);
                invoiceNo = Convert.ToString(item.Sih_No);
                invoiceValue = item.Sih_Total ?? 0;
            }
        }
        public String invoiceNo { get; set; }
        public decimal invoiceValue { get; set; }
        public String ewaybillNumber { get; set; }
        public List<ZoomHsnDetailsDTO> hsnCodesList { get; set; }
    }
    public class ZoomHsnDetailsDTO
    {
        /// <summary>
        /// One HSN line per invoice item: the item's HSN code and its subtotal, with null sent as
        /// 0. There is no parameterless constructor, so Json.NET builds it through this one when
        /// reading a response.
        /// </summary>
        public ZoomHsnDetailsDTO(SalesInvoiceItemDetailVM drHslist)
        {
            if(drHslist!=null)
            {
                amount = drHslist.Sid_SubTotal ?? 0;
                hsnCode = Convert.ToString(drHslist.Mm_HsnCode);
            }
        }

        public String hsnCode { get; set; }
        public decimal amount { get; set; }
    }
    public class ZoomVasDetailsDTO
    {
        public ZoomConsignmentCodDodDTO chequeDemandDraftDetails { get; set; }
    }
    public class ZoomConsignmentCodDodDTO
    {
        public String paymentType { get; set; }
        public String inFavourOf { get; set; }
        public decimal amount { get; set; }
        public ToClientAddressDTO deliveryAddress { get; set; }
    }

    /// <summary>
    /// Reply to the booking call. Per-consignment failures are reported inside
    /// payload.individualBookingList even when statusCode is 200.
    /// </summary>
    public class ResponseCreateBookingResponseDTO
    {
        public long statusCode { get; set; }
        public String status { get; set; }
        public String errorMessage { get; set; }
        public CreateBookingResponseDTO payload { get; set; }
    }

    /// <summary>
    /// One consignment in the booking reply. The cnote here is the value later passed as
    /// RB_CNOTE_ID for printing.
    /// </summary>
    public class CreateIndividualBookingResponseDTO
    {
        public String cnote { get; set; }
        public List<ToClientContactDetailsDTO> toAddressList { get; set; }
        public PartTruckLoadDetailsDTO loadDetails { get; set; }
        public String fromOU { get; set; }
        public String toOU { get; set; }
        public bool individualBookingError { get; set; }
        public String individualBookingErrorMessage { get; set; }
    }

    public class CreateBookingResponseDTO
    {
        public long bookingId { get; set; }
        public long scheduledBookingDateTime { get; set; }
        public FromClientContactDetailsDTO fromAddress { get; set; }
        public List<CreateIndividualBookingResponseDTO> individualBookingList { get; set; }
        public List<ToClientContactDetailsDTO> toAddressList { get; set; }
        public PartTruckLoadDetailsDTO loadDetails { get; set; }
    }
    
}
