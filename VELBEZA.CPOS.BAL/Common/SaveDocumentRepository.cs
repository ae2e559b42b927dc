/*
 * Document records are kept in the `USP_Documents` stored procedure, and the matching files live
 * under folders in the application's base directory. Saving, deleting and numbering all call that
 * procedure with an action name in `@Status`. `getParameter` serves the plain `Documents` model
 * and `getDocumentParameter` serves the store-execution model. The file side deletes files in
 * `Docs\<type>` by base name, writes base64 uploads to `files\<type>`, and can save images as PNG
 * with an optional resize. `SaveDocumentlist` chains these steps: it deletes the old record and
 * file, gets a new id through the unit of work, then inserts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.Logging;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using System.Data;
using Dapper;
using Ethics.HelperModules.ExtensionMethods;
using System.Net.Http;
using Newtonsoft.Json;
using Ethics.HelperModules;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.Common
{
    public class SaveDocumentRepository : SyncRepository
    {
        private string spName = "USP_Documents";


        public SaveDocumentRepository(UnitOfWork _sync)
            : base(_sync)
        {

        }

        public async Task<ApiResponse> SaveDocument(Documents doc)
        {
            // The procedure returns the new id, which is written back into the passed object
            // before it is returned as `Data`.
            doc.Id = await ExecuteScalarQueryAsync<int>(spName, getParameter("SaveDocument", doc), null, CommandType.StoredProcedure);
            response.Data = doc;
            return response;
        }


        public async Task<ApiResponse> DeleteDocument(string RefId, DocumentType type)
        {
            Documents doc = new Documents()
            {
                RefId = RefId,
                DocumentType = type.ToString()
            };
            // The record is deactivated by RefId and type, and the files on disk are then deleted
            // under the RefId as their base name.
            doc.Id = await ExecuteScalarQueryAsync<int>(spName, getParameter("InActiveById", doc), null, CommandType.StoredProcedure);
            response.Data = doc;
            getFileDirectory(Convert.ToString(doc.RefId), Convert.ToString(doc.RefId), type.ToString(), true);
            return response;
        }


        /// <summary>
        /// A resize happens only when both sizes are positive. The output always uses the PNG
        /// encoder with the quality parameter, whatever extension `fileName` has.
        /// </summary>
        public void CompressAndSaveImage(System.Drawing.Image img, string fileName, long quality, int height = 0, int width = 0)
        {
            if (width > 0 && height > 0)
            {
                Bitmap orgImg = new Bitmap(img);
                // `rsImg` refers to the same bitmap as `orgImg`, so the resolution change applies
                // to the copy that gets disposed. The thumbnail is a new image.
                Bitmap rsImg = orgImg;
                rsImg.SetResolution(80, 80);
                img = rsImg.GetThumbnailImage(width, height, null, IntPtr.Zero);
                orgImg.Dispose();
            }


            EncoderParameters encParams = new EncoderParameters(1);
            encParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            img.Save(fileName, GetCodecInfo("image/png"), encParams);
            // Only the thumbnail made here is disposed; the caller's image is never disposed by
            // this method.
            if (width > 0 && height > 0)
                img.Dispose();
        }


        public bool DeleteFile(string refId, DocumentType type)
        {
            try
            {
                // `refId` serves as both the folder check and the base file name. Every file in
                // `Docs\<type>` with that base name is removed.
                getFileDirectory(Convert.ToString(refId), refId.ToString(), type.ToString(), true);
                return true;
            }
            catch (Exception ex)
            {

                Logger.Log(ex, LogType.Exception);
                return false;
            }
        }

        private ImageCodecInfo GetCodecInfo(string mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            foreach (ImageCodecInfo encoder in encoders)
                if (encoder.MimeType == mimeType)
                    return encoder;
            // No installed encoder matches the MIME type, so the caller gets an
            // `ArgumentOutOfRangeException`.
            throw new ArgumentOutOfRangeException(string.Format("'{0}' not supported", mimeType));
        }

        /// <summary>
        /// Returns `BaseDirectory\Docs\&lt;docType&gt;\&lt;fileName&gt;`, or an empty string when
        /// `refId` is empty. When the folder exists, matching files are deleted even if `isDelete`
        /// is false, so asking for a save path also clears old copies.
        /// </summary>
        public string getFileDirectory(string refId, string fileName, string docType, bool isDelete = false)
        {
            if (!string.IsNullOrEmpty(refId))
            {
                var dirPath = AppDomain.CurrentDomain.BaseDirectory + @"Docs\" + docType.ToString();
                DirectoryInfo dir = new DirectoryInfo(dirPath);
                if (dir.Exists)
                {
                    var slitFile = string.Empty;
                    // The final extension is stripped: "15.jpg" gives "15". A stored file matches
                    // if its own base name equals "15.jpg" or "15", so both "15.png" and
                    // "15.jpg.bak" are deleted.
                    var FileName = fileName.LastIndexOf('.') != -1 ? fileName.Substring(0, fileName.LastIndexOf('.')) : fileName;
                    foreach (var item in dir.GetFiles())
                    {
                        slitFile = item.Name.Substring(0, item.Name.LastIndexOf('.'));
                        if (!string.IsNullOrEmpty(fileName) && (slitFile == fileName || slitFile == FileName))
                        {
                            item.Delete();
                        }
                    }
                }
                else
                {
                    // A missing folder is created only for a save. A delete against a missing
                    // folder does nothing.
                    if (!isDelete)
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                }
                return dirPath + @"\" + fileName;
            }
            else
            {
                return string.Empty;
            }

        }

        private object getParameter(string status, Documents prm)
        {
            var paramList = new DynamicParameters();
            paramList.Add("@Status", status);
            paramList.Add("@DocumentName", prm.DocumentName);
            paramList.Add("@DocumentPath", prm.DocumentPath);
            paramList.Add("@DocumentType", prm.DocumentType);
            paramList.Add("@UserId", prm.UserId);
            paramList.Add("@Id", prm.Id);
            paramList.Add("@RefId", prm.RefId);
            return paramList;
        }


        private object getDocumentParameter(string status, StoreExecutionDocumentMaster prm)
        {
            var paramList = new DynamicParameters();
            paramList.Add("@Status", status);
            paramList.Add("@DocumentName", prm.DocumentName);
            paramList.Add("@DocumentPath", prm.DocumentPath);
            // Unlike `getParameter`, the enum type is turned into its name here. A null nullable
            // type gives an empty string.
            paramList.Add("@DocumentType", prm.DocumentType.ToString());
            paramList.Add("@UserId", prm.UserId);
            paramList.Add("@Id", prm.Id);
            paramList.Add("@RefId", prm.RefId);
            return paramList;
        }

        public async Task<ApiResponse> SaveDocumentlist(StoreExecutionDocumentMaster doc, long StoreId, long DocumentMasterId)
        {

            try
            {
                Dictionary<long, string> dctidpath = new Dictionary<long, string>();
                var objsave = new StoreExecutionDocumentMaster();

                if (doc != null)
                {
                    // A positive Id means the document is being replaced. The procedure returns
                    // the old file's reference, which is used to delete its files.
                    // `DocumentType.Value` throws if the type is null.
                    if (doc.Id > 0)
                    {
                        object prarm = getDocumentParameter("DeleteDocumentById", doc);
                        var result = await ExecuteScalarQueryAsync<string>(spName, prarm, null, CommandType.StoredProcedure);
                        SaveDocumentRepository _repository = this;
                        _repository.DeleteFile(result, doc.DocumentType.Value);
                    }
                    // The next id is scoped by document type and store.
                    doc.Id = await UOW.Document.GetNextId(doc.DocumentType.GetValueOrDefault(), StoreId);
                    // The new record takes its name, path and type from the input. The store id
                    // becomes `RefId`, and the session user becomes the owner.
                    objsave = new StoreExecutionDocumentMaster()
                    {
                        DocumentName = doc.DocumentName,
                        DocumentPath = doc.DocumentPath,
                        DocumentType = doc.DocumentType,
                        RefId = Convert.ToString(StoreId),
                        UserId = Convert.ToInt32(UOW.session.UserId),
                    };
                    response.Data = await SqlQueryToListAsync<StoreExecutionDocumentMaster>(spName, getDocumentParameter("SavePODocument", objsave), null, CommandType.StoredProcedure);
                }
                // This success message is also set when `doc` is null and nothing was saved.
                response.message = "Record Saved Successfully";

            }
            catch (Exception ex)
            {
                // Any failure in the chain, database or file, comes back as `Status` false
                // carrying the exception message.
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        public async Task<long> GetNextId(DocumentType doctype, long storeId)
        {
            long id = 0;
            // The store id is sent as `RefId`, so numbering is per store and type.
            id = await ExecuteScalarQueryAsync<long>(spName, getDocumentParameter("GetNextId", new StoreExecutionDocumentMaster() { DocumentType = doctype, RefId = storeId.ToString() }), null, CommandType.StoredProcedure);
            return id;
        }

        public string saveBase64(StoreExecutionDocumentMaster doc)
        {
            string uploadPath = AppDomain.CurrentDomain.BaseDirectory + @"files\" + doc.DocumentType.ToString();
            DirectoryInfo directory = new DirectoryInfo(uploadPath);
            if (!directory.Exists)
                Directory.CreateDirectory(uploadPath);

            // `DocumentName` must contain a '.'; otherwise `Substring(-1)` throws. The extension
            // keeps its dot, as in ".pdf".
            string extension = doc.DocumentName.Substring(doc.DocumentName.LastIndexOf('.'));
            if (extension.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                throw new ArgumentException("Invalid document name.");
            // The stored name is the document id followed by a timestamp and the original
            // extension, so repeated uploads of one id get distinct names.
            string tempFileName = doc.Id + DateTime.Now.ToString("ddMMyyyHHmmss") + extension;
            string pathString = System.IO.Path.Combine(uploadPath, tempFileName);
            string fullUploadPath = System.IO.Path.GetFullPath(uploadPath).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            // Resolves the full path and requires it to stay inside the upload folder. The
            // comparison ignores case, and the trailing separator stops a sibling folder with the
            // same prefix from passing.
            if (!System.IO.Path.GetFullPath(pathString).StartsWith(fullUploadPath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid document name.");
            // A string that is not valid base64 throws `FormatException` before anything is
            // written.
            byte[] fileBytes = Convert.FromBase64String(doc.Base64File);
            System.IO.File.WriteAllBytes(pathString, fileBytes);
            // A relative, forward-slash path under "files" is returned, not the disk path.
            return "files/" + doc.DocumentType.ToString() + "/" + tempFileName;
        }

        public async Task<int> GetImgCount(DocumentType doctype, long storeId)
        {
            int count = 0;
            // The count comes from the procedure for the given type, with the store id as `RefId`.
            count = await ExecuteScalarQueryAsync<int>(spName, getDocumentParameter("GetImgCount", new StoreExecutionDocumentMaster() { DocumentType = doctype, RefId = storeId.ToString() }), null, CommandType.StoredProcedure);
            return count;
        }

    }

    /// <summary>
    /// Holds a page id with its visible columns, both as a list and as a single string.
    /// </summary>
    public class UserColumnPrefrence
    {
        public long? Pageid { get; set; }
        public List<string> VisibleColumnsArray { get; set; }
        public string VisColumns { get; set; }
    }
}
