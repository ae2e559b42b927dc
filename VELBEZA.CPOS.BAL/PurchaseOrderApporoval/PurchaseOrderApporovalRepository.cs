/*
 * Applies an approval decision to a draft purchase order and reads order data, all through one
 * stored procedure whose @SP_Status value picks the operation. SavePoItemDetails first updates the
 * draft's status, then writes per-warehouse mappings line by line. On approval it also creates one
 * order header per warehouse, with its lines and totals, and sets Commit only after every call has
 * returned. Two helpers build the parameter sets for line-level and header-level calls, and the
 * read methods wrap result sets in PurchaseOrderItemResponse.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.DataContext;
using Ethics.HelperModules.Logging;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.PurchaseOrderApporoval
{
    public class PurchaseOrderApporovalRepository : CPOSDapperCommon, IPurchaseOrderApporovalRepository
    {


        private string SpName = "USP_PurchaseOrder_Operation";
        /// <summary>
        /// obj.PO_Id is the draft id, and UserId goes with the status update. On success the
        /// inherited response has Status true and Data set to the draft id. Status is false with a
        /// generic message when the status update returns zero or less or when any call throws.
        /// </summary>
        public async Task<ApiResponse> SavePoItemDetails(clsPurchaseOrderApporoval obj, int UserId)
        {
            try
            {
                // Set before the first call; every exit path later sets Commit or RollBack, and
                // the finally block returns it to None.
                SetTransaction = Transaction.Read;
                DynamicParameters PoStatusUpdateparam = new DynamicParameters();
                PoStatusUpdateparam.Add("@SP_Status", "PoStatusUpdateInDraftTable");
                PoStatusUpdateparam.Add("@UserId", UserId);
                PoStatusUpdateparam.Add("@Po_DraftId", obj.PO_Id);
                PoStatusUpdateparam.Add("@CposPO_status", obj.PO_status);
                PoStatusUpdateparam.Add("@CposPO_Remark", obj.PO_Remark);
                var PollStatus = await ExecuteScalarQueryAsync<int>(SpName, PoStatusUpdateparam, commandType: CommandType.StoredProcedure);
                // A scalar of zero or less means the status update did not take. No further call
                // runs and RollBack is set.
                if (PollStatus > 0)
                {
                    // Runs once, before the loop writes any new warehouse mapping for the lines.
                    await PoCRUD(obj.PO_Id, "DeletePoDraftMapping");
                    int pokey;
                    foreach (var item in obj.POdetails)
                    {
                        // Lines without an alternative medicine only get their warehouse stock
                        // quantities updated. Lines with one are inserted as an alternative
                        // product, and PO_ItemId is overwritten with the returned id, so the
                        // mappings and order lines below refer to that new item.
                        if (string.IsNullOrEmpty(item.behalfofMedicine))
                        {
                            await SevePOdetails("UpdateWHPOdetails", 0, obj.PO_Id, item.PO_ItemId, "", item.suratWHQty, item.bilaspurWHqty, "");
                        }
                        else
                        {
                            item.PO_ItemId = pokey = await SevePOdetails("InsertAlterPOProductDetail", 0, obj.PO_Id, item.PO_ItemId, item.PO_ItemCode, item.suratWHQty, item.suratQty, item.behalfofMedicine, 0);
                        }
                        // One mapping row is written per positive quantity, with warehouse id 1
                        // for suratQty and 2 for bilaspurqty, sent as @Po_VendorId. A line with
                        // both quantities positive gets two rows; a line with neither gets none.
                        if (item.suratQty > 0)
                        {
                            await SevePOdetails("SeveWhMapping", 0, obj.PO_Id, item.PO_ItemId, item.PO_ItemCode, 0, item.suratQty, "", 1);
                        }
                        if (item.bilaspurqty > 0)
                        {
                            await SevePOdetails("SeveWhMapping", 0, obj.PO_Id, item.PO_ItemId, item.PO_ItemCode, 0, item.bilaspurqty, "", 2);
                        }
                    }
                    // Only the approved status creates order headers; any other status stops after
                    // the draft updates and mappings.
                    if (obj.PO_status == (int)POStatus.Approved)
                    {
                        if (obj.POdetails.Where(t => t.suratQty > 0).Count() > 0)
                        {
                            // InsertInPoheder returns the new header key, which each line insert
                            // and the total update for this warehouse use. For example, lines with
                            // suratQty 5, 0 and 2 give one header holding two lines.
                            pokey = await PoCRUD(obj.PO_Id, "InsertInPoheder", 1);
                            foreach (var item in obj.POdetails.Where(t => t.suratQty > 0))
                            {
                                await SevePOdetails("SevePOdetails", pokey, obj.PO_Id, item.PO_ItemId, item.PO_ItemCode, item.suratWHQty, item.suratQty, item.behalfofMedicine, 0);
                            }
                            await PoCRUD(pokey, "UpdatePohederTotal");
                        }
                        // The second warehouse gets its own header, so an order split across both
                        // warehouses yields two headers.
                        if (obj.POdetails.Where(t => t.bilaspurqty > 0).Count() > 0)
                        {
                            pokey = await PoCRUD(obj.PO_Id, "InsertInPoheder", 2);
                            foreach (var item in obj.POdetails.Where(t => t.bilaspurqty > 0))
                            {
                                await SevePOdetails("SevePOdetails", pokey, obj.PO_Id, item.PO_ItemId, item.PO_ItemCode, item.bilaspurWHqty, item.bilaspurqty, item.behalfofMedicine, 0);
                            }
                            await PoCRUD(pokey, "UpdatePohederTotal");
                        }
                    }
                    // Data carries the draft id, not the header keys created above.
                    SetTransaction = Transaction.Commit;
                    response.Data = obj.PO_Id;
                    response.message = "PO Status updated successfully.";
                    response.Status = true;
                }
                else
                {
                    SetTransaction = Transaction.RollBack;
                    response.Status = false;
                    response.message = "Something went wrong";
                }
            }
            catch (Exception ex)
            {
                // Any throw from the calls above ends with RollBack and the exception logged, and
                // the caller sees only the generic message.
                SetTransaction = Transaction.RollBack;
                ex.Log(LogType.Error);
                response.Status = false;
                response.message = "Something went wrong";
            }
            finally
            {
                SetTransaction = Transaction.None;
            }
            return response;
        }

        /// <summary>
        /// Reads two result sets in order. The first row of the first set is the header, or null if
        /// that set is empty. All rows of the second set are the lines. Dapper's grid reader only
        /// moves forward, so the reads must keep this order.
        /// </summary>
        public async Task<ApiResponse> GetPoDetailById(decimal poKey)
        {
            DynamicParameters poParams = new DynamicParameters();
            poParams.Add("@SP_Status", "GetPoById");
            poParams.Add("@PO_key", poKey);
            var reader = await QueryMultiple(SpName, poParams, commandType: CommandType.StoredProcedure);
            var Header = reader.Read<dynamic>().FirstOrDefault();
            var Details = reader.Read<dynamic>().ToList();
            var POResponse = new PurchaseOrderItemResponse()
            {
                Header = Header,
                Details = Details

            };
            if (POResponse != null)
            {
                response.Status = true;
                response.Data = POResponse;
                response.message = " Purchase Order Item Details";
            }
            else
            {
                response.Status = false;
                response.message = "Something went wrong";
            }
            return response;
        }

        #region Save Method

        private async Task<int> SevePOdetails(string SP_Status, long? poId, long? poDraftId, long? poItemId, string poItemCode, decimal? Stkqty, decimal? qty, string behalfofMedicine, int warehouseId = 0)
        {
            DynamicParameters paramSeveWh = new DynamicParameters();
            paramSeveWh.Add("@SP_Status", SP_Status);
            paramSeveWh.Add("@PO_key", poId);
            paramSeveWh.Add("@Po_DraftId", poDraftId);
            paramSeveWh.Add("@Pid_Draftkey", poItemId);
            paramSeveWh.Add("@Po_item_code", poItemCode);
            paramSeveWh.Add("@Po_WH_StkQty", Stkqty);
            paramSeveWh.Add("@Po_WH_AllocateQty", qty);
            paramSeveWh.Add("@Po_VendorId", warehouseId);
            paramSeveWh.Add("@BehalfofMedicine", behalfofMedicine);
            var res = await ExecuteScalarQueryAsync<int>(SpName, paramSeveWh, commandType: CommandType.StoredProcedure);
            return res;
        }
        /// <summary>
        /// poId holds a draft id for DeletePoDraftMapping and InsertInPoheder, but a header key for
        /// UpdatePohederTotal. The scalar returned by InsertInPoheder is used as the new header
        /// key.
        /// </summary>
        public async Task<int> PoCRUD(long? poId, string SP_Status, int warehouseId = 0)
        {
            DynamicParameters PoCRUD = new DynamicParameters();
            PoCRUD.Add("@SP_Status", SP_Status);
            PoCRUD.Add("@PO_key", poId);
            PoCRUD.Add("@Po_VendorId", warehouseId);
            var res = await ExecuteScalarQueryAsync<int>(SpName, PoCRUD, commandType: CommandType.StoredProcedure);
            return res;
        }
        /// <summary>
        /// Always sends the item code. When suratQty is positive it also sends that quantity with
        /// warehouse id 1, and when bilaspurqty is positive it sends that quantity with warehouse
        /// id 2.
        /// </summary>
        public async Task<ApiResponse> GetAlterProduct(clsPurchaseOrderItem obj)
        {
            DynamicParameters poParams = new DynamicParameters();
            poParams.Add("@SP_Status", "GetAlterProduct");
            poParams.Add("@Po_item_code", obj.PO_ItemCode);
            if (obj.suratQty > 0)
            {
                poParams.Add("@Po_WH_AllocateQty", obj.suratQty);
                poParams.Add("@Po_VendorId", 1);
            }
            if (obj.bilaspurqty > 0)
            {
                poParams.Add("@Po_WH_AllocateQty", obj.bilaspurqty);
                poParams.Add("@Po_VendorId", 2);
            }
            // Only the first result set is read; it fills Details and leaves Header unset.
            var reader = await QueryMultiple(SpName, poParams, commandType: CommandType.StoredProcedure);
            var Details = reader.Read<dynamic>().ToList();
            var POResponse = new PurchaseOrderItemResponse()
            {
                Details = Details

            };
            if (POResponse != null)
            {
                response.Status = true;
                response.Data = POResponse;
                response.message = " Purchase Order Item Details";
            }
            else
            {
                response.Status = false;
                response.message = "Something went wrong";
            }
            return response;
        }
        #endregion
    }

}
