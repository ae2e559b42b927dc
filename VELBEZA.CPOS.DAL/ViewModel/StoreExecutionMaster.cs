/*
 * View-model shapes for document records: library entries, per-file entries that can check their
 * file on disk, store-execution document rows with upload and approval fields, a header that
 * groups those rows, and a flat document record. Almost every type here only carries data. The one
 * with logic is DocumentVM, whose IsExists maps FilePath onto the web application's physical
 * folder each time it is read. DocHeader builds its list in the constructor, so a new header can
 * take rows straight away.
 */
using VELBEZA.CPOS.DAL.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class DocumentLibrary
    {
        public Nullable<long> Doc_Id { get; set; }
        public string Doc_Name { get; set; }
        public string Doc_Discription { get; set; }
        public Nullable<bool> Doc_Mandatory { get; set; }
        public string Doc_UploadFrom { get; set; }
        public string Doc_Direction { get; set; }
        public Nullable<int> UserId { get; set; }
        public string Doc_DirectoryPath { get; set; }
    }
    public class DocumentVM
    {
        public Nullable<long> Doc_Id { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string DocumentType { get; set; }
        public string DocumentName { get; set; }
        public string Doc_Direction { get; set; }
        public string Doc_UploadFrom { get; set; }
        /// <summary>
        /// Holds the FileInfo built by the last IsExists read; each read replaces it, and an empty
        /// FilePath leaves the old one in place.
        /// </summary>
        FileInfo fi;
        /// <summary>
        /// Reads the file system on every get. A null or empty FilePath returns false without
        /// touching disk.
        /// </summary>
        public bool IsExists
        {
            get
            {
                if (!String.IsNullOrEmpty(FilePath))
                {
                    // The leading "/" makes MapPath resolve FilePath from the application root, so
                    // "uploads/a.pdf" is checked as the physical file behind "/uploads/a.pdf".
                    fi = new FileInfo(System.Web.Hosting.HostingEnvironment.MapPath("/" + FilePath));
                    return fi.Exists;
                }
                else
                    return false;
            }
        }
    }
    public class StoreExecutionDocumentMaster
    {
        public Nullable<long> Id { get; set; }
        public string RefId { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentName { get; set; }
        public Nullable<DocumentType> DocumentType { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UploadBy { get; set; }
        public string Base64File { get; set; }
        /// <summary>
        /// Read-only alias of CreatedDate, so the upload date shown is always the stored creation
        /// date and is null whenever CreatedDate is.
        /// </summary>
        public Nullable<System.DateTime> UploadDate { get { return CreatedDate; } }
        public Nullable<bool> IsApprovedFromDI { get; set; }
        public string RejectMessage { get; set; }
    }

    public class DocHeader
    {
        public DocHeader()
        {
            // Starts the list empty so lstDoc is not null right after construction, though the
            // public setter can still replace it with null.
            lstDoc = new List<StoreExecutionDocumentMaster>();
        }
        public List<StoreExecutionDocumentMaster> lstDoc { get; set; }
    }
    public class Documents
    {
        /// <summary>
        /// Id is the only member of this class with the change-tracking LoggingPrimaryKey
        /// attribute.
        /// </summary>
        [Ethics.HelperModules.ChangeTracking.LoggingPrimaryKey]
        public Nullable<int> Id { get; set; }
        public string DocumentName { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentType { get; set; }
        public string RefId { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<System.DateTime> UpdatedOn { get; set; }
    }
}
