/*
 * Holds one chat message: a question with its answer and their times, its sender, store and read
 * state, and an optional attachment given by name and Base64 content. ParentId is nullable, so a
 * message may have no parent.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    using System;

    public class Chat
    {
        #region Properties

        /// <summary>
        /// Creating the attachment here means a new Chat never has a null Attachment, even when
        /// HasAttachment is false or null.
        /// </summary>
        public Chat()
        {
            Attachment = new ChatAttachment();
        }

        public Int64 Id { get; set; }
        public Int64? ParentId { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }

        public string Question { get; set; }

        public string Answer { get; set; }

        public DateTime? QuestionCreatedOn { get; set; }

        public Nullable<DateTime> AnswerCreatedOn { get; set; }

        public Nullable<DateTime> CreatedOn { get; set; }

        public Nullable<Int64> CreatedByUserId { get; set; }

        public Nullable<Int64> UpdatedBy { get; set; }

        public Nullable<bool> AnsMarkAsRead { get; set; }

       public Nullable<bool> IsActive { get; set; }

       public Nullable<bool> HasAttachment { get; set; }

       public Nullable<long> TotalUnReadMessaged { get; set; }

        public Nullable<long> Store_id { get; set; }

        public ChatAttachment Attachment { get; set; }

        public string AttachmentUrl { get; set; }

        public string ContactPersonName { get; set; }
        public string StoreCode { get; set; }

        public string StoreType { get; set; }
        public Nullable<long> TotalRecord { get; set; }

        #endregion
    }
    public class ChatAttachment
    {
        #region Properties

        public string documentName { get; set; }
        /// <summary>
        /// The file content travels as Base64 text.
        /// </summary>
        public string docBase64 { get; set; }

        #endregion
    }

    }
