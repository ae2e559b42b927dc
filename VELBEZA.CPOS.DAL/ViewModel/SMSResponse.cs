/*
 * Shapes for two SMS replies. SMSResponse holds a top-level ErrorCode and ErrorMessage and nests
 * one MessageData per number, each with its MessageParts (MsgId, PartId, Text).
 * SMSResponseForSelsalin is flat, and every field in it, statusCode included, is a string.
 */
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
public class MessagePart
    {
        public string MsgId { get; set; }
        public int PartId { get; set; }
        public string Text { get; set; }


    }

    public class MessageData
    {


        public string Number { get; set; }
        public IList<MessagePart> MessageParts { get; set; }
    }

    public class SMSResponse
    {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Nullable, so a reply without a job id stays distinct from zero.
        /// </summary>
        public int? JobId { get; set; }


        public IList<MessageData> MessageData { get; set; }

    }
    public class SMSResponseForSelsalin
    {

        public string status { get; set; }

        public string mobile { get; set; }
        public string invalidMobile { get; set; }

        public string transactionId { get; set; }

        public string statusCode { get; set; }

        public string reason { get; set; }
        public string msgId { get; set; }
    }
}
