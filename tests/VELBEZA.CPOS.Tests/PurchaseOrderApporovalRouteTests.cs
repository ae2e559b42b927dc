/*
 * Drives the purchase order approval routes end to end through an in-memory HttpServer built from
 * WebApiConfig. Most tests first write their own drafts and products through TestDatabase, then
 * send JSON to a route, then check both the response and the rows the route left behind with
 * direct SQL. Send fails any test whose answer is not 200, so routes that report failure with
 * Status false still come back through it. Codes and store names come from Unique, so rows that
 * earlier runs left in the same database never match the queries.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VELBEZA.CPOS.API;
using Xunit;
using static VELBEZA.CPOS.Tests.TestDatabase;

namespace VELBEZA.CPOS.Tests
{
    /// <summary>The three routes, through the program's own WebApiConfig and IOC module, on MariaDB.</summary>
    public class PurchaseOrderApporovalRouteTests
    {
        private readonly HttpClient client;

        public PurchaseOrderApporovalRouteTests()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // The HttpServer runs the whole Web API pipeline in memory, so no port is opened, and
            // relative routes such as getpodetailbyid resolve under this base address.
            client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/api/purchaseorderapporoval/") };
            // xUnit builds a new instance for each test, so every test starts with this header and
            // the 401 test can remove it without affecting the others; the tests expect the 7 back
            // as Po_UpdatedBy.
            client.DefaultRequestHeaders.Add("X-User-Id", "7");
        }

        private async Task<JObject> Send(HttpMethod method, string route, object body = null)
        {
            var request = new HttpRequestMessage(method, route);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await client.SendAsync(request);
            // Because this asserts 200, the failure cases below rely on the route answering 200
            // with Status false and a message rather than an error status.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JObject.Parse(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// One line of the save request: lineKey is the draft line's Pid_Draftkey, surat and
        /// bilaspur are the quantities asked of each warehouse, and the warehouse stocks are fixed
        /// at 80 and 30 (the approval test reads the 80 back as suratstkqty); behalfOf defaults to
        /// an empty string, while passing null sends a JSON null.
        /// </summary>
        private static object Item(long lineKey, string code, decimal surat, decimal bilaspur, string behalfOf = "")
        {
            return new { PO_ItemId = lineKey, PO_ItemCode = code, suratWHQty = 80, suratQty = surat, bilaspurWHqty = 30, bilaspurqty = bilaspur, behalfofMedicine = behalfOf };
        }

        [Fact]
        public async Task GetPoDetailById_GivesTheDraftHeaderAndItsLines()
        {
            var store = Unique("S");
            var draftId = Draft(store, "A1", "A2");

            var result = await Send(HttpMethod.Get, "getpodetailbyid?poKey=" + draftId);

            Assert.True((bool)result["Status"]);
            Assert.Equal(store, (string)result["Data"]["Header"]["Po_Store_Code"]);
            // Draft numbers the lines Pi_SrNo 1 and 2, and the test expects Details in that order.
            Assert.Equal(new[] { "A1", "A2" }, result["Data"]["Details"].Select(d => (string)d["Mm_Code"]));
        }

        [Fact]
        public async Task GetAlterProduct_GivesTheAlternatesThatTheChosenWarehouseCanSupply()
        {
            var generic = Unique("G");
            string item = Unique("I"), enough = Unique("E"), tooFew = Unique("F");
            // All three share one generic name; warehouse 1 is Surat and 2 is Bilaspur, so the
            // item has no stock anywhere, enough has exactly 50 at Surat and tooFew is one short
            // at 49 but has 500 at Bilaspur.
            Product(item, generic, 0, 0);
            Product(enough, generic, 50, 0);
            Product(tooFew, generic, 49, 500);

            // Asking 50 from Surat must give only enough, so a stock equal to the quantity counts
            // (50 covers 50, 49 does not); asking 500 from Bilaspur must give only tooFew, the one
            // alternate with 500 there.
            var surat = await Send(HttpMethod.Post, "getalterproduct", new { PO_ItemCode = item, suratQty = 50 });
            var bilaspur = await Send(HttpMethod.Post, "getalterproduct", new { PO_ItemCode = item, bilaspurqty = 500 });

            Assert.Equal(new[] { enough }, surat["Data"]["Details"].Select(d => (string)d["Mm_Code"]));
            Assert.Equal(new[] { tooFew }, bilaspur["Data"]["Details"].Select(d => (string)d["Mm_Code"]));
        }

        [Fact]
        public async Task GetAlterProduct_DatabaseError_AnswersBadRequestAndIsLogged()
        {
            var before = DateTime.Now;

            // The 80-character item code is meant to make the database raise an error, and the
            // route must then answer 400 with "Something went wrong".
            var response = await client.PostAsync("getalterproduct", new StringContent(JsonConvert.SerializeObject(new { PO_ItemCode = new string('Z', 80), suratQty = 1 }), Encoding.UTF8, "application/json"));

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("Something went wrong", await response.Content.ReadAsStringAsync());
            // The file name follows Logger.Write's daily naming, taken from the date at the start
            // of the test; Logger writes the exception's full type name right after the [DB] tag,
            // which is what the Contains looks for.
            var log = System.IO.Path.Combine(Ethics.HelperModules.Logging.Logger.LogFolder, before.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("[DB] MySqlConnector.MySqlException", System.IO.File.ReadAllText(log));
        }

        [Fact]
        public async Task SavePoItemDetails_Approved_MakesOnePoPerWarehouseWithItsLinesAndTotal()
        {
            var store = Unique("S");
            var draftId = Draft(store, "B1", "B2");

            // Both draft lines are qty 100 at rate 2.50; B1 asks 60 from Surat and 20 from
            // Bilaspur, B2 asks 10 and 0.
            var result = await Send(HttpMethod.Post, "savepoitemdetails", new
            {
                PO_Id = draftId, PO_status = 1, PO_Remark = "approved",
                POdetails = new[] { Item(LineKey(draftId, "B1"), "B1", 60, 20), Item(LineKey(draftId, "B2"), "B2", 10, 0) }
            });

            Assert.True((bool)result["Status"]);
            Assert.Equal(draftId, (long)result["Data"]);
            // One PoHeader per warehouse that got a quantity, vendor 1 for Surat and 2 for
            // Bilaspur: Surat's total is (60 + 10) × 2.50 = 175, Bilaspur's is 20 × 2.50 = 50, so
            // B2's zero adds nothing there.
            Assert.Equal("1,2", Scalar("SELECT GROUP_CONCAT(Po_VenId ORDER BY Po_VenId) FROM PoHeader WHERE Po_DraftId = @p0", draftId));
            Assert.Equal(175m, Scalar("SELECT Po_TotVal FROM PoHeader WHERE Po_DraftId = @p0 AND Po_VenId = 1", draftId));
            Assert.Equal(50m, Scalar("SELECT Po_TotVal FROM PoHeader WHERE Po_DraftId = @p0 AND Po_VenId = 2", draftId));
            // Surat's lines keep the draft order by Pi_SrNo and carry the asked quantities at
            // three decimals; the last check reads the suratWHQty of 80 that Item sends back from
            // the draft line.
            Assert.Equal("B1:60.000,B2:10.000", Scalar("SELECT GROUP_CONCAT(i.Mm_Code, ':', i.Pi_Qty ORDER BY i.Pi_SrNo) FROM PoItemDetail i JOIN PoHeader h ON h.Po_Key = i.Pi_PoKey WHERE h.Po_DraftId = @p0 AND h.Po_VenId = 1", draftId));
            Assert.Equal(80m, Scalar("SELECT suratstkqty FROM PoItemDetail_Draft WHERE Pid_Draftkey = @p0", LineKey(draftId, "B1")));
        }

        [Fact]
        public async Task SavePoItemDetails_AlternateProduct_IsAddedOnBehalfOfTheItem()
        {
            var draftId = Draft(Unique("S"), "C1");
            var alternate = Unique("C");
            Product(alternate, Unique("G"), 100, 0);

            // The line keeps C1's draft key but names the alternate as its code and C1 as
            // behalfofMedicine; the PO line must record C1, and the warehouse mapping must
            // allocate the 40 asked from Surat to the alternate.
            var result = await Send(HttpMethod.Post, "savepoitemdetails", new { PO_Id = draftId, PO_status = 1, POdetails = new[] { Item(LineKey(draftId, "C1"), alternate, 40, 0, "C1") } });

            Assert.True((bool)result["Status"]);
            Assert.Equal("C1", Scalar("SELECT i.BehalfofMedicine FROM PoItemDetail i JOIN PoHeader h ON h.Po_Key = i.Pi_PoKey WHERE h.Po_DraftId = @p0 AND i.Mm_Code = @p1", draftId, alternate));
            Assert.Equal(40m, Scalar("SELECT Po_WH_AllocateQty FROM PoDraft_WHMapping WHERE Po_DraftId = @p0 AND Mm_Code = @p1", draftId, alternate));
        }

        [Fact]
        public async Task SavePoItemDetails_ItemWithoutBehalfOf_UpdatesItsWarehouseStockAndAddsNoLine()
        {
            var draftId = Draft(Unique("S"), "G1");

            // With behalfofMedicine null, the draft must still hold exactly one line, and its
            // suratstkqty must become the 80 that Item sends.
            var result = await Send(HttpMethod.Post, "savepoitemdetails", new { PO_Id = draftId, PO_status = 2, POdetails = new[] { Item(LineKey(draftId, "G1"), "G1", 60, 0, null) } });

            Assert.True((bool)result["Status"]);
            Assert.Equal("1:80.000", Scalar("SELECT CONCAT(COUNT(*), ':', MAX(suratstkqty)) FROM PoItemDetail_Draft WHERE Po_DraftId = @p0", draftId));
        }

        [Fact]
        public async Task SavePoItemDetails_OtherStatus_OnlyUpdatesTheDraft()
        {
            var draftId = Draft(Unique("S"), "D1");

            var result = await Send(HttpMethod.Post, "savepoitemdetails", new { PO_Id = draftId, PO_status = 2, PO_Remark = "rejected", POdetails = new[] { Item(LineKey(draftId, "D1"), "D1", 60, 20) } });

            Assert.True((bool)result["Status"]);
            // Status, remark and the user 7 from the X-User-Id header are joined into one string
            // so that a single assertion checks all three; no PoHeader row may appear, yet the
            // item's two warehouse quantities (60 and 20) must leave two mapping rows.
            Assert.Equal("2:rejected:7", Scalar("SELECT CONCAT(CposPO_status, ':', CposPO_Remark, ':', Po_UpdatedBy) FROM PoHeader_Draft WHERE Po_DraftId = @p0", draftId));
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM PoHeader WHERE Po_DraftId = @p0", draftId));
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM PoDraft_WHMapping WHERE Po_DraftId = @p0", draftId));
        }

        [Fact]
        public async Task SavePoItemDetails_UnknownDraft_RollsBackAndSaysSomethingWentWrong()
        {
            // Adding 1000 to the largest draft id gives an id that no draft has, even in a
            // database filled by earlier runs.
            var missing = Convert.ToInt64(Scalar("SELECT COALESCE(MAX(Po_DraftId), 0) + 1000 FROM PoHeader_Draft"));

            // Line key 1 and code X1 need not exist; the answer is still 200 with Status false,
            // and no mapping rows may remain for that id.
            var result = await Send(HttpMethod.Post, "savepoitemdetails", new { PO_Id = missing, PO_status = 1, POdetails = new[] { Item(1, "X1", 5, 5) } });

            Assert.False((bool)result["Status"]);
            Assert.Equal("Something went wrong", (string)result["message"]);
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM PoDraft_WHMapping WHERE Po_DraftId = @p0", missing));
        }

        [Fact]
        public async Task SavePoItemDetails_FailureMidway_RollsBackTheStatusUpdate()
        {
            var draftId = Draft(Unique("S"), "E1");

            // The line names an 80-character code on behalf of E1, which is meant to fail after
            // the draft status has been set.
            var result = await Send(HttpMethod.Post, "savepoitemdetails", new { PO_Id = draftId, PO_status = 1, POdetails = new[] { Item(LineKey(draftId, "E1"), new string('E', 80), 5, 0, "E1") } });

            Assert.False((bool)result["Status"]);
            Assert.Equal("Something went wrong", (string)result["message"]);
            // Draft never sets CposPO_status, so it reads back as DBNull, and DBNull as int? is
            // null; the assertion holds only if the status update was undone.
            Assert.Null(Scalar("SELECT CposPO_status FROM PoHeader_Draft WHERE Po_DraftId = @p0", draftId) as int?);
        }

        [Fact]
        public async Task Routes_WithoutTheUserHeader_Answer401()
        {
            // Without the header the request stays anonymous, so the route is expected to answer
            // 401.
            client.DefaultRequestHeaders.Remove("X-User-Id");

            var response = await client.GetAsync("getpodetailbyid?poKey=1");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }
    }
}
